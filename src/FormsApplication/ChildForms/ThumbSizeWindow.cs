/*
 * Thumbnail size dialog: width and height of the thumbnails (1-256 pixels a side, what ImageList
 * takes), starting from the current size. The caller reads ThumbSize after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class ThumbSizeWindow : Form
    {
        /// <summary>
        /// Both spinners accept only 1 to 256. NumericUpDown throws when Value is set outside
        /// Minimum..Maximum, so the constructor clamps the incoming size before assigning it.
        /// </summary>
        private readonly NumericUpDown numericWidth = new NumericUpDown { Minimum = 1, Maximum = 256, Width = 60 };
        private readonly NumericUpDown numericHeight = new NumericUpDown { Minimum = 1, Maximum = 256, Width = 60 };

        /// <summary>
        /// Built fresh on each read from the spinners' current values, so it reflects whatever the
        /// user left in them.
        /// </summary>
        public Size ThumbSize => new Size((int)numericWidth.Value, (int)numericHeight.Value);

        public ThumbSizeWindow(Size current)
        {
            Text = Resources.THUM_WINDOW_NAME;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // Clamps into the spinner range first. For example, a current width of 300 becomes 256
            // and a width of 0 becomes 1, either of which would otherwise throw on assignment.
            numericWidth.Value = Math.Max(1, Math.Min(256, current.Width));
            numericHeight.Value = Math.Max(1, Math.Min(256, current.Height));
            // Each button's DialogResult closes a modally shown dialog with that result, so no
            // click handlers are needed.
            var ok = new Button { Text = Resources.STR_BUTTON_OK, DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = Resources.STR_BUTTON_CANCEL, DialogResult = DialogResult.Cancel, AutoSize = true };
            AcceptButton = ok;
            CancelButton = cancel;

            var table = new FlowLayoutPanel { AutoSize = true, Padding = new Padding(8), FlowDirection = FlowDirection.LeftToRight };
            table.Controls.AddRange(new Control[] {
                new Label { Text = Resources.STR_SIZE, AutoSize = true, Anchor = AnchorStyles.Left },
                numericWidth, new Label { Text = "x", AutoSize = true, Anchor = AnchorStyles.Left }, numericHeight });
            // The flow break after the height spinner moves the OK and Cancel buttons onto a
            // second row.
            table.SetFlowBreak(numericHeight, true);
            table.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(table);
        }
    }
}
