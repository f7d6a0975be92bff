/*
 * Exercises the Edit commands (delete, delete all, rename, copy to, move to, resize) and the
 * change watcher. They run on throw-away folders of small red PNGs and on DotNetZip archives built
 * by the helpers below. Each test checks both the files on disk and what the window shows
 * afterwards. Every dialog a command opens is answered by a handler registered with
 * TestUtil.Answer before the click or DoCommand call that opens it. Private members of MainForm
 * are reached by name through TestUtil.Call and reflection, so renaming them breaks these tests
 * only at run time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using Ionic.Zip;
using Xunit;
using static FormsApplication.Tests.TestUtil;

namespace FormsApplication.Tests
{
    /// <summary>Edit menu and watching the folder or archive for changes.</summary>
    public class EditTests
    {
        /// <summary>
        /// Creates dir if needed and writes a 40×30 red image for each name; it returns dir so a
        /// call can sit inside another expression.
        /// </summary>
        private static string Folder(string dir, params string[] names)
        {
            Directory.CreateDirectory(dir);
            foreach (var name in names)
                MakeImage(dir, name, 40, 30, Color.Red);
            return dir;
        }

        /// <summary>
        /// name is the archive's whole file name. Take Zip(d, "book.zip", "p1.png"): the image is
        /// made in d/book.zip-src and stored as the root entry p1.png of d/book.zip. The -src
        /// folder is then deleted, so the archive is all that is left.
        /// </summary>
        private static string Zip(string dir, string name, params string[] entries)
        {
            var src = Folder(Path.Combine(dir, name + "-src"), entries);
            var path = Path.Combine(dir, name);
            using (var zip = new ZipFile())
            {
                foreach (var e in entries)
                    zip.AddFile(Path.Combine(src, e), "");
                zip.Save(path);
            }
            Directory.Delete(src, true);
            return path;
        }

        /// <summary>
        /// Reads the names back from the file on disk and sorts them, so assertions do not depend
        /// on the order in which entries are stored.
        /// </summary>
        private static string[] Entries(string zip)
        {
            using (var z = ZipFile.Read(zip))
                return z.Entries.Select(d => d.FileName).OrderBy(d => d).ToArray();
        }

        /// <summary>
        /// SelectedName is a full path for a folder but a bare entry name inside an archive (see
        /// the history tests), so taking the file name lets one check fit both.
        /// </summary>
        private static string Shown(MainForm f) => Path.GetFileName(f.FileList.SelectedName);

        // Answers the next message box with OK and keeps its text.
        private static List<string> AnswerBox()
        {
            // The list is filled only if a form whose runtime type name is MessageBoxForm actually
            // appears, so an empty list after a command proves no message was shown.
            var texts = new List<string>();
            Answer<Form>(b => { texts.Add(string.Join(" ", b.Controls.Cast<Control>().Select(c => c.Text))); b.DialogResult = DialogResult.OK; },
                b => b.GetType().Name == "MessageBoxForm");
            return texts;
        }

        // Ticks the given pages in the target window and clicks OK (or Cancel when none is given).
        private static void AnswerTarget(params int[] ticks) => Answer<TargetWindow>(w =>
        {
            // Each index is a row of listFiles, which lists the pages on screen in order; with
            // a.png and b.png shown, 1 ticks b.png.
            var list = Get<CheckedListBox>(w, "listFiles");
            foreach (var i in ticks)
                list.SetItemChecked(i, true);
            (ticks.Length > 0 ? w.AcceptButton : w.CancelButton).PerformClick();
        });

        // The folder dialog opens at the last destination; OK takes it.
        private static void AnswerFolder(MainForm f, string dest)
        {
            Directory.CreateDirectory(dest);
            // GetField looks previousDest up by name; if the field is renamed it returns null and
            // SetValue throws.
            typeof(MainForm).GetField("previousDest", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(f, dest);
            Answer<Form>(d => d.DialogResult = DialogResult.OK, d => d.GetType().Name == "DialogForm");
        }

        /// <summary>
        /// The handler is called by name with a null sender and null event arguments, so it must
        /// not read either of them.
        /// </summary>
        private static void TwoPages(MainForm f) => Call(f, "LtoRMenuItem_Click", null, null);

        /// <summary>
        /// Pumps messages in 100 ms steps until done() holds or ms milliseconds pass (8000 by
        /// default). A timeout returns quietly, which is why each caller asserts the condition
        /// again.
        /// </summary>
        private static void Wait(Func<bool> done, int ms = 8000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end;)
                Pump(100);
        }

        // Delete removes the shown file and shows the next; in a zip the entry goes and the view stays at its place.
        [Fact]
        public void DeleteFileAndZipEntry()
        {
            // b.png is the middle one of three files, so deleting it leaves two, and the file
            // after it, c.png, is expected on screen.
            var dir = TempDir();
            Folder(dir, "a.png", "b.png", "c.png");
            var zip = Zip(TempDir(), "book.zip", "p1.png", "p2.png", "p3.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, Path.Combine(dir, "b.png"));
                AnswerBox();
                f.DeleteMenuItem.PerformClick();
                Assert.False(File.Exists(Path.Combine(dir, "b.png")));
                Assert.Equal("c.png", Shown(f));
                Assert.Equal(2, f.FileList.Count);

                Open(f, zip);
                // JumpFile(1) selects p2.png and LoadSetImage loads it. Once p2.png is deleted,
                // the entry now at that index, p3.png, should be shown.
                f.FileList.JumpFile(1);
                Call(f, "LoadSetImage", 1, true, false);
                AnswerBox();
                f.DoCommand("delfile");
                Assert.Equal(new[] { "p1.png", "p3.png" }, Entries(zip));
                Assert.Equal("p3.png", Shown(f));
                Exit(f);
            });
        }

        // Delete with two pages on screen: the target window decides which file goes; Cancel deletes nothing.
        [Fact]
        public void DeleteWithTwoPagesTakesTickedFileOnly()
        {
            var dir = Folder(TempDir(), "a.png", "b.png", "c.png", "d.png");
            Ui(() =>
            {
                var f = Start();
                // Two-page mode is set before opening, so opening a.png shows list indexes 0 and 1
                // (a.png and b.png), as LoadNumber records.
                TwoPages(f);
                Open(f, Path.Combine(dir, "a.png"));
                Assert.Equal(new[] { 0, 1 }, f.LoadDatas.LoadNumber);

                // With no ticks the target window is cancelled, so all four files must still
                // exist.
                AnswerTarget();
                f.DeleteMenuItem.PerformClick();
                Assert.Equal(4, Directory.GetFiles(dir).Length);

                // Ticking row 1 deletes only b.png, and a.png, the first page, stays on screen.
                AnswerTarget(1);
                AnswerBox();
                f.DeleteMenuItem.PerformClick();
                Assert.Equal(new[] { "a.png", "c.png", "d.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(d => d));
                Assert.Equal("a.png", Shown(f));
                Exit(f);
            });
        }

        // Delete all removes the folder (or the archive) and opens its neighbour.
        [Fact]
        public void DeleteAllOpensNeighbour()
        {
            // Three sibling folders give d2 a neighbour on each side; the test expects the one
            // after it, d3, to open.
            var root = TempDir();
            Folder(Path.Combine(root, "d1"), "a.png");
            Folder(Path.Combine(root, "d2"), "a.png");
            Folder(Path.Combine(root, "d3"), "a.png");
            var zips = TempDir();
            var zip1 = Zip(zips, "one.zip", "p1.png");
            var zip2 = Zip(zips, "two.zip", "q1.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, Path.Combine(root, "d2"));
                AnswerBox();
                f.DeleteAllMenuItem.PerformClick();
                Pump();
                Assert.False(Directory.Exists(Path.Combine(root, "d2")));
                Assert.Equal(Path.Combine(root, "d3"), f.FileList.CurrentDir);

                Open(f, zip1);
                AnswerBox();
                f.DoCommand("delall");
                Pump();
                Assert.False(File.Exists(zip1));
                Assert.Equal(zip2, f.FileList.ArcFilePath);
                Exit(f);
            });
        }

        // Rename renames the file (or the zip entry), reports no failure and shows it under its new name.
        [Fact]
        public void RenameFileAndZipEntry()
        {
            var dir = Folder(TempDir(), "a.png", "b.png", "c.png");
            var zip = Zip(TempDir(), "book.zip", "p1.png", "p2.png", "p3.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, Path.Combine(dir, "b.png"));
                var boxes = AnswerBox();
                // Only the first text box is edited and the extension is kept, as the expected
                // name z.png shows.
                Answer<RenameDialog>(d => { Get<List<TextBox>>(d, "texts")[0].Text = "z"; d.AcceptButton.PerformClick(); });
                f.RenameFileMenuItem.PerformClick();
                Pump();
                Assert.Empty(boxes);
                Assert.True(File.Exists(Path.Combine(dir, "z.png")));
                Assert.Equal("z.png", Shown(f));
                // The list is expected to be re-sorted after the rename, so z.png moves from the
                // middle to the end.
                Assert.Equal(new[] { "a.png", "c.png", "z.png" }, f.FileList.Files.Select(Path.GetFileName));
                Assert.Contains("z.png", Get<ToolStripStatusLabel>(f, "FileNameLabel").Text);

                Open(f, zip);
                f.FileList.JumpFile(1);
                Call(f, "LoadSetImage", 1, true, false);
                Answer<RenameDialog>(d => { Get<List<TextBox>>(d, "texts")[0].Text = "x2"; d.AcceptButton.PerformClick(); });
                f.DoCommand("rename");
                Assert.Equal(new[] { "p1.png", "p3.png", "x2.png" }, Entries(zip));
                Assert.Equal("x2.png", Shown(f));
                Exit(f);
            });
        }

        // Rename rule: with only the second slot filled (LoadNumber [-1, k]) the rename succeeds without a failure message.
        [Fact]
        public void RenameOfSecondSlotReportsNoFailure()
        {
            var dir = Folder(TempDir(), "a.png", "b.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, Path.Combine(dir, "b.png"));
                // The two slots are overwritten directly to build a view where the first slot is
                // empty (-1) and only the second holds list index 1 (b.png); the rename must act
                // on that slot.
                f.LoadDatas.LoadNumber[0] = -1;
                f.LoadDatas.LoadNumber[1] = 1;
                var boxes = AnswerBox();
                Answer<RenameDialog>(d => { Get<List<TextBox>>(d, "texts")[0].Text = "c"; d.AcceptButton.PerformClick(); });
                f.RenameFileMenuItem.PerformClick();
                Pump();
                Assert.Empty(boxes);
                Assert.True(File.Exists(Path.Combine(dir, "c.png")));
                Assert.Equal("c.png", Shown(f));
                Exit(f);
            });
        }

        // Copy to copies both shown files (two pages, both ticked) and extracts a zip entry.
        [Fact]
        public void CopyToFolderAndFromZip()
        {
            var dir = Folder(TempDir(), "a.png", "b.png", "c.png");
            var zip = Zip(TempDir(), "book.zip", "p1.png", "p2.png");
            var dest = Path.Combine(TempDir(), "dest");
            Ui(() =>
            {
                var f = Start();
                TwoPages(f);
                Open(f, Path.Combine(dir, "a.png"));
                // Both rows are ticked, so a.png and b.png are both copied while the source folder
                // keeps its three files.
                AnswerTarget(0, 1);
                AnswerFolder(f, dest);
                f.CopyMenuItem.PerformClick();
                Assert.True(File.Exists(Path.Combine(dest, "a.png")) && File.Exists(Path.Combine(dest, "b.png")));
                Assert.Equal(3, Directory.GetFiles(dir).Length);

                Open(f, zip);
                // Two-page mode is still on, so the window shows p1.png and p2.png; ticking row 1
                // copies only p2.png, and the archive keeps both entries.
                AnswerTarget(1);
                AnswerFolder(f, dest);
                f.DoCommand("copyto");
                Assert.True(File.Exists(Path.Combine(dest, "p2.png")));
                Assert.False(File.Exists(Path.Combine(dest, "p1.png")));
                Assert.Equal(2, Entries(zip).Length);

                // a solid 7z is read through the reader path
                var solid = Path.Combine(dir, "s.7z");
                // The 7z command-line program must be on the PATH. Here -ms=on makes a solid
                // archive, which the list is expected to load as SOLID_ARCHIVE, and -bd turns off
                // its progress display.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("7z", "a -bd -ms=on s.7z b.png c.png") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
                Open(f, solid);
                Assert.Equal(ImgList.LoadObjects.SOLID_ARCHIVE, f.FileList.LoadObject);
                // s.7z holds b.png and c.png, so row 1 is c.png.
                AnswerTarget(1);
                AnswerFolder(f, dest);
                f.DoCommand("copyto");
                Assert.True(File.Exists(Path.Combine(dest, "c.png")));

                // a non-solid 7z through the archive's entries
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("7z", "a -bd -ms=off n.7z a.png b.png") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
                // dest/a.png from the first copy is removed, so the byte comparison below can pass
                // only if the copy out of n.7z wrote the file.
                File.Delete(Path.Combine(dest, "a.png"));
                Open(f, Path.Combine(dir, "n.7z"));
                Assert.Equal(ImgList.LoadObjects.NORMAL_ARCHIVE, f.FileList.LoadObject);
                AnswerTarget(0);
                AnswerFolder(f, dest);
                f.DoCommand("copyto");
                Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "a.png")), File.ReadAllBytes(Path.Combine(dest, "a.png")));
                Exit(f);
            });
        }

        // Move to moves the file and shows the next one; from a zip the entry is extracted and removed.
        [Fact]
        public void MoveToFolderAndFromZip()
        {
            var dir = Folder(TempDir(), "a.png", "b.png", "c.png");
            var zip = Zip(TempDir(), "book.zip", "p1.png", "p2.png", "p3.png");
            var dest = Path.Combine(TempDir(), "dest");
            Ui(() =>
            {
                var f = Start();
                // No target window is answered here; the single shown page is expected to move
                // without one.
                Open(f, Path.Combine(dir, "b.png"));
                AnswerFolder(f, dest);
                f.MoveMenuItem.PerformClick();
                Assert.True(File.Exists(Path.Combine(dest, "b.png")));
                Assert.False(File.Exists(Path.Combine(dir, "b.png")));
                Assert.Equal("c.png", Shown(f));

                Open(f, zip);
                f.FileList.JumpFile(1);
                Call(f, "LoadSetImage", 1, true, false);
                AnswerFolder(f, dest);
                f.DoCommand("moveto");
                Assert.True(File.Exists(Path.Combine(dest, "p2.png")));
                // p2.png must land in dest and leave the archive, and the entry after it, p3.png,
                // is then shown.
                Assert.Equal(new[] { "p1.png", "p3.png" }, Entries(zip));
                Assert.Equal("p3.png", Shown(f));
                Exit(f);
            });
        }

        // Resize by ratio replaces the page on screen; by pixels with the aspect kept the height follows the width.
        [Fact]
        public void ResizeReplacesShownImage()
        {
            var dir = Folder(TempDir(), "a.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, Path.Combine(dir, "a.png"));
                // 50 percent of the 40×30 image gives 20×15.
                Answer<ResizeWindow>(w => { Get<NumericUpDown>(w, "numericRatio").Value = 50; w.AcceptButton.PerformClick(); });
                f.DoCommand("resizeimg");
                Assert.Equal(new Size(20, 15), f.LoadDatas.NativeImage[0].Size);

                Answer<ResizeWindow>(w =>
                {
                    // With the aspect kept, a width of 80 gives a height of 60, the image's 4:3
                    // ratio (80 × 15 / 20). Cancel must then leave the page at 20×15.
                    Get<RadioButton>(w, "radioResolution").Checked = true;
                    Get<NumericUpDown>(w, "numericWidth").Value = 80;
                    Assert.Equal(new Size(80, 60), w.NewSize);
                    w.CancelButton.PerformClick();
                });
                f.DoCommand("resizeimg");
                Assert.Equal(new Size(20, 15), f.LoadDatas.NativeImage[0].Size);
                Exit(f);
            });
        }

        // With "watch for changes" on, files added or deleted outside, and a zip changed outside, show up; the view keeps its page.
        [Fact]
        public void WatchShowsOutsideChanges()
        {
            var dir = Folder(TempDir(), "a.png", "b.png", "c.png");
            var zip = Zip(TempDir(), "book.zip", "p1.png", "p2.png");
            Ui(() =>
            {
                var f = Start();
                Call(f, "FileChangesMenuItem_Click", null, null);
                Assert.True(f.Setting.MONITOR_FILE_CHANGES);
                Open(f, Path.Combine(dir, "b.png"));

                // A file created outside the program must reach the list with no command given, so
                // the test waits for the count to become four.
                MakeImage(dir, "d.png", 40, 30, Color.Blue);
                Wait(() => f.FileList.Count == 4);
                Assert.Equal(4, f.FileList.Count);

                // Deleting the shown b.png outside the program should move the view to c.png and
                // shrink the list to three.
                File.Delete(Path.Combine(dir, "b.png"));
                Wait(() => Shown(f) == "c.png" && f.FileList.Count == 3);
                Assert.Equal("c.png", Shown(f));
                Assert.Equal(3, f.FileList.Count);

                Open(f, zip);
                f.FileList.JumpFile(1);
                Call(f, "LoadSetImage", 1, true, false);
                // p0.png sorts before the other names, so p2.png moves from index 1 to index 2;
                // the view must follow the file rather than the index.
                using (var z = ZipFile.Read(zip))
                {
                    z.AddEntry("p0.png", File.ReadAllBytes(Path.Combine(dir, "a.png")));
                    z.Save();
                }
                Wait(() => f.FileList.Count == 3);
                Assert.Equal(3, f.FileList.Count);
                Assert.Equal("p2.png", Shown(f));
                Exit(f);
            });
        }

        // Rule: a renamed archive (watcher's rename event) is reopened under its new name at the same page.
        [Fact]
        public void RenamedArchiveReopensAtSamePage()
        {
            var zips = TempDir();
            var zip = Zip(zips, "old.zip", "p1.png", "p2.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, zip);
                f.FileList.JumpFile(1);
                Call(f, "LoadSetImage", 1, true, false);
                // The archive is moved first, and FileRenamed is then called directly with the
                // arguments a FileSystemWatcher would pass (directory, new name, old name), so the
                // test does not wait on the watcher.
                File.Move(zip, Path.Combine(zips, "new.zip"));
                Call(f, "FileRenamed", null, new RenamedEventArgs(WatcherChangeTypes.Renamed, zips, "new.zip", "old.zip"));
                Assert.Equal(Path.Combine(zips, "new.zip"), f.FileList.ArcFilePath);
                Assert.Equal("p2.png", Shown(f));
                Exit(f);
            });
        }

        // Rule: removing a list entry before the selection keeps the selection; in an archive no other entry goes.
        [Fact]
        public void DeleteListKeepsSelection()
        {
            var dir = Folder(TempDir(), "a.png", "b.png", "c.png");
            var zip = Zip(TempDir(), "book.zip", "p1.png", "p2.png", "p3.png");
            Ui(() =>
            {
                var f = Start();
                Open(f, Path.Combine(dir, "b.png"));
                // a.png comes before the selection, so removing it shifts b.png to index 0 while
                // b.png stays selected.
                f.FileList.DeleteList(Path.Combine(dir, "a.png"));
                Assert.Equal("b.png", Shown(f));

                Open(f, zip);
                f.FileList.JumpFile(2);
                // JumpFile(2) selects p3.png; removing p1.png by its entry name leaves p2.png and
                // p3.png, with p3.png still selected at its new index 1.
                f.FileList.DeleteList("p1.png");
                Assert.Equal(new[] { "p2.png", "p3.png" }, f.FileList.Files);
                Assert.Equal("p3.png", Shown(f));
                Exit(f);
            });
        }
    }
}
