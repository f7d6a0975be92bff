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
        private readonly NumericUpDown numericWall = new NumericUpDown { Minimum = 1, Maximum = 99, Location = new Point(130, 12), Width = 60 };
        private readonly ComboBox comboPosition = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 42), Width = 160 };
        private readonly RadioButton radioEnlargeAll = new RadioButton { Location = new Point(10, 20), Width = 255 };
        private readonly RadioButton radioEnlargeLarge = new RadioButton { Location = new Point(10, 44), Width = 255, Checked = true };
        private readonly Button buttonCreate = new Button { Location = new Point(12, 157), Width = 68 };
        private readonly Button buttonLoad = new Button { Location = new Point(84, 157), Width = 68 };
        private readonly Button buttonDelete = new Button { Location = new Point(156, 157), Width = 68 };
        private readonly Button buttonClose = new Button { Location = new Point(228, 157), Width = 68 };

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
            ClientSize = new Size(308, 194);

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

            var groupEnlarge = new GroupBox { Text = Resources.STR_ENLARGE_OPTION, Location = new Point(12, 74), Size = new Size(284, 72) };
            groupEnlarge.Controls.AddRange(new Control[] { radioEnlargeAll, radioEnlargeLarge });
            Controls.AddRange(new Control[] {
                new Label { Text = Resources.STR_WALLNUMBER, Location = new Point(12, 15), AutoSize = true }, numericWall,
                new Label { Text = Resources.STR_IMAGE_LOCATION, Location = new Point(12, 45), AutoSize = true }, comboPosition,
                groupEnlarge, buttonCreate, buttonLoad, buttonDelete, buttonClose });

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
