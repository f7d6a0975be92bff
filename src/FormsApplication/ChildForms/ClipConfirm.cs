/*
 * Asks how an image is saved: original or displayed size, optional 256-color reduction, and
 * whether to remember the answer. The two-argument constructor shows both option groups, while the
 * one-argument constructor hides the color group. Load moves the checkbox and OK button below the
 * last visible group and fits the window to them. OK copies the choices into DeColor, OrgSize and
 * Remember, which the caller reads after closing. Closing is refused while Remember is null.
 */
using System;
using Forms = System.Windows.Forms;
using System.Drawing;
namespace FormsApplication.ChildForms
{
    public class ClipConfirm : Forms::Form
    {
        bool? remenber;
        public ClipConfirm(bool? decolor_, bool? resize_)
        {
            InitializeComponent();
            // 96/DpiX (about 0.67 at 144 DPI) scales each listed font. The one-argument
            // constructor skips this step.
            using var graphics = Graphics.FromHwnd(this.Handle);
            var Scale = 96 / graphics.DpiX;

            var scaleControls = new System.Collections.Generic.List<Forms::Control>();
            scaleControls.Add(radioNoReduceColor);
            scaleControls.Add(radioReduceColor);

            scaleControls.Add(radioSaveDispSize);
            scaleControls.Add(radioSaveOrgSize);
            scaleControls.Add(checkBoxRemind);
            scaleControls.Add(buttonOK);
            
            foreach (var item in scaleControls)
            {
                
                item.Font = new Font(item.Font.Name, item.Font.Size * Scale);
            }

            // 文字列設定
            this.Text = FormsApplication.Properties.Resources.MENU_SAVECLIP;
            this.radioSaveOrgSize.Text = FormsApplication.Properties.Resources.STR_SAVE_ORG_SIZE;
            this.radioSaveDispSize.Text = FormsApplication.Properties.Resources.STR_SAVE_DISP_SIZE;
            this.radioNoReduceColor.Text = FormsApplication.Properties.Resources.STR_NO_REDUCE_COLOR;
            this.radioReduceColor.Text = FormsApplication.Properties.Resources.STR_REDUCE_COLOR;
            this.checkBoxRemind.Text = FormsApplication.Properties.Resources.STR_REMIND_IN_APP;
            this.buttonOK.Text = FormsApplication.Properties.Resources.STR_BUTTON_OK;

            // Null keeps the designer's no-reduction choice, and true selects 256-color reduction.
            if (decolor_ == null)
            {
                radioNoReduceColor.Checked = true;
            }
            else 
            {
                radioReduceColor.Checked = (bool)decolor_;
            }

            // Null or true selects original-size saving.
            if (resize_ == null)
            {
                radioSaveOrgSize.Checked = true;
            }
            else
            {
                radioSaveOrgSize.Checked = (bool)resize_;
            }
            
        }


        public ClipConfirm(bool? resize_)
        {
            InitializeComponent();
            // With the color panel hidden, Load lays out below the size panel. DeColor then stays
            // false because radioReduceColor is never checked.
            panelDecolor.Visible = false;

            // 文字列設定
            this.Text = FormsApplication.Properties.Resources.MENU_SAVEIMAGE;
            this.radioSaveOrgSize.Text = FormsApplication.Properties.Resources.STR_SAVE_ORG_SIZE;
            this.radioSaveDispSize.Text = FormsApplication.Properties.Resources.STR_SAVE_DISP_SIZE;
            this.checkBoxRemind.Text = FormsApplication.Properties.Resources.STR_REMIND_IN_APP;
            this.buttonOK.Text = FormsApplication.Properties.Resources.STR_BUTTON_OK;

            if (resize_ == null)
            {
                radioSaveOrgSize.Checked = true;
            }
            else
            {
                radioSaveOrgSize.Checked = (bool)resize_;
            }
        }






        #region プロパティ
        public bool DeColor
        {
            get;
            set;
        }

        public bool OrgSize
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until OK assigns the checkbox state, and FormClosing refuses to close while
        /// it is null.
        /// </summary>
        public bool? Remember
        {
            get
            {
                return this.remenber;
            }
            set
            {
                this.remenber = value;

            }
        }
        
        #endregion


        private void ClipConfirm_Load(object sender, EventArgs e)
        {
            if (this.panelDecolor.Visible)
            {

                // At designer sizes the color panel ends at 75+57=132, which puts the checkbox at
                // 141 and the button at 139.
                this.checkBoxRemind.Top = panelDecolor.Bottom + 9;
                this.buttonOK.Top = panelDecolor.Bottom + 7;
            }
            else
            {
                // Without the color panel, the size panel ends at 12+57=69, which gives 78 and 76.
                this.checkBoxRemind.Top = panelResize.Bottom + 9;
                this.buttonOK.Top = panelResize.Bottom + 7;
            }

            // Window height minus client height is the title bar and border height. Adding it back
            // leaves the client area ending 7 pixels below the button, e.g. 139+23+7=169.
            var titleBarHeight = this.Height - this.ClientSize.Height;
            this.Height = this.buttonOK.Bottom + 7 + titleBarHeight;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DeColor = radioReduceColor.Checked;
            OrgSize = radioSaveOrgSize.Checked;

            // This must be set before Close, or FormClosing would cancel the close.
            remenber = checkBoxRemind.Checked;
            Close();
        }

        private void ClipConfirm_KeyDown(object sender, Forms::KeyEventArgs e)
        {
            if (e.KeyCode == Forms::Keys.Escape)
            {
                // Escape closes the form only once Remember is non-null.
                Close();
            }
        }

