/*
 * Asks which of the pages on screen an Edit action (copy, move, delete) takes when two are shown.
 * Each file gets a tick box; SourceFiles holds the ticked paths in the order given. OK closes with
 * DialogResult.OK, Cancel (or closing the window) with DialogResult.Cancel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class TargetWindow : Form
    {
        /// <summary>
        /// The usage only chooses the window title.
        /// </summary>
        public enum Usages
        {
            COPY,
            MOVE,
            DELETE
        }

        /// <summary>
        /// The list shows only file names. files keeps the full paths in the same order, so checked
        /// indices map back to paths even when two names match.
        /// </summary>
        private readonly List<string> files;
        private readonly CheckedListBox listFiles = new CheckedListBox { CheckOnClick = true, Width = 360, Height = 60, HorizontalScrollbar = true };

        /// <summary>
        /// Computed from the current ticks on every read. Nothing starts ticked, so OK without
        /// ticking anything yields an empty list.
        /// </summary>
        public List<string> SourceFiles => listFiles.CheckedIndices.Cast<int>().Select(i => files[i]).ToList();

        public TargetWindow(List<string> files_, Usages usage_)
        {
            files = files_;
            // Any usage other than COPY or MOVE gets the delete title.
            Text = usage_ == Usages.COPY ? Resources.STR_MENU_COPY : usage_ == Usages.MOVE ? Resources.STR_MENU_MOVE : Resources.STR_MENU_DELETE;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            foreach (var f in files)
            {
                listFiles.Items.Add(Path.GetFileName(f));
            }

            var buttonAll = new Button { Text = Resources.STR_SELECT_ALL, AutoSize = true };
            var buttonNone = new Button { Text = Resources.STR_UNSELECT_ALL, AutoSize = true };
            // OK closes through its DialogResult whether or not anything is ticked.
            var buttonOK = new Button { Text = Resources.STR_BUTTON_OK, AutoSize = true, DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = Resources.STR_BUTTON_CANCEL, AutoSize = true, DialogResult = DialogResult.Cancel };
            buttonAll.Click += (s, e) => SetAll(true);
            buttonNone.Click += (s, e) => SetAll(false);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonAll, buttonNone, buttonOK, buttonCancel });
            var table = new TableLayoutPanel { ColumnCount = 1, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(listFiles, 0, 0);
            table.Controls.Add(buttons, 0, 1);
            Controls.Add(table);
        }

        private void SetAll(bool check)
        {
            // Ticks or clears each item by index.
            for (int i = 0; i < listFiles.Items.Count; i++)
            {
                listFiles.SetItemChecked(i, check);
            }
        }
    }
}
