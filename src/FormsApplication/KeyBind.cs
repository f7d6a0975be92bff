/*
 * Lets the user pick a new shortcut for one menu item. The constructor fills a combo box with
 * every Shortcut enum name, adds a final Ctrl+Space entry and preselects the item's current
 * shortcut. The set button then writes the chosen Keys back to that menu item and closes the form.
 * keysPair is the name-to-value table that the combo box and the lookup helpers all read, so it
 * must be filled before InitComboBox runs. Escape and the cancel button close the form without
 * changing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication
{
    public class KeyBind : Form
    {
        // キーの文字列が格納されている
        private List<KeysPair> keysPair;
        // 呼び出し元
        private ToolStripMenuItem sender;

        private System.ComponentModel.IContainer components;
        private ComboBox comboBoxShortcut;
        private Label labelShortcut;
        private Button button1;
        private Button button2;

        /// <summary>
        /// ショートカットキー変更画面を生成します
        /// </summary>
        /// <param name="sender"></param>
        public KeyBind(object sender)
        {
            InitializeComponent();

            // Font sizes are multiplied by this factor: at 144 DPI it is 96/144 ≈ 0.667, so a 9 pt
            // font becomes 6 pt. The label is not in the list and keeps its size.
            using var graphics = System.Drawing.Graphics.FromHwnd(this.Handle);
            float scale = 96f / graphics.DpiX;

            System.Collections.Generic.List<Control> list = new System.Collections.Generic.List<Control>();

            list.Add(comboBoxShortcut);
            list.Add(button1);
            list.Add(button2);

            foreach (Control ctrl in list)
            {
                ctrl.Font = new System.Drawing.Font(ctrl.Font.Name, ctrl.Font.Size * scale);
            }

            // The caller must pass a ToolStripMenuItem; any other object makes this cast throw.
            this.sender = (ToolStripMenuItem)sender;
            Text = Resources.STR_SHORTCUT_CHANGE;
            labelShortcut.Text = Resources.STR_SHORTCUT;
            button1.Text = Resources.STR_BUTTON_SET;
            button2.Text = Resources.STR_BUTTON_CANCEL;
            // 設定値を取得
            keysPair = new List<KeysPair>();
            foreach (Shortcut ks in Enum.GetValues(typeof(Shortcut)))
            {
                keysPair.Add(new KeysPair(ks.ToString(), ks));
            }

            // Boxに値を代入
            InitComboBox(comboBoxShortcut);
            // Added after all the enum names, so Ctrl+Space is always the last item, and
            // ButtonSet_Click relies on that index.
            comboBoxShortcut.Items.Add("CtrlSpace");
            // Shortcutに含まれていない場合
            int keyValue;
            // Enum ToString gives the member name for a defined Shortcut value and the bare number
            // otherwise, so the parse succeeds only for key combinations the enum does not define.
            if (int.TryParse(
                ((Shortcut)((ToolStripMenuItem)sender).ShortcutKeys).ToString(), out keyValue))
            {
                if (keyValue == 131104 /*32 + 131072*/) // 32はSpaceの値、131072はCtl
                {
                    comboBoxShortcut.Text = "CtrlSpace";
                    // Returning here keeps the numeric text from being written into the box below.
                    return;
                }
            }

            comboBoxShortcut.Text = ((Shortcut)((ToolStripMenuItem)sender).ShortcutKeys).ToString();
        }

        /// <summary>
        /// キーとValueのペアリストから，Valueの値を取得します．
        /// </summary>
        /// <param name="ks_"></param>
        /// <returns></returns>
        private Shortcut GetShortCut(string ks_)
        {
            var retShortcut = Shortcut.None;
            // Takes the first pair whose name matches exactly; text that matches no name yields
            // Shortcut.None, which clears the menu item's shortcut when it is set.
            foreach (var par in keysPair.Where(ks => ks.KeyString == ks_))
            {
                retShortcut = par.KeyValue;
                break;
            }

            return retShortcut;
        }

        /// <summary>
        /// キーとValueのペアリストから，Keyの値を取得します．
        /// </summary>
        /// <param name="sc_"></param>
        /// <returns></returns>
        private string GetString(Shortcut sc_)
        {
            // Returns "None" when no pair holds the given value.
            string retKeyString = Shortcut.None.ToString();
            foreach (var par in keysPair.Where(kv => kv.KeyValue == sc_))
            {
                retKeyString = par.KeyString;
                break;
            }

            return retKeyString;
        }

        /// <summary>
        /// ComboBoxの中身を作成
        /// </summary>
        private void InitComboBox(ComboBox cb_)
        {
            foreach (var s in keysPair)
            {
                cb_.Items.Add(s.KeyString);
            }
        }

        /// <summary>
        /// 「設定」ボタンを押した時の動作
        /// </summary>
        private void ButtonSet_Click(object sender, EventArgs e)
        {
            // The last index is the CtrlSpace item added in the constructor; any other selection
            // or typed text is looked up by name.
            if (comboBoxShortcut.SelectedIndex == comboBoxShortcut.Items.Count - 1)
            {
                this.sender.ShortcutKeys = Keys.Space | Keys.Control;
            }
            else
            {
                this.sender.ShortcutKeys = (Keys)GetShortCut(comboBoxShortcut.Text);
            }

            Close();
        }

        //---「キャンセル」ボタンを押した時の動作
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Escで閉じる
        private void KeyBind_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires whichever child control has focus, because KeyPreview is set in
            // InitializeComponent.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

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
            this.comboBoxShortcut = new ComboBox();
            this.labelShortcut = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // comboBoxShortcut
            // 
            this.comboBoxShortcut.BackColor = Color.FromArgb(32, 32, 32);
            this.comboBoxShortcut.ForeColor = Color.Silver;
            this.comboBoxShortcut.FormattingEnabled = true;
            this.comboBoxShortcut.Location = new Point(101, 14);
            this.comboBoxShortcut.Name = "comboBoxShortcut";
            this.comboBoxShortcut.Size = new Size(125, 20);
            this.comboBoxShortcut.TabIndex = 0;
            // 
            // labelShortcut
            // 
            this.labelShortcut.AutoSize = true;
            this.labelShortcut.Location = new Point(12, 17);
            this.labelShortcut.Name = "labelShortcut";
            this.labelShortcut.Size = new Size(63, 12);
            this.labelShortcut.TabIndex = 1;
            this.labelShortcut.Text = "ショートカット";
            // 
            // button1
            // 
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(14, 50);
            this.button1.Name = "button1";
            this.button1.Size = new Size(103, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "設定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.ButtonSet_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new Point(123, 48);
            this.button2.Name = "button2";
            this.button2.Size = new Size(103, 25);
            this.button2.TabIndex = 3;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // KeyBind
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(242, 89);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelShortcut);
            this.Controls.Add(this.comboBoxShortcut);
            this.ForeColor = Color.Silver;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyBind";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ショートカット変更";
            this.KeyDown += new KeyEventHandler(this.KeyBind_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