        private void ClipConfirm_FormClosing(object sender, Forms::FormClosingEventArgs e)
        {
            if (this.Remember==null)
            {
                e.Cancel = true;
            }
        }

        #region デザイナ

        private System.ComponentModel.IContainer components = null;
        private Forms::CheckBox checkBoxRemind;
        private Forms::Button buttonOK;
        private Forms::RadioButton radioNoReduceColor;
        private Forms::RadioButton radioReduceColor;
        private Forms::Panel panelDecolor;
        private Forms::Panel panelResize;
        private Forms::RadioButton radioSaveOrgSize;
        private Forms::RadioButton radioSaveDispSize;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxRemind = new Forms::CheckBox();
            this.buttonOK = new Forms::Button();
            this.radioNoReduceColor = new Forms::RadioButton();
            this.radioReduceColor = new Forms::RadioButton();
            this.panelDecolor = new Forms::Panel();
            this.panelResize = new Forms::Panel();
            this.radioSaveOrgSize = new Forms::RadioButton();
            this.radioSaveDispSize = new Forms::RadioButton();
            this.panelDecolor.SuspendLayout();
            this.panelResize.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxRemind
            // 
            this.checkBoxRemind.AutoSize = true;
            this.checkBoxRemind.Location = new Point(12, 143);
            this.checkBoxRemind.Name = "checkBoxRemind";
            this.checkBoxRemind.Size = new Size(113, 16);
            this.checkBoxRemind.TabIndex = 2;
            this.checkBoxRemind.Text = "起動中は記憶する";
            this.checkBoxRemind.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.FlatStyle = Forms::FlatStyle.Flat;
            this.buttonOK.Location = new Point(142, 139);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // radioNoReduceColor
            // 
            this.radioNoReduceColor.AutoSize = true;
            this.radioNoReduceColor.Checked = true;
            this.radioNoReduceColor.Location = new Point(10, 8);
            this.radioNoReduceColor.Name = "radioNoReduceColor";
            this.radioNoReduceColor.Size = new Size(117, 16);
            this.radioNoReduceColor.TabIndex = 0;
            this.radioNoReduceColor.TabStop = true;
            this.radioNoReduceColor.Text = "減色なし(変換なし)";
            this.radioNoReduceColor.UseVisualStyleBackColor = true;
            // 
            // radioReduceColor
            // 
            this.radioReduceColor.AutoSize = true;
            this.radioReduceColor.Location = new Point(10, 30);
            this.radioReduceColor.Name = "radioReduceColor";
            this.radioReduceColor.Size = new Size(142, 16);
            this.radioReduceColor.TabIndex = 1;
            this.radioReduceColor.Text = "256色に減色(Gifに変換)";
            this.radioReduceColor.UseVisualStyleBackColor = true;
            // 
            // panelDecolor
            // 
            this.panelDecolor.BorderStyle = Forms::BorderStyle.FixedSingle;
            this.panelDecolor.Controls.Add(this.radioNoReduceColor);
            this.panelDecolor.Controls.Add(this.radioReduceColor);
            this.panelDecolor.Location = new Point(12, 75);
            this.panelDecolor.Name = "panelDecolor";
            this.panelDecolor.Size = new Size(205, 57);
            this.panelDecolor.TabIndex = 4;
            // 
            // panelResize
            // 
            this.panelResize.BorderStyle = Forms::BorderStyle.FixedSingle;
            this.panelResize.Controls.Add(this.radioSaveOrgSize);
            this.panelResize.Controls.Add(this.radioSaveDispSize);
            this.panelResize.Location = new Point(12, 12);
            this.panelResize.Name = "panelResize";
            this.panelResize.Size = new Size(205, 57);
            this.panelResize.TabIndex = 5;
            // 
            // radioSaveOrgSize
            // 
            this.radioSaveOrgSize.AutoSize = true;
            this.radioSaveOrgSize.Checked = true;
            this.radioSaveOrgSize.Location = new Point(10, 8);
            this.radioSaveOrgSize.Name = "radioSaveOrgSize";
            this.radioSaveOrgSize.Size = new Size(164, 16);
            this.radioSaveOrgSize.TabIndex = 0;
            this.radioSaveOrgSize.TabStop = true;
            this.radioSaveOrgSize.Text = "元画像のサイズを基準に保存";
            this.radioSaveOrgSize.UseVisualStyleBackColor = true;
            // 
            // radioSaveDispSize
            // 
            this.radioSaveDispSize.AutoSize = true;
            this.radioSaveDispSize.Location = new Point(10, 30);
            this.radioSaveDispSize.Name = "radioSaveDispSize";
            this.radioSaveDispSize.Size = new Size(142, 16);
            this.radioSaveDispSize.TabIndex = 1;
            this.radioSaveDispSize.Text = "表示サイズを基準に保存";
            this.radioSaveDispSize.UseVisualStyleBackColor = true;
            // 
            // ClipConfirm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = Forms::AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(230, 176);
            this.ControlBox = false;
            this.Controls.Add(this.panelResize);
            this.Controls.Add(this.panelDecolor);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxRemind);
            this.ForeColor = Color.Silver;
            this.FormBorderStyle = Forms::FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClipConfirm";
            this.Text = "クリップボードに保存";
            this.FormClosing += new Forms::FormClosingEventHandler(this.ClipConfirm_FormClosing);
            this.Load += new EventHandler(this.ClipConfirm_Load);
            this.KeyDown += new Forms::KeyEventHandler(this.ClipConfirm_KeyDown);
            this.panelDecolor.ResumeLayout(false);
            this.panelDecolor.PerformLayout();
            this.panelResize.ResumeLayout(false);
            this.panelResize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
