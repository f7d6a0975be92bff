/*
 * Tests MainForm's keyboard handling and key settings, mostly through reflection helpers from
 * TestUtil. Each UI test starts the form, opens a temporary folder of three coloured PNGs, and
 * feeds keys straight to the private PicBox_PreviewKeyDown handler. It then checks the file list's
 * selected index. A dialog is answered by calling Answer<T> before the menu handler that shows it,
 * so the callback is ready when the dialog appears. Persistence is checked by calling Exit and
 * then Start with fresh set to false. Two tests need no window: one checks the menu shortcut
 * store, and one compares DoCommand's string literals with the KeyConst command table.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using FormsApplication.Settings;
using Xunit;
using static FormsApplication.Tests.TestUtil;

namespace FormsApplication.Tests
{
    public class KeysTests
    {
        /// <summary>
        /// With fresh set to false, the form reuses the settings stored by the previous Exit. The
        /// names a, b and c give the list order that the index assertions below rely on.
        /// </summary>
        private static MainForm StartWithFolder(bool fresh = true)
        {
            var f = Start(fresh);
            var dir = TempDir();
            foreach (var (name, color) in new[] { ("a.png", Color.Red), ("b.png", Color.Green), ("c.png", Color.Blue) })
                MakeImage(dir, name, 40, 30, color);
            Open(f, dir);
            return f;
        }

        /// <summary>
        /// Reads the private fileList field, so results are checked against the list's selection
        /// rather than the picture shown.
        /// </summary>
        private static int Index(MainForm f) => Get<ImgList>(f, "fileList").SelectedIndex;

        /// <summary>A key pressed in the main window, as PreviewKeyDown hands it on.</summary>
        private static void Press(MainForm f, Keys k)
        {
            // The form itself is passed as the sender. Pump lets queued UI work finish before the
            // next assertion reads state.
            Call(f, "PicBox_PreviewKeyDown", f, new PreviewKeyDownEventArgs(k));
            Pump();
        }

        private static ToolStripMenuItem Menu(MainForm f, string name) => Get<ToolStripMenuItem>(f, name);

        /// <summary>The default keys run their commands; a key set in BasicKeyCustom runs its new command, after a restart too.</summary>
        [Fact]
        public void BasicKeysRunAndSurviveRestart()
        {
            Ui(() =>
            {
                var f = StartWithFolder();
                // The folder opens on index 0, so Right must give 1 and Left must go back to 0.
                Press(f, Keys.Right);
                Assert.Equal(1, Index(f));
                Press(f, Keys.Left);
                Assert.Equal(0, Index(f));
                // Add is the numeric-keypad plus key. The zoom index is recorded first because the
                // key must move the combo exactly one entry on.
                var zoom = Get<ComboBox>(f, "comboZoom").SelectedIndex;
                Press(f, Keys.Add);
                Assert.Equal(zoom + 1, Get<ComboBox>(f, "comboZoom").SelectedIndex);

                // The grid holds display names (ComName), not codes, so the name of the "file+"
                // command is looked up here.
                var next = f.KeyConst.FuncP.First(p => p.KeyName == "file+").ComName;
                Answer<BasicKeyCustom>(w =>
                {
                    var grid = Get<DataGridView>(w, "dataGridView1");
                    // The row whose column 0 is "A" belongs to the A key; column 1 takes the
                    // command's display name.
                    grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "A").Cells[1].Value = next;
                    Get<Button>(w, "buttonSet").PerformClick();
                });
                // Opening the dialog runs the answer registered just above.
                Call(f, "BasicKeyMenuItem_Click", null, null);
                // A now runs next-file, so the index goes from 0 to 1.
                Press(f, Keys.A);
                Assert.Equal(1, Index(f));
                Exit(f);

                // A restart without fresh settings must keep A bound to next-file on a newly
                // opened folder.
                f = StartWithFolder(false);
                Press(f, Keys.A);
                Assert.Equal(1, Index(f));
                Exit(f);
            });
        }

        /// <summary>A shortcut set with KeyBind (right click on a menu item) and one cleared with KeyBindsALL persist.</summary>
        [Fact]
        public void MenuShortcutsSetAndClearedPersist()
        {
            Ui(() =>
            {
                var f = Start();
                Answer<KeyBind>(w =>
                {
                    // The combo takes the shortcut as text; the assertion below shows "CtrlL"
                    // becoming Control | L.
                    Get<ComboBox>(w, "comboBoxShortcut").Text = "CtrlL";
                    Get<Button>(w, "button1").PerformClick();
                });
                // A right-button press on the menu item is what opens KeyBind for
                // LimitLoopMenuItem.
                Call(f, "MenuItem_RightMouseDown", Menu(f, "LimitLoopMenuItem"), new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.Equal(Keys.Control | Keys.L, Menu(f, "LimitLoopMenuItem").ShortcutKeys);
                Exit(f);

                f = Start(false);
                Assert.Equal(Keys.Control | Keys.L, Menu(f, "LimitLoopMenuItem").ShortcutKeys);
                Answer<KeyBindsALL>(w =>
                {
                    // The grid rows follow the menuPair list, so the row index is taken from that
                    // list. Column 2 holds the shortcut text.
                    var row = Get<List<MenuPair>>(w, "menuPair").FindIndex(m => m.Menu.Name == "LimitLoopMenuItem");
                    Get<DataGridView>(w, "dataGridView1").Rows[row].Cells[2].Value = "None";
                    Get<Button>(w, "buttonSet").PerformClick();
                });
                Call(f, "MenuKeyMenuItem_Click", null, null);
                Assert.Equal(Keys.None, Menu(f, "LimitLoopMenuItem").ShortcutKeys);
                Exit(f);

                // A third start checks that None was stored, so the item's designer shortcut does
                // not return.
                f = Start(false);
                Assert.Equal(Keys.None, Menu(f, "LimitLoopMenuItem").ShortcutKeys);
                Exit(f);
            });
        }

        /// <summary>Keys with Ctrl or Alt are left to the menus, keys not in the table do nothing; PageUp/PageDown move by folder.</summary>
        [Fact]
        public void KeyLookup()
        {
            Ui(() =>
            {
                var f = StartWithFolder();
                // Ctrl+Right must be ignored by this handler, and F9 has no table entry. The index
                // stays at 0 after both presses.
                Press(f, Keys.Right | Keys.Control);
                Press(f, Keys.F9);
                Assert.Equal(0, Index(f));
                // In the Keys enum, Prior and Next are PageUp and PageDown.
                Assert.Equal("dir+", f.KeyPair[Keys.Prior].ComName);
                Assert.Equal("dir-", f.KeyPair[Keys.Next].ComName);
                Exit(f);
            });
        }

        /// <summary>A cleared shortcut is stored, so the designer's default does not come back at the next start.</summary>
        [Fact]
        public void ShortcutStoreKeepsClearedShortcut()
        {
            // The second LoadFrom for the same item name overrides the first. ApplyTo then clears
            // Ctrl+O on a new item, which shows that None is kept as a value.
            var store = new SettingMenuKeyBind();
            store.LoadFrom(new ToolStripMenuItem { Name = "OpenFileMenuItem", ShortcutKeys = Keys.Control | Keys.O });
            store.LoadFrom(new ToolStripMenuItem { Name = "OpenFileMenuItem" });
            var item = new ToolStripMenuItem { Name = "OpenFileMenuItem", ShortcutKeys = Keys.Control | Keys.O };
            store.ApplyTo(item);
            Assert.Equal(Keys.None, item.ShortcutKeys);
        }

        /// <summary>The command table and DoCommand name the same codes, "none" first, each with its own display name.</summary>
        [Fact]
        public void EveryCommandIsHandled()
        {
            // Collects every string literal that DoCommand's body loads by scanning its raw IL
            // bytes.
            var method = typeof(MainForm).GetMethod("DoCommand");
            var il = method.GetMethodBody().GetILAsByteArray();
            var cases = new HashSet<string>();
            // The bound keeps the four-byte token after the opcode inside the array. BitConverter
            // reads the token in the machine's byte order.
            for (int i = 0; i + 4 < il.Length; i++)
            {
                if (il[i] == 0x72 && il[i + 4] == 0x70) // ldstr with a string token
                    cases.Add(method.Module.ResolveString(System.BitConverter.ToInt32(il, i + 1)));
            }
            // These two literals are status text, not command codes, so they are removed before
            // the comparison.
            cases.ExceptWith(new[] { ": ON", ": OFF" });
            var table = new KeyConst().FuncP;
            Assert.Equal("none", table[0].KeyName);
            // Both lists are sorted, so order does not matter except for the earlier check that
            // "none" is entry 0.
            Assert.Equal(cases.OrderBy(c => c), table.Select(p => p.KeyName).OrderBy(c => c));
            // Each display name is unique when the count of distinct names equals the table size.
            Assert.Equal(table.Count, table.Select(p => p.ComName).Distinct().Count());
        }
    }
}
