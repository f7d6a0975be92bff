/*
 * Rename dialog for the pages on screen. One row per name (without extension): a tick box and the
 * new name. Editing a name ticks its row; only ticked rows are renamed. OK refuses an empty name or
 * one with characters a file name cannot hold. After OK the caller reads RenameFile (one bool per
 * name) and FileName (the new names, without extension).
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class RenameDialog : Form
    {
        private readonly List<CheckBox> checks = new List<CheckBox>();
        private readonly List<TextBox> texts = new List<TextBox>();

        public List<bool> RenameFile => checks.Select(d => d.Checked).ToList();

        public List<string> FileName => texts.Select(d => d.Text).ToList();

        public RenameDialog(List<string> namesWithoutExtension)
        {
            Text = Resources.MENU_RENAMEFILE;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            for (int i = 0; i < namesWithoutExtension.Count; i++)
            {
                var name = namesWithoutExtension[i];
                var check = new CheckBox { AutoSize = true, Anchor = AnchorStyles.Left };
                var text = new TextBox { Text = name, Width = 300 };
                text.TextChanged += (s, e) => check.Checked = text.Text != name;
                checks.Add(check);
                texts.Add(text);
                table.Controls.Add(check, 0, i);
                table.Controls.Add(text, 1, i);
            }

            var buttonOK = new Button { Text = Resources.STR_BUTTON_OK, AutoSize = true };
            var buttonCancel = new Button { Text = Resources.STR_BUTTON_CANCEL, AutoSize = true, DialogResult = DialogResult.Cancel };
            buttonOK.Click += ButtonOK_Click;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            table.Controls.Add(buttons, 0, namesWithoutExtension.Count);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
        }

        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < texts.Count; i++)
            {
                if (checks[i].Checked && (texts[i].Text.Trim().Length == 0 || texts[i].Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
                {
                    MessageBox.Show(Resources.MSG_INVALID_CHAR_FOR_FILENAME);
                    texts[i].Focus();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
