/*
 * Lists every item of the main window's menu with its shortcut, each changeable the way KeyBind
 * changes one (the Shortcut enum names and a final Ctrl+Space entry). The set button writes the
 * changed rows back to their menu items; MainForm keeps them through SettingMenuKeyBind at exit.
 * Escape and the cancel button close the form without changing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication
{
    /// <summary>
    /// Grid row i belongs to menuPair[i]. ButtonSet_Click pairs them by index, so rows must stay in
    /// the order the constructor adds them.
    /// </summary>
    public class KeyBindsALL : Form
    {
        /// <summary>
        /// Ctrl+Space has no Shortcut member, so it gets its own string, which GetString and
        /// GetKeys translate by hand.
        /// </summary>
        private const string CtrlSpace = "CtrlSpace";

        // キーの文字列が格納されている
        private List<KeysPair> keysPair;
        // 一覧の各行のメニュー
        private List<MenuPair> menuPair = new List<MenuPair>();

        private DataGridView dataGridView1;
        private DataGridViewImageColumn ColumnIcon;
        private DataGridViewTextBoxColumn ColumnMenu;
        private DataGridViewComboBoxColumn ColumnKey;
        private Button buttonSet;
        private Button buttonCancel;

        /// <summary>
        /// 全メニューのショートカットキー変更画面を生成します
        /// </summary>
        public KeyBindsALL()
        {
            InitializeComponent();

            Text = Resources.MENU_MENUKEY;
            ColumnMenu.HeaderText = Resources.STR_FUNC;
            ColumnKey.HeaderText = Resources.STR_SHORTCUT;
            buttonSet.Text = Resources.STR_BUTTON_SET;
            buttonCancel.Text = Resources.STR_BUTTON_CANCEL;

            // One entry per Shortcut member, named by ToString(). Each member's numeric value is
            // the Keys combination it stands for, which is what lets GetString and GetKeys cast
            // between the two.
            keysPair = Enum.GetValues(typeof(Shortcut)).Cast<Shortcut>().Select(ks => new KeysPair(ks.ToString(), ks)).ToList();
            ColumnKey.Items.AddRange(keysPair.Select(kp => kp.KeyString).ToArray());
            ColumnKey.Items.Add(CtrlSpace);

            // Only top-level ToolStripMenuItems are walked; any other top-level item is skipped.
            foreach (ToolStripMenuItem tsm in MainForm.Instance.menuStrip.Items.OfType<ToolStripMenuItem>())
            {
                AddMenu(tsm, string.Empty);
            }
            foreach (var mp in menuPair)
            {
                // A menu without an image gets a 1x1 bitmap in the icon column. The key cell shows
                // "None" for a shortcut outside the list.
                dataGridView1.Rows.Add(mp.Icon ?? new Bitmap(1, 1), mp.Text, GetString(mp.Menu.ShortcutKeys));
            }
        }

        /// <summary>
        /// 名前を持つ末端のメニューを一覧に加えます（親メニューの名前を前に付ける）
        /// </summary>
        private void AddMenu(ToolStripMenuItem tsm_, string parent_)
        {
            // Removes mnemonic markers, so "&File" becomes "File". Empty text falls back to
            // ToolTipText, or to Name when that is null.
            var text = (tsm_.Text ?? string.Empty).Replace("&", string.Empty);
            if (text.Length == 0)
            {
                text = tsm_.ToolTipText ?? tsm_.Name;
            }
            var items = tsm_.DropDownItems.OfType<ToolStripMenuItem>().ToList();
            // Only leaves are listed, and only those with a Name that are Available. Parents just
            // prefix their text, giving rows such as "File > Open".
            if (items.Count == 0)
            {
                if (!string.IsNullOrEmpty(tsm_.Name) && tsm_.Available)
                {
                    menuPair.Add(new MenuPair(parent_ + text, tsm_, tsm_.Image));
                }
                return;
            }
            foreach (var item in items)
            {
                AddMenu(item, parent_ + text + " > ");
            }
        }

        /// <summary>
        /// ショートカットキーの表示文字列を取得します（一覧に無いものは None）
        /// </summary>
        private string GetString(Keys keys_)
        {
            // Checked before the list lookup because no Shortcut member equals Ctrl+Space.
            if (keys_ == (Keys.Space | Keys.Control))
            {
                return CtrlSpace;
            }
            var par = keysPair.FirstOrDefault(kp => (Keys)kp.KeyValue == keys_);
            // A key the list cannot show is reported as "None".
            return par != null ? par.KeyString : Shortcut.None.ToString();
        }

        /// <summary>
        /// 表示文字列からショートカットキーを取得します
        /// </summary>
        private Keys GetKeys(string ks_)
        {
            if (ks_ == CtrlSpace)
            {
                return Keys.Space | Keys.Control;
            }
            var par = keysPair.FirstOrDefault(kp => kp.KeyString == ks_);
            // An unknown string maps to Keys.None, which clears the menu's shortcut.
            return par != null ? (Keys)par.KeyValue : Keys.None;
        }

        /// <summary>
        /// 「設定」ボタン：変更された行だけメニューに書き戻す
        /// </summary>
        private void ButtonSet_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < menuPair.Count; i++)
            {
                // Cells[2] is ColumnKey.
                var value = (string)dataGridView1.Rows[i].Cells[2].Value;
                // The cell is compared with GetString of the current key, not with the raw key. A
                // row showing "None" because its key is unlisted therefore counts as unchanged and
                // keeps that key.
                if (value != GetString(menuPair[i].Menu.ShortcutKeys))
                {
                    menuPair[i].Menu.ShortcutKeys = GetKeys(value);
                }
            }
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Escで閉じる
        private void KeyBindsALL_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form receives Escape even while the
            // grid has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The single cellStyle object becomes both the header style and the default cell style.
        /// The colours set on it after the header assignment therefore apply to both.
        /// </summary>
        private void InitializeComponent()
        {
            var cellStyle = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.ColumnIcon = new DataGridViewImageColumn();
            this.ColumnMenu = new DataGridViewTextBoxColumn();
            this.ColumnKey = new DataGridViewComboBoxColumn();
            this.buttonSet = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = Color.FromArgb(64, 64, 64);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = cellStyle;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnIcon,
                this.ColumnMenu,
                this.ColumnKey});
            cellStyle.BackColor = Color.FromArgb(32, 32, 32);
            cellStyle.Font = Control.DefaultFont;
            cellStyle.ForeColor = Color.Silver;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            this.dataGridView1.DefaultCellStyle = cellStyle;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(536, 397);
            this.dataGridView1.TabIndex = 0;
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.HeaderText = "";
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Width = 24;
            // 
            // ColumnMenu
            // 
            this.ColumnMenu.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnMenu.Name = "ColumnMenu";
            this.ColumnMenu.ReadOnly = true;
            this.ColumnMenu.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnKey
            // 
            this.ColumnKey.FlatStyle = FlatStyle.Flat;
            this.ColumnKey.Name = "ColumnKey";
            this.ColumnKey.Width = 130;
            // 
            // buttonSet
            // 
            this.buttonSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSet.FlatStyle = FlatStyle.Flat;
            this.buttonSet.Location = new Point(358, 419);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new Size(92, 23);
            this.buttonSet.TabIndex = 1;
            this.buttonSet.Click += new EventHandler(this.ButtonSet_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.FlatStyle = FlatStyle.Flat;
            this.buttonCancel.Location = new Point(456, 419);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(92, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // KeyBindsALL
            // 
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(560, 454);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonCancel);
            this.ForeColor = Color.Silver;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 300);
            this.Name = "KeyBindsALL";
            this.StartPosition = FormStartPosition.CenterParent;
            this.KeyDown += new KeyEventHandler(this.KeyBindsALL_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
