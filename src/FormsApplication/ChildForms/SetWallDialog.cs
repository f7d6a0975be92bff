/*
 * Wallpaper dialog. The wallpaper files are numbered (WALLPAPER_NAME + number + WALLPAPER_EXT
 * under the settings folder); the chosen number's file can be created from the shown image (or
 * the selected region) and set, set again later, or deleted (which clears the wallpaper). The
 * dialog also picks where the image goes on the screen and whether every image is enlarged to fit
 * or only large ones are shrunk. MainForm.CreateWallPaper and RegistWallPaper read WallPath,
 * Position and FitAll.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class SetWallDialog : Form
    {
        private readonly bool imageLoaded;
        private readonly NumericUpDown numericWall = new NumericUpDown { Minimum = 1, Maximum = 99, Width = 60 };
        private readonly ComboBox comboPosition = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly RadioButton radioEnlargeAll = new RadioButton { AutoSize = true };
        private readonly RadioButton radioEnlargeLarge = new RadioButton { AutoSize = true, Checked = true };
        private readonly Button buttonCreate = new Button { AutoSize = true };
        private readonly Button buttonLoad = new Button { AutoSize = true };
        private readonly Button buttonDelete = new Button { AutoSize = true };
        private readonly Button buttonClose = new Button { AutoSize = true };

        public string WallPath => Path.Combine(ConstC.AppDataPath, Resources.WALLPAPER_NAME + numericWall.Value + Resources.WALLPAPER_EXT);

        public PositionCalculation.Positions Position => (PositionCalculation.Positions)comboPosition.SelectedItem;

        // true: every image is enlarged to fit the screen; false: only images larger than the screen are shrunk
        public bool FitAll => radioEnlargeAll.Checked;

        public SetWallDialog(bool imageLoaded_)
        {
            imageLoaded = imageLoaded_;
            Text = Resources.MENU_SETWALL;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            foreach (var pos in Enum.GetValues(typeof(PositionCalculation.Positions)))
            {
                comboPosition.Items.Add(pos);
            }
            comboPosition.SelectedIndex = 0;
            radioEnlargeAll.Text = Resources.STR_ENLARGE_ALL_IMAGE;
            radioEnlargeLarge.Text = Resources.STR_ENLARGE_LARGE_IMAGE;
            buttonCreate.Text = Resources.STR_BUTTON_CREATE;
            buttonLoad.Text = Resources.STR_BUTTON_LOADWALL;
            buttonDelete.Text = Resources.STR_BUTTON_DELETEWALL;
            buttonClose.Text = Resources.STR_BUTTON_CLOSE;

            var enlarge = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            enlarge.Controls.AddRange(new Control[] { radioEnlargeAll, radioEnlargeLarge });
            var groupEnlarge = new GroupBox { Text = Resources.STR_ENLARGE_OPTION, AutoSize = true, Width = 300 };
            groupEnlarge.Controls.Add(enlarge);

            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonCreate, buttonLoad, buttonDelete, buttonClose });

            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = Resources.STR_WALLNUMBER, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(numericWall, 1, 0);
            table.Controls.Add(new Label { Text = Resources.STR_IMAGE_LOCATION, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(comboPosition, 1, 1);
            table.Controls.Add(groupEnlarge, 0, 2);
            table.SetColumnSpan(groupEnlarge, 2);
            table.Controls.Add(buttons, 0, 3);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);

            numericWall.ValueChanged += (s, e) => UpdateButtons();
            buttonCreate.Click += ButtonCreate_Click;
            buttonLoad.Click += (s, e) => MainForm.Instance.RegistWallPaper(this);
            buttonDelete.Click += ButtonDelete_Click;
            buttonClose.Click += (s, e) => Close();
            CancelButton = buttonClose;
            UpdateButtons();
        }

        // Create needs a shown image; set and delete need the numbered file.
        private void UpdateButtons()
        {
            buttonCreate.Enabled = imageLoaded;
            buttonLoad.Enabled = buttonDelete.Enabled = File.Exists(WallPath);
        }

        private void ButtonCreate_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(WallPath));
            MainForm.Instance.CreateWallPaper(this);
            UpdateButtons();
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            File.Delete(WallPath);
            // the file is gone, so RegistWallPaper clears the wallpaper
            MainForm.Instance.RegistWallPaper(this);
            UpdateButtons();
        }
    }
}
