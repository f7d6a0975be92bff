/*
 * Shows and edits the mouse-gesture settings. The constructor rescales fonts for the screen DPI,
 * loads the on/off flag and fills one grid row per stored gesture whose key matches a known
 * command. Double-clicking a row opens a modal capture screen, and on OK the new gesture goes both
 * into the grid cell and into the shared gesture table under that command's key. The checkbox
 * writes straight into the shared settings, so nothing waits for a save.
 */
using FormsApplication.ProcessingClasses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FormsApplication.ChildForms
{
    public class MouseGestureSetup : System.Windows.Forms.Form
    {
        private IContainer components;
        private DataGridView dgMouseGestures;
        private CheckBox checkUseMouseGes;
        private DataGridViewTextBoxColumn Function;
        private DataGridViewTextBoxColumn Keys;

        public MouseGestureSetup()
        {
            var mg = new MouseGesture();
            InitializeComponent();
            //======================================================================================================================
            using Graphics graphics = Graphics.FromHwnd(Handle);
            float fontScale = 96f / graphics.DpiX;
            //■ コントロールのフォントサイズ変更
            List<Control> ctlList = new List<Control> { checkUseMouseGes };

            foreach (Control ctl in ctlList)
            {
                // The scale is 96 divided by the screen DPI, so at 120 DPI a 11.25pt font becomes
                // 11.25 × 0.8 = 9pt.
                ctl.Font = new Font(ctl.Font.Name, ctl.Font.Size * fontScale);
            }

            //■ DataGridViewCellStyle.Font が拡大率の影響を受けない不具合対策
            dgMouseGestures.DefaultCellStyle.Font = dgMouseGestures.ColumnHeadersDefaultCellStyle.Font = new Font(dgMouseGestures.DefaultCellStyle.Font.Name, dgMouseGestures.DefaultCellStyle.Font.Size * fontScale);
            // Mono draws no text in a row lower than the font plus its padding.
            dgMouseGestures.RowTemplate.Height = Math.Max(dgMouseGestures.RowTemplate.Height, dgMouseGestures.DefaultCellStyle.Font.Height + 4);
            //======================================================================================================================
            Text = Properties.Resources.MENU_MOUSEGESTURE;
            checkUseMouseGes.Text = Properties.Resources.MSG_USE_MOUSE_GESTURE;

            Function.HeaderText = Properties.Resources.STR_FUNC;
            Keys.HeaderText = Properties.Resources.STR_ARROW_DIR;

            // The CheckedChanged handler is already wired here, so this assignment can fire it and
            // write the same value back.
            checkUseMouseGes.Checked = MainForm.Instance.Setting.MOUSE_GESTURE;

            //======================================================================================================================

            foreach (var dat in MainForm.Instance.MouseGes.GestureData)
            {
                // Gestures whose key matches no command get no row.
                var funcata = MainForm.Instance.KeyConst.FuncP.Where(f => f.KeyName == dat.Key).FirstOrDefault();


                if (funcata != null)
                {
                    var name = funcata.ComName;

                    // The one instance created before the loop is reused for every row.
                    mg.Set(MouseGesture.FromTenkeys(dat.Value));
                    var keyval = mg.ToString();

                    dgMouseGestures.Rows[dgMouseGestures.Rows.Add(name, keyval)].Tag = dat.Key;
                }
            }
        }

        private void DgMouseGestures_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the column header was double-clicked.
            if (e.RowIndex == -1)
            {
                return;
            }

            using MouseGestureScreen mgs = new MouseGestureScreen
            {
                TopMost = true,
            };
            // ShowDialog blocks until the capture screen closes.
            mgs.ShowDialog();

            if (mgs.Result == DialogResult.OK)
            {
                var keys = mgs.MouseGesture.ToString();

                dgMouseGestures.Rows[e.RowIndex].Cells[1].Value = keys;

                // Each row's Tag holds its command's key.
                var data = MainForm.Instance.MouseGes.GestureData.Where(dat => dat.Key == (string)dgMouseGestures.Rows[e.RowIndex].Tag).FirstOrDefault();
                // FirstOrDefault returns a default pair with a null Key when no entry has that key.
                if (data.Key == null)
                {
                    return;
                }
                data = new KeyValuePair<string, string>(data.Key, MouseGesture.ToTenKeys(mgs.MouseGesture.Value));

                // Assigning by key replaces the stored value for an existing command.
                MainForm.Instance.MouseGes.GestureData[data.Key] = data.Value;
            }
        }

        private void CheckUseMouseGes_CheckedChanged(object sender, EventArgs e)
        {
            MainForm.Instance.Setting.MOUSE_GESTURE = checkUseMouseGes.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.dgMouseGestures = new DataGridView();
            this.checkUseMouseGes = new CheckBox();
            this.Function = new DataGridViewTextBoxColumn();
            this.Keys = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dgMouseGestures).BeginInit();
            this.SuspendLayout();
            // 
            // dgMouseGestures
            // 
            this.dgMouseGestures.AllowUserToAddRows = false;
            this.dgMouseGestures.AllowUserToDeleteRows = false;
            this.dgMouseGestures.AllowUserToResizeColumns = false;
            this.dgMouseGestures.AllowUserToResizeRows = false;
            this.dgMouseGestures.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgMouseGestures.BackgroundColor = Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(32, 32, 32);
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgMouseGestures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgMouseGestures.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMouseGestures.Columns.AddRange(new DataGridViewColumn[] { this.Function, this.Keys });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(32, 32, 32);
            dataGridViewCellStyle2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgMouseGestures.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgMouseGestures.EnableHeadersVisualStyles = false;
            this.dgMouseGestures.Location = new Point(12, 34);
            this.dgMouseGestures.Name = "dgMouseGestures";
            this.dgMouseGestures.RowHeadersVisible = false;
            this.dgMouseGestures.RowTemplate.Height = 21;
            this.dgMouseGestures.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgMouseGestures.Size = new Size(433, 521);
            this.dgMouseGestures.TabIndex = 0;
            this.dgMouseGestures.CellDoubleClick += new DataGridViewCellEventHandler(this.DgMouseGestures_CellDoubleClick);
            // 
            // checkUseMouseGes
            // 
            this.checkUseMouseGes.AutoSize = true;
            this.checkUseMouseGes.ForeColor = Color.White;
            this.checkUseMouseGes.Location = new Point(12, 12);
            this.checkUseMouseGes.Name = "checkUseMouseGes";
            this.checkUseMouseGes.Size = new Size(125, 16);
            this.checkUseMouseGes.TabIndex = 1;
            this.checkUseMouseGes.Text = "Use Mouse Gesture";
            this.checkUseMouseGes.UseVisualStyleBackColor = true;
            this.checkUseMouseGes.CheckedChanged += new EventHandler(this.CheckUseMouseGes_CheckedChanged);
            // 
            // Function
            // 
            this.Function.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(32, 32, 32);
            dataGridViewCellStyle3.ForeColor = Color.White;
            this.Function.DefaultCellStyle = dataGridViewCellStyle3;
            this.Function.HeaderText = "Function";
            this.Function.Name = "Function";
            this.Function.ReadOnly = true;
            this.Function.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Function.Width = 5;
            // 
            // Keys
            // 
            this.Keys.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(32, 32, 32);
            dataGridViewCellStyle4.ForeColor = Color.White;
            this.Keys.DefaultCellStyle = dataGridViewCellStyle4;
            this.Keys.HeaderText = "Mouse Direction(s)";
            this.Keys.Name = "Keys";
            this.Keys.ReadOnly = true;
            this.Keys.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MouseGestureSetup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(457, 567);
            this.Controls.Add(this.checkUseMouseGes);
            this.Controls.Add(this.dgMouseGestures);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MouseGestureSetup";
            this.Text = "MouseGestureSetup";
            ((ISupportInitialize)this.dgMouseGestures).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
