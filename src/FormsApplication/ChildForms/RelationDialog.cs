/*
 * Registers and removes this program as the opener of image and archive extensions under
 * HKEY_CLASSES_ROOT. One check box per extension shows whether it is registered; OK applies the
 * ticks: a ticked extension points at a file type whose open command runs this program, an
 * unticked one that was registered is removed again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.Properties;
using Microsoft.Win32;

namespace FormsApplication.ChildForms
{
    public class RelationDialog : Form
    {
        /// <summary>
        /// The file type key name is this prefix plus the upper-case extension, e.g.
        /// "FormsApplicationJPG" for "JPG". IsRegistered matches the extension key's default value
        /// against exactly this name.
        /// </summary>
        private const string FileTypePrefix = "FormsApplication";
        private readonly List<RegKeyPair> pairs = new List<RegKeyPair>();

        public RelationDialog()
        {
            Text = Resources.MENU_RELATION;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 400);

            var explain = new Label { Text = Resources.STR_EXP_RELATION, Bounds = new Rectangle(10, 10, 440, 40) };
            var list = new FlowLayoutPanel
            {
                Bounds = new Rectangle(10, 55, 440, 290),
                AutoScroll = true,
                BorderStyle = BorderStyle.FixedSingle,
            };

            var fileExt = MainForm.Instance.FileExt;
            // Combines the image extensions with the archive patterns (each with its first
            // character dropped), then upper-cases them. Distinct runs after upper-casing, so an
            // entry appearing twice, even in different case, gets one box.
            var exts = fileExt.IMG_EXT.Concat(fileExt.ARC_SEARCH.Select(d => d.Substring(1)))
                .Select(d => d.ToUpper()).Distinct();
            foreach (var ext in exts)
            {
                var pair = new RegKeyPair(ext, FileTypePrefix + ext, new CheckBox { Width = 200 });
                // A box starts ticked only when the extension key already names this program's
                // file type.
                pair.Target.Checked = IsRegistered(pair);
                pair.Target.Text = ext + "  " + Resources.STR_STATUS + ": " +
                                   (pair.Target.Checked ? Resources.STR_REGISTERED : Resources.STR_NOT_REGISTERED);
                pairs.Add(pair);
                list.Controls.Add(pair.Target);
            }

            var selectAll = new Button { Text = Resources.STR_SELECT_ALL, Bounds = new Rectangle(10, 360, 100, 28) };
            selectAll.Click += (s, e) => pairs.ForEach(d => d.Target.Checked = true);
            var unselectAll = new Button { Text = Resources.STR_UNSELECT_ALL, Bounds = new Rectangle(115, 360, 100, 28) };
            unselectAll.Click += (s, e) => pairs.ForEach(d => d.Target.Checked = false);
            var ok = new Button { Text = Resources.STR_BUTTON_OK, Bounds = new Rectangle(280, 360, 80, 28) };
            ok.Click += (s, e) => Apply();
            var cancel = new Button { Text = Resources.STR_BUTTON_CANCEL, DialogResult = DialogResult.Cancel, Bounds = new Rectangle(370, 360, 80, 28) };

            Controls.AddRange(new Control[] { explain, list, selectAll, unselectAll, ok, cancel });
            CancelButton = cancel;
        }

        private static bool IsRegistered(RegKeyPair pair)
        {
            // A missing extension key, or a default value that is not exactly FileType, counts as
            // not registered.
            using (var key = Registry.ClassesRoot.OpenSubKey(pair.Ext.ToLower()))
            {
                return key != null && (key.GetValue(string.Empty) as string) == pair.FileType;
            }
        }

        private void Apply()
        {
            try
            {
                // Both the executable path and %1 are quoted, so paths containing spaces arrive as
                // single arguments.
                var command = "\"" + Application.ExecutablePath + "\" \"%1\"";
                foreach (var pair in pairs)
                {
                    // Only changes are written. Ticked-and-registered and
                    // unticked-and-unregistered extensions are left untouched.
                    var registered = IsRegistered(pair);
                    if (pair.Target.Checked && !registered)
                    {
                        // Writes three keys: the extension's default value names the file type,
                        // shell\open's default value is the menu text, and the command key's
                        // default value is the command line.
                        using (var key = Registry.ClassesRoot.CreateSubKey(pair.Ext.ToLower()))
                            key.SetValue(string.Empty, pair.FileType);
                        using (var key = Registry.ClassesRoot.CreateSubKey(pair.FileType + @"\shell\open"))
                            key.SetValue(string.Empty, Resources.SHELL_OPEN_WITH_APP);
                        using (var key = Registry.ClassesRoot.CreateSubKey(pair.FileType + @"\shell\open\command"))
                            key.SetValue(string.Empty, command);
                    }
                    else if (!pair.Target.Checked && registered)
                    {
                        // Removes the whole file type tree (false means no exception when it is
                        // missing), then deletes only the extension key's default value, leaving
                        // the key itself and its other values in place.
                        Registry.ClassesRoot.DeleteSubKeyTree(pair.FileType, false);
                        using (var key = Registry.ClassesRoot.OpenSubKey(pair.Ext.ToLower(), true))
                            key?.DeleteValue(string.Empty, false);
                    }
                }
                // Reached only if every extension was handled. An exception stops the loop with
                // earlier changes kept, logs the error and leaves the dialog open.
                MessageBox.Show(Resources.SHELL_DONE);
                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                LogWriter.WriteError(exception.ToString());
                MessageBox.Show(Resources.SHELL_OS_NOT_SUPPORTED);
            }
        }
    }
}
