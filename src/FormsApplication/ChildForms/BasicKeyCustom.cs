/*
 * Lists each entry of a key-to-function map as a grid row, with a read-only key name and a combo
 * box of function names. Set writes each chosen function back into the application's shared key
 * map and closes. Cancel and Escape close without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Forms = System.Windows.Forms;



namespace FormsApplication.ChildForms
{
    /// <summary>
    /// 基本キー設定
    /// </summary>
    public class BasicKeyCustom : Forms::Form
    {

        //********************************

        /// <summary>
        /// 一時保有
        /// </summary>
        Dictionary<Forms::Keys, KeyConst.FuncPair> mfKeyPair;

        //********************************

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasicKeyCustom(Dictionary<Forms::Keys, KeyConst.FuncPair> keyPairData_)
        {
            InitializeComponent();
            // The ratio 96/DpiX shrinks fonts. At 144 DPI it is about 0.67, so a 9-point font
            // becomes 6 points. At 96 DPI, fonts are unchanged.
            using var graphics = Graphics.FromHwnd(this.Handle);
            var Scale = 96 / graphics.DpiX;

            var scaleControls = new List<Forms::Control>();
            scaleControls.Add(buttonSet);
            scaleControls.Add(buttonCancel);

            foreach (var item in scaleControls)
            {
                item.Font = new Font(item.Font.Name, item.Font.Size * Scale);
            }

            // Grid cells and headers share one new font, scaled the same way. This must run after
            // InitializeComponent has assigned those styles.
            this.dataGridView1.DefaultCellStyle.Font = this.dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font(this.dataGridView1.DefaultCellStyle.Font.Name, this.dataGridView1.DefaultCellStyle.Font.Size * Scale);
        
            // 文字列の変更
            this.Text = FormsApplication.Properties.Resources.MENU_BASICKEY;
            this.ColumnKey.HeaderText = FormsApplication.Properties.Resources.STR_KEY;
            this.ColumnFunction.HeaderText = FormsApplication.Properties.Resources.STR_FUNCTION_ASSIGN;
            this.buttonSet.Text = FormsApplication.Properties.Resources.STR_BUTTON_SET;
            this.buttonCancel.Text = FormsApplication.Properties.Resources.STR_BUTTON_CANCEL;

            mfKeyPair = keyPairData_;

            var cb = this.ColumnFunction.Items;
            {
                // Combo items are the function display names, in table order. Every cell value
                // below is taken from this same list.
                cb.AddRange(MainForm.Instance.KeyConst.FuncP.Select(dat=>{return dat.ComName;}).ToArray());

                foreach (var kp in mfKeyPair)
                {
                    this.dataGridView1.Rows.Add();
                    this.dataGridView1.Rows[this.dataGridView1.RowCount - 1].Cells[0].Value = kp.Value.KeyName;
                        
                    // The entry's ComName is matched against the table's KeyName, and the cell
                    // shows that match's ComName. When nothing matches, the first table entry is
                    // shown, so the table must not be empty.
                    var cp = MainForm.Instance.KeyConst.FuncP.Where(dat => dat.KeyName == kp.Value.ComName).ToList();

                    if (cp.Count>0)
                        this.dataGridView1.Rows[this.dataGridView1.RowCount - 1].Cells[1].Value = cp[0].ComName;
                    else
                        this.dataGridView1.Rows[this.dataGridView1.RowCount - 1].Cells[1].Value = MainForm.Instance.KeyConst.FuncP[0].ComName;
                }
            }
        }

        void SetIndex(Forms::DataGridViewComboBoxCell cb, int index)
        {
            cb.Value = cb.Items[index];
        }

        /// <summary>
        /// Returns the position in the item list of the cell's value, or of the given string.
        /// IndexOf yields -1 when the value is absent.
        /// </summary>
        int GetIndex(Forms::DataGridViewComboBoxCell cb, string value = null)
        {
            if (value == null)
            {
                return cb.Items.IndexOf(cb.Value);
            }
            return cb.Items.IndexOf(value);
        }


        private void buttonSet_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                // キーの名称
                var keyName = (string)this.dataGridView1.Rows[i].Cells[0].Value;
                // コンボボックスの内容
                var comboString = (string)this.dataGridView1.Rows[i].Cells[1].Value;

                // Turns the displayed name back into its table entry. Rows whose text matches no
                // entry leave the map unchanged.
                var matches = MainForm.Instance.KeyConst.FuncP.Where(dat=>dat.ComName == comboString).ToList();

                if (matches.Count>0)
                {
                    var keyname = matches[0].KeyName;
                    
                    // Finds the shared map entry by the row's key name and stores the table
                    // KeyName in its ComName, which reverses the lookup done when rows were
                    // filled. First throws if no entry has that key name.
                    var v = MainForm.Instance.KeyPair.Where(dat => dat.Value.KeyName == keyName).First();

                    MainForm.Instance.KeyPair[v.Key].ComName = keyname;
                }
            }

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BasicKeyCustom_KeyDown(object sender, Forms::KeyEventArgs e)
        {
            // This handler sees keys from every control because KeyPreview is set.
            if (e.KeyCode == Forms::Keys.Escape)
            {
                Close();
            }
        }

        #region デザイナ

        private System.ComponentModel.IContainer components = null;
        private Forms::Button buttonSet;
        private Forms::Button buttonCancel;
        private Forms::DataGridView dataGridView1;
        private Forms::DataGridViewTextBoxColumn ColumnKey;
        private Forms::DataGridViewComboBoxColumn ColumnFunction;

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
            var headerStyle = new Forms::DataGridViewCellStyle();
            var cellStyle = new Forms::DataGridViewCellStyle();
            var keyColumnStyle = new Forms::DataGridViewCellStyle();
            this.buttonSet = new Forms::Button();
            this.buttonCancel = new Forms::Button();
            this.dataGridView1 = new Forms::DataGridView();
            this.ColumnKey = new Forms::DataGridViewTextBoxColumn();
            this.ColumnFunction = new Forms::DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSet
            // 
            this.buttonSet.Anchor = Forms::AnchorStyles.Bottom | Forms::AnchorStyles.Right;
            this.buttonSet.BackColor = Color.FromArgb(32, 32, 32);
            this.buttonSet.FlatStyle = Forms::FlatStyle.Flat;
            this.buttonSet.ForeColor = Color.Silver;
            this.buttonSet.Location = new Point(197, 379);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new Size(92, 23);
            this.buttonSet.TabIndex = 7;
            this.buttonSet.Text = "設定";
            this.buttonSet.UseVisualStyleBackColor = false;
            this.buttonSet.Click += new EventHandler(this.buttonSet_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = Forms::AnchorStyles.Bottom | Forms::AnchorStyles.Right;
            this.buttonCancel.BackColor = Color.FromArgb(32, 32, 32);
            this.buttonCancel.FlatStyle = Forms::FlatStyle.Flat;
            this.buttonCancel.ForeColor = Color.Silver;
            this.buttonCancel.Location = new Point(295, 379);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(92, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = Forms::AnchorStyles.Top | Forms::AnchorStyles.Bottom | Forms::AnchorStyles.Left | Forms::AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.dataGridView1.ClipboardCopyMode = Forms::DataGridViewClipboardCopyMode.Disable;
            headerStyle.Alignment = Forms::DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(32, 32, 32);
            headerStyle.Font = new Font("MS UI Gothic", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            headerStyle.ForeColor = Color.Silver;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = Color.White;
            headerStyle.WrapMode = Forms::DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = Forms::DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new Forms::DataGridViewColumn[] {
                this.ColumnKey,
                this.ColumnFunction});
            cellStyle.Alignment = Forms::DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.FromArgb(32, 32, 32);
            cellStyle.Font = new Font("MS UI Gothic", 10.5F);
            cellStyle.ForeColor = Color.Silver;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = Forms::DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = cellStyle;
            this.dataGridView1.EditMode = Forms::DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = SystemColors.ActiveBorder;
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = Forms::DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new Size(375, 357);
            this.dataGridView1.TabIndex = 19;
            // 
            // ColumnKey
            // 
            keyColumnStyle.BackColor = Color.FromArgb(32, 32, 32);
            keyColumnStyle.ForeColor = Color.Silver;
            this.ColumnKey.DefaultCellStyle = keyColumnStyle;
            this.ColumnKey.HeaderText = "キー";
            this.ColumnKey.Name = "ColumnKey";
            this.ColumnKey.ReadOnly = true;
            this.ColumnKey.SortMode = Forms::DataGridViewColumnSortMode.NotSortable;
            this.ColumnKey.Width = 75;
            // 
            // ColumnFunction
            // 
            this.ColumnFunction.AutoSizeMode = Forms::DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnFunction.FlatStyle = Forms::FlatStyle.Flat;
            this.ColumnFunction.HeaderText = "機能割り当て";
            this.ColumnFunction.Name = "ColumnFunction";
            // 
            // BasicKeyCustom
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = Forms::AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(401, 414);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSet);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 400);
            this.Name = "BasicKeyCustom";
            this.Text = "基本キー設定";
            this.KeyDown += new Forms::KeyEventHandler(this.BasicKeyCustom_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
