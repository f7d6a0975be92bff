/*
 * Resize dialog for the page on screen. The new size is set by ratio (percent) or by resolution
 * (width and height, optionally keeping the aspect ratio). OK puts the resized image in OutImage;
 * Save also writes it to a file chosen with the viewer's save filter (format by extension).
 * OutImage stays null when the dialog is cancelled. Uniform scaling goes through
 * ImageProcess.ZoomImage (the viewer's interpolation); other sizes are drawn bicubic.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class ResizeWindow : Form
    {
        /// <summary>
        /// The dialog only reads this image and never disposes it. OutImage is always a separate,
        /// new image.
        /// </summary>
        private readonly Image image;
        private readonly string fileName;
        private readonly FileExtentions ext;
        private readonly RadioButton radioRatio = new RadioButton { AutoSize = true, Checked = true };
        private readonly RadioButton radioResolution = new RadioButton { AutoSize = true };
        private readonly NumericUpDown numericRatio = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = 100, Width = 70 };
        private readonly NumericUpDown numericWidth = new NumericUpDown { Minimum = 1, Maximum = 30000, Width = 70 };
        private readonly NumericUpDown numericHeight = new NumericUpDown { Minimum = 1, Maximum = 30000, Width = 70 };
        private readonly CheckBox checkAspect = new CheckBox { AutoSize = true, Checked = true };
        /// <summary>
        /// Set while a Sync action runs, so the ValueChanged events raised by its own changes do
        /// not cascade. Without it, a width edit would set the height, and the height handler would
        /// then recompute the width, possibly rounding it to a different value.
        /// </summary>
        private bool updating;

        public Image OutImage { get; private set; }

        public ResizeWindow(Image image_, string fileName_, FileExtentions ext_)
        {
            image = image_;
            fileName = fileName_;
            ext = ext_;
            Text = Resources.MENU_RESIZE;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            radioRatio.Text = Resources.STR_RESIZE_BY_RATIO;
            radioResolution.Text = Resources.STR_RESIZE_BY_RESOLUTION;
            checkAspect.Text = Resources.STR_RESIZE_KEEP_ASPECT;
            numericWidth.Value = image.Width;
            numericHeight.Value = image.Height;
            var buttonOK = new Button { Text = Resources.STR_BUTTON_OK, AutoSize = true };
            var buttonSave = new Button { Text = Resources.STR_BUTTON_SAVE, AutoSize = true };
            var buttonCancel = new Button { Text = Resources.STR_BUTTON_CANCEL, AutoSize = true, DialogResult = DialogResult.Cancel };
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            Label label(string text) => new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
            var table = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Padding = new Padding(8) };
            var labelSize = label(Resources.STR_SIZE + ": " + image.Width + " x " + image.Height);
            table.Controls.Add(labelSize, 0, 0);
            table.SetColumnSpan(labelSize, 3);
            table.Controls.Add(radioRatio, 0, 1);
            table.Controls.Add(numericRatio, 1, 1);
            table.Controls.Add(label("%"), 2, 1);
            table.Controls.Add(radioResolution, 0, 2);
            table.Controls.Add(label(Resources.STR_HORIZONTAL), 0, 3);
            table.Controls.Add(numericWidth, 1, 3);
            table.Controls.Add(label(Resources.STR_VERTICAL), 0, 4);
            table.Controls.Add(numericHeight, 1, 4);
            table.Controls.Add(checkAspect, 0, 5);
            var buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonSave, buttonCancel });
            var outer = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
            outer.Controls.AddRange(new Control[] { table, buttons });
            Controls.Add(outer);

            numericRatio.ValueChanged += (s, e) => Sync(() =>
            {
                // The ratio also fills the width and height fields, so switching to resolution
                // mode starts from the ratio's size. Math.Round on a decimal rounds halves to
                // even: a width of 333 at 50% gives 166.5, which becomes 166. Math.Max keeps at
                // least 1 pixel, matching the fields' minimum.
                numericWidth.Value = Math.Max(1, (int)Math.Round(image.Width * numericRatio.Value / 100));
                numericHeight.Value = Math.Max(1, (int)Math.Round(image.Height * numericRatio.Value / 100));
            });
            numericWidth.ValueChanged += (s, e) => Sync(() =>
            {
                // With the aspect kept, height = original height × new width / original width.
                // Example: for 800 x 600, setting the width to 400 gives a height of 300.
                if (checkAspect.Checked) numericHeight.Value = Math.Max(1, (int)Math.Round(image.Height * numericWidth.Value / image.Width));
            });
            numericHeight.ValueChanged += (s, e) => Sync(() =>
            {
                if (checkAspect.Checked) numericWidth.Value = Math.Max(1, (int)Math.Round(image.Width * numericHeight.Value / image.Height));
            });
            // CheckedChanged fires when radioRatio is both checked and unchecked, so this one
            // handler covers switching in either direction.
            radioRatio.CheckedChanged += (s, e) => UpdateEnabled();
            // Sets the initial enabled state; radioRatio starts checked.
            UpdateEnabled();
            buttonOK.Click += (s, e) => Finish(null);
            buttonSave.Click += ButtonSave_Click;
        }

        // the size the image is resized to
        public Size NewSize => radioRatio.Checked
            ? new Size(Math.Max(1, (int)Math.Round(image.Width * numericRatio.Value / 100)), Math.Max(1, (int)Math.Round(image.Height * numericRatio.Value / 100)))
            : new Size((int)numericWidth.Value, (int)numericHeight.Value);

        private void Sync(Action act)
        {
            // A nested call returns at once, and the outer call clears the flag when its action
            // ends.
            if (updating) return;
            updating = true;
            act();
            updating = false;
        }

        private void UpdateEnabled()
        {
            numericRatio.Enabled = radioRatio.Checked;
            // Keep aspect only affects the resolution fields, so it is enabled together with them.
            numericWidth.Enabled = numericHeight.Enabled = checkAspect.Enabled = !radioRatio.Checked;
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // The default file name is the original name without its extension. AddExtension
            // appends the chosen filter's extension when none is typed.
            using (var sfd = new SaveFileDialog { Filter = ext.SAVE_FILTER, AddExtension = true, FileName = Path.GetFileNameWithoutExtension(fileName) })
            {
                if (sfd.ShowDialog(this) != DialogResult.OK) return;
                Finish(sfd.FileName);
            }
        }

        private void Finish(string savePath)
        {
            var size = NewSize;
            Image result = null;
            // The zoom is taken from the width. Uniform scaling is used only when the height
            // scaled by the same factor rounds to the requested height. Example: 800 x 600 to 400
            // x 300 gives zoom 0.5 and 300 == 300, so ZoomImage is used. 800 x 600 to 400 x 400
            // gives 300 != 400, so the image is drawn bicubic instead.
            var zoom = (double)size.Width / image.Width;
            if ((int)Math.Round(image.Height * zoom) == size.Height)
            {
                result = ImageProcess.ZoomImage(image, zoom);
            }
            // A ZoomImage result is kept only if its size matches exactly; otherwise it is
            // disposed and the image is redrawn at the requested size.
            if (result == null || result.Size != size)
            {
                result?.Dispose();
                result = new Bitmap(size.Width, size.Height);
                using (var g = Graphics.FromImage(result))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.DrawImage(image, new Rectangle(Point.Empty, size));
                }
            }
            if (savePath != null)
            {
                // The format is chosen by the extension, compared in upper case. Any other
                // extension, including ".png" or none at all, is saved as PNG.
                switch (Path.GetExtension(savePath).ToUpper())
                {
                    case ".JPG": case ".JPEG": result.Save(savePath, ImageFormat.Jpeg); break;
                    case ".BMP": result.Save(savePath, ImageFormat.Bmp); break;
                    case ".TIF": case ".TIFF": result.Save(savePath, ImageFormat.Tiff); break;
                    case ".GIF": result.Save(savePath, ImageFormat.Gif); break;
                    default: result.Save(savePath, ImageFormat.Png); break;
                }
            }
            // Both OK and Save end here, so OutImage is set whenever the dialog closes with OK.
            OutImage = result;
            DialogResult = DialogResult.OK;
        }
    }
}
