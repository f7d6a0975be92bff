/*
 * Contains the main window's start-up and shut-down, menu shortcut syncing, history menus, command
 * dispatch and several file actions. MainForm_Load reads the settings, menu keys, basic keys,
 * gestures, history and OSD files. It applies them to the form, fits the window into the working
 * area and opens any path given on the command line. MainForm_FormClosing gathers the same objects
 * back from the controls and saves each one. Key presses and mouse gestures both end in DoCommand,
 * which maps a command name to its menu handler and shows a tip. AddHistory records the current
 * item and rebuilds both history menus.
 */
using FormsApplication.ChildForms;
using FormsApplication.DataClasses;
using FormsApplication.ProcessingClasses;
using FormsApplication.Properties;
using FormsApplication.Settings;
#region

using Ionic.Zip;
using Microsoft.Win32;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Common;
using SharpCompress.Readers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using Thread = System.Threading.Thread;
#endregion

namespace FormsApplication
{
    public partial class MainForm
    {
        private void MainForm_Load(object sender, EventArgs e)
        {
            EnableResizeEvent();

            menuStrip.CanOverflow = true;
            // Each top-level item may move into the overflow drop-down when the window is narrow.
            // The foreach casts every top-level item to ToolStripMenuItem.
            foreach (ToolStripMenuItem tsmi in menuStrip.Items)
            {
                tsmi.Overflow = ToolStripItemOverflow.AsNeeded;
            }
            // Setting must be loaded here, before anything below reads it.
            Setting = SettingsMain.LoadFile();
            Setting.LoadSettings(this);
            // The outer size minus the client size is the space taken by the border and title bar.
            // For example, an 816x639 window with an 800x600 client area gives 16x39.
            ExtraAreaSize = Size - ClientSize;
            PreviousLocation = Location;

            picBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            // -1 in both slots means no image is loaded on either side.
            ImgDatas.LoadNumber[0] = ImgDatas.LoadNumber[1] = -1;
            RotateInfo = RotateFlipType.RotateNoneFlipNone;

            // load keyboard shortcut for operation menu
            MenuKeyBind = SettingMenuKeyBind.LoadFile();

            // Relies on MenuKeyBind having just been loaded; it walks every menu level through
            // SetSubMenuShortcut.
            SetMenuShortcut(menuStrip);

            // Fills KeyPair, the table that ProcessKeyCommand looks keys up in.
            SettingBasicKey.LoadFile().ApplyTo(KeyPair);
            MouseGes = SettingMouseGesture.LoadFile();
            history = History.LoadFile();
            // Overwrites whatever count was loaded with the constant.
            history.History_number = History.HISTORY_NUMBER;
            LoadHistory();

            int w = Setting.LAST_WINDOW_SIZE.Width;
            int h = Setting.LAST_WINDOW_SIZE.Height;
            Size = new Size(w, h);

            if (Setting.WINDOW_FIXED)
            {
                // In fixed-window mode the restored size becomes the fixed size.
                Setting.WINDOW_FIXED_SIZE = Size;
            }

            // Check whether exceeding desktop size
            Rectangle workingArea = Screen.GetWorkingArea(this);
            // When the window would run past the working area, it is centred on that axis. For
            // example, with a 1920-wide area, Left 1500 and width 800, 2300 > 1920, so Left
            // becomes (1920-800)/2 = 560.
            if (Left + Width > workingArea.Width)
            {
                Left = (workingArea.Width - w) / 2;
            }
            if (Top + Height > workingArea.Height)
            {
                Top = (workingArea.Height - h) / 2;
            }
            // Finally keeps the top-left corner from lying left of or above the working area.
            Left = Math.Max(Left, workingArea.Left);
            Top = Math.Max(Top, workingArea.Top);

            // Taken again because the lines above may have moved the window.
            PreviousLocation = Location;

            InitThumbList();
            listViewThum.Visible = false;
            splitterListView.Visible = false;
            // The thumbnail list's width is remembered while the list is hidden.
            listViewWidth = listViewThum.Width;

            // A change of display settings reruns the size handler so the layout follows the new
            // screen.
            SystemEvents.DisplaySettingsChanged += (_, ea) => MainForm_SizeChanged(_, ea);

            var cmds = Environment.GetCommandLineArgs();
            // cmds[0] is the program itself, so only the first real argument is used and any
            // others are ignored.
            if (cmds.Count() >= 2)
            {
                if (File.Exists(cmds[1]) || Directory.Exists(cmds[1]))
                {
                    string path = cmds[1];
                    // リンクファイルならパスを手に入れる
                    if (Path.GetExtension(path).ToUpper() == FileExt.LINK_EXT)
                    {
                        path = FileUtil.GetLinkPath(path);
                    }

                    GetFilesListAndLoadImage(path, null);
                }
            }

            // OSDパネルの設定読み込み
            var osdsetting = SettingOSDbutton.LoadFile();
            // Each button gets the panel's size and the base size that the saved positions refer
            // to. FormClosing passes the same pair to LoadFrom.
            foreach (PictureBox pb in OsdButtons.Pictures)
            {
                osdsetting.ApplyTo(pb, panel.Size, ConstC.OsdWindowBaseSize);
            }
            ShowHide_ALLOSDButton(Setting.SHOW_OSDBUTTON);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Runs the size handler once, now that the window is shown at its final size.
            MainForm_SizeChanged(null, null);

            if (Setting.CHECK_UPDATE)
            {
                CheckUpdate();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            listViewThum.Visible = false;
            listViewThum.VirtualListSize = 0;   // Mono would ask for its focused item after thum is disposed

            // Only asks the worker to stop, and stops the cache, before settings are gathered.
            bgWorker.CancelAsync();
            fileList.CacheStop = true;

            Setting.SaveSettings(this);
            // When maximized or minimized, RestoreBounds holds the normal size, so the next start
            // restores that size rather than the full-screen one.
            Setting.LAST_WINDOW_SIZE = WindowState == FormWindowState.Normal
                ? Size
                : RestoreBounds.Size;
            Setting.SaveFile();

            // Copies the menus' current shortcuts, including edits made in KeyBindsALL, into
            // MenuKeyBind before it is saved.
            GetMenuShortcut(menuStrip);
            MenuKeyBind.SaveFile();

            var setting = new SettingBasicKey();
            setting.LoadFrom(KeyPair);
            setting.SaveFile();

            MouseGes.SaveFile();

            panel.AutoScroll = false;
            var osdsetting = new SettingOSDbutton();
            foreach (PictureBox pb in OsdButtons.Pictures)
            {
                pb.Visible = true; // Mono moves a hidden anchored button to its place only when it is shown
                osdsetting.LoadFrom(pb, panel.Size, ConstC.OsdWindowBaseSize);
            }
            osdsetting.SaveFile();

            // Records the current file or archive, which also rebuilds the menus, before history
            // is written.
            AddHistory();
            history.SaveFile();
        }

        private void SetMenuShortcut(MenuStrip menu_)
        {
            // The recursion visits every ToolStripMenuItem at any depth, parents included, and
            // applies the stored binding to each.
            foreach (ToolStripMenuItem tsm in menu_.Items)
            {
                SetSubMenuShortcut(tsm);
            }
        }

        private void SetSubMenuShortcut(ToolStripMenuItem tsm_)
        {
            MenuKeyBind.ApplyTo(tsm_);
            foreach (var toolitem in tsm_.DropDownItems.OfType<ToolStripMenuItem>())
            {
                SetSubMenuShortcut(toolitem);
            }
        }

        private void GetMenuShortcut(MenuStrip menu_)
        {
            foreach (ToolStripMenuItem tsm in menu_.Items)
            {
                GetSubMenuShortcut(tsm);
            }
        }

        private void GetSubMenuShortcut(ToolStripMenuItem tsm_)
        {
            // The mirror of SetSubMenuShortcut: it reads each item's shortcut back into
            // MenuKeyBind.
            MenuKeyBind.LoadFrom(tsm_);
            foreach (var toolitem in tsm_.DropDownItems.OfType<ToolStripMenuItem>())
            {
                GetSubMenuShortcut(toolitem);
            }
        }

        /// <summary>
        /// アップデートチェック
        /// その日にち、すでにアップデートチェックしたなら何もしない
        /// </summary>
        private void CheckUpdate()
        {
            // VERCHECK_LASTDATE counts whole days from this epoch.
            var updateEpoch = DateTime.Parse("2000/1/1");
            // Runs only when the stored day is before today. With a stored 100 and today at day
            // 100 nothing happens; at day 101 the check runs, so it happens at most once a day.
            if (updateEpoch.AddDays(Setting.VERCHECK_LASTDATE).CompareTo(DateTime.Now.Date) < 0)
            {
                // チェック日付が過ぎているなら
                // スレッドを作成して、処理を行う
                var th = new Thread(() =>
                {
                    // 現在の日付をもとに、チェック日付を更新する
                    var day = (DateTime.Now.Date - updateEpoch.Date).Days;
                    Setting.VERCHECK_LASTDATE = day;
                    // The message box is shown from this worker thread. Only a Yes answer opens
                    // UPDATE_URL.
                    if (WebCheck.NewerVersion(new Version(Application.ProductVersion), Setting.UPDATE_URL))
                    {
                        if (MessageBox.Show(Resources.STR_UPDATE_FOUND,
                                Resources.STR_COMFIRM, MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
                        {
                            Process.Start(Setting.UPDATE_URL);
                        }
                    }
                });
                th.Start();
            }
        }

        public void LoadHistory()
        {
            // 一度すべてのメニューを削除する
            HistoryMenuItem.DropDownItems.Clear();
            // Both menus are emptied and then refilled with one item per history target, in the
            // history's order.
            ContextHistory.DropDownItems.Clear();
            foreach (var targ in history.Target)
            {
                AddHistoryMenuItem(ref HistoryMenuItem, targ.ShortPath);
                AddHistoryContextItem(ref ContextHistory, targ.ShortPath);
            }
        }

        public void AddHistory()
        {
            // With no files loaded nothing is recorded and the menus stay as they are.
            if (fileList.Count == 0)
            {
                return;
            }

            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    // Images and folders record the selected file's path, or the current folder
                    // when nothing is selected.
                    history.Add(fileList.LoadObject,
                        string.IsNullOrEmpty(fileList.SelectedName) ? fileList.CurrentDir : fileList.SelectedName, null);
                    break;
                case ImgList.LoadObjects.NORMAL_ARCHIVE:
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                case ImgList.LoadObjects.SOLID_ARCHIVE:
                    // 全削除で閉じた書庫（パスなし）は記録しない
                    if (string.IsNullOrEmpty(fileList.ArcFilePath)) return;
                    // Archives record their own path together with the selected entry name.
                    history.Add(fileList.LoadObject, fileList.ArcFilePath, fileList.SelectedName);
                    break;
                case ImgList.LoadObjects.CLIPBOARD:
                case ImgList.LoadObjects.NONE:
                    return;
            }
            // Reached only after an entry was recorded; clipboard and NONE return earlier.
            LoadHistory();
        }

        public void ClearHistory()
        {

        }

        public void AddHistoryMenuItem(ref ToolStripMenuItem menu, string str)
        {
            // Copies the parent's colours and font so the new item matches the menu's look.
            var item = new ToolStripMenuItem
            {
                BackColor = menu.BackColor,
                ForeColor = menu.ForeColor,
                Font = menu.Font,
                Text = str
            };
            item.Click += HistoryMenu_Click;
            menu.DropDownItems.Add(item);
        }
        public void AddHistoryContextItem(ref ToolStripMenuItem menu, string str)
        {
            var item = new ToolStripMenuItem
            {
                BackColor = menu.BackColor,
                ForeColor = menu.ForeColor,
                Font = menu.Font,
                Text = str
            };
            item.Click += ContextHistory_Click;
            menu.DropDownItems.Add(item);
        }

        public void ProcessKeyCommand(Keys pushedKey_)
        {
            try
            {
                // Keys without a binding are ignored. The empty catch also swallows any exception
                // thrown by the command.
                if (!KeyPair.ContainsKey(pushedKey_))
                {
                    return;
                }

                DoCommand(KeyPair[pushedKey_].ComName);
            }
            catch
            {
            }
        }

        public void ProcessMouseCommand(List<Direction> mouseDir_)
        {
            // The gesture becomes a digit string that is matched by value. The first command with
            // that string wins.
            string tenkeylist = MouseGesture.ToTenKeys(mouseDir_);
            var pair = MouseGes.GestureData.Where(dat => dat.Value == tenkeylist).FirstOrDefault();

            // When nothing matches, FirstOrDefault returns a default KeyValuePair whose Key is
            // null.
            if (pair.Key == null || pair.Value == null)
            {
                return;
            }
            DoCommand(pair.Key);
        }

        public void DoCommand(string comString)
        {
            // Looks up the command's display name in KeyConst.FuncP and shows it with the suffix.
            // A command missing from FuncP shows no tip.
            void tip(string com, string add)
            {
                var func = KeyConst.FuncP.Where(d => d.KeyName == com).FirstOrDefault();
                if (func != null)
                {
                    Tips.Show(func.ComName + add, this,
                        20, Height - 50, 1000);
                }
            }

            // An unrecognised string matches no case and does nothing.
            switch (comString)
            {
                case "none": //空文字列で比較するよりOKっぽも
                    break;
                case "file-":
                    tip(comString, string.Empty);
                    PrevFileMenuItem_Click(null, null);
                    break;
                case "file+":
                    tip(comString, string.Empty);
                    NextFileMenuItem_Click(null, null);
                    break;
                case "dir-":
                    tip(comString, string.Empty);
                    fileList.PrevDirecotry();
                    break;
                case "dir+":
                    tip(comString, string.Empty);
                    fileList.NextDirectory();
                    break;
                case "sshow":
                    // Toggles first, so the tip reports the state after the toggle. The other
                    // ON/OFF cases follow the same order.
                    SlideShowToolStripMenuItem_Click(null, null);
                    tip(comString, slideShowMode ? ": ON" : ": OFF");
                    break;
                case "l_rotate":
                    TurnLeftMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "r_rotate":
                    TurnRightMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "zoom+":
                    ZoomInMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "zoom-":
                    ZoomOutMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "fopen":
                    OpenFileMenuItem_Click(null, null);
                    break;
                case "dopen":
                    OpenDirMenuItem_Click(null, null);
                    break;
                case "resumehistory":
                    ResumeMenuItem_Click(null, null);
                    tip(comString, Setting.RESUME_LOAD_HISTORY ? ": ON" : ": OFF");
                    break;
                case "printimage":
                    tip(comString, string.Empty);
                    PrintImageMenuItem_Click(null, null);
                    break;
                case "new_wnd":
                    OpenNewWndMenuItem_Click(null, null);
                    break;
                case "copen":
                    tip(comString, string.Empty);
                    OpenClipMenuItem_Click(null, null);
                    break;
                case "csave":
                    tip(comString, string.Empty);
                    SaveClipMenuItem_Click(null, null);
                    break;
                case "imgsave":
                    SaveImageMenuItem_Click(null, null);
                    break;
                case "setwall":
                    SetWallMenuItem_Click(null, null);
                    break;
                case "createarchive":
                    CreateArchiveMenuItem_Click(null, null);
                    break;
                case "exit":
                    ExitAppMenuItem_Click(null, null);
                    break;
                case "delfile":
                    DeleteMenuItem_Click(null, null);
                    break;
                case "delall":
                    DeleteAllMenuItem_Click(null, null);
                    break;
                case "rename":
                    RenameFileMenuItem_Click(null, null);
                    break;
                case "copyto":
                    CopyToMenuItem_Click(null, null);
                    break;
                case "moveto":
                    MoveToMenuItem_Click(null, null);
                    break;
                case "resizeimg":
                    ResizeMenuItem_Click(null, null);
                    break;
                case "single":
                    SingleMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "lr_even":
                    LtoRMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "rl_even":
                    RtoLMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "lr_odd":
                    LtoR_OddMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "rl_odd":
                    RtoL_OddMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "auto_lr":
                    AutoLMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "auto_rl":
                    AutoRMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "auto_lr_odd":
                    AutoL_OddMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "auto_rl_odd":
                    AutoR_OddMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "namesort":
                    SortByNameMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "sizesort":
                    SortBySizeMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "datesort":
                    SortByDateMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "kindsort":
                    SortByExtMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "full":
                    FullScreenMenuItem_Click(null, null);
                    break;
                case "bgcolor":
                    BGColorMenuItem_Click(null, null);
                    break;
                case "picinfo":
                    ImageInfoMenuItem_Click(null, null);
                    break;
                case "thumb":
                    ThumbnailMenuItem_Click(null, null);
                    break;
                case "thumbSize":
                    ThumbSizeMenuItem_Click(null, null);
                    break;
                case "moveosd":
                    OSDMoveMenuItem_Click(null, null);
                    break;
                case "showosd":
                    OSDDispMenuItem_Click(null, null);
                    break;
                case "showmenubar":
                    ShowMenuBarMenuItem_Click(null, null);
                    break;
                case "showstatusbar":
                    ShowStatusBarMenuItem_Click(null, null);
                    break;
                case "enableanime":
                    UseAnimeGifMenuItem_Click(null, null);
                    tip(comString, Setting.ENABLE_GIF_ANIME ? ": ON" : ": OFF");
                    break;
                case "int_nearest":
                    NearestMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "int_bilinear":
                    BilinearMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "int_bicubic":
                    BiCubicMenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "spline36":
                    Spline36MenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "int_lanczos3":
                    Lanczos3MenuItem_Click(null, null);
                    tip(comString, string.Empty);
                    break;
                case "limitzoom":
                    LimitZoomMenuItem_Click(null, null);
                    tip(comString, Setting.LIMIT_ZOOM ? ": ON" : ": OFF");
                    break;
                case "limitloop":
                    LimitLoopMenuItem_Click(null, null);
                    tip(comString, Setting.FORBIT_LOOP ? ": ON" : ": OFF");
                    break;
                case "basickey":
                    BasicKeyMenuItem_Click(null, null);
                    break;
                case "menukey":
                    MenuKeyMenuItem_Click(null, null);
                    break;
                case "mouseges":
                    MouseGestureMenuItem_Click(null, null);
                    break;
                case "mousefunc":
                    MouseFunctionMenuItem_Click(null, null);
                    break;
                case "relate":
                    RelationMenuItem_Click(null, null);
                    break;
                case "fittowindow":
                    FitToWindowMenuItem_Click(null, null);
                    tip(comString, Setting.WINDOW_FIXED ? ": ON" : ": OFF");
                    break;
                case "monitorfilechange":
                    FileChangesMenuItem_Click(null, null);
                    tip(comString, Setting.MONITOR_FILE_CHANGES ? ": ON" : ": OFF");
                    break;
                case "version":
                    VersionMenuItem_Click(null, null);
                    break;
            }

        }

        /// <summary>
        /// Any argument below 0 leaves that property as it is. Minimum and Maximum are set before
        /// Value, because TrackBar rejects a Value outside its current range. For example,
        /// SetTrackBar(5, 10) raises the maximum to 10 and then sets 5.
        /// </summary>
        public void SetTrackBar(int index_, int max_ = -1, int min_ = -1)
        {
            if (min_ >= 0)
            {
                trackBarPage.Minimum = min_;
            }

            if (max_ >= 0)
            {
                trackBarPage.Maximum = max_;
            }

            if (index_ >= 0)
            {
                trackBarPage.Value = index_;
            }
        }

        public void SetTitleBarText(string text)
        {
            // The result is the default title, three spaces, then the given text.
            Text = defaultTitlebarText + "   " + text;
        }

        public void OpenFile()
        {
            var ofd = new OpenFileDialog
            {
                Filter = FileExt.OPEN_FILTER + FileExt.SUSIE_FILTER,
                Multiselect = false
            };

            // The dialog's result is not checked. After a cancel FileNames is empty, which the
            // next test catches.
            ofd.ShowDialog();
            if (ofd.FileNames.Count() <= 0)
            {
                return;
            }

            GetFilesListAndLoadImage(ofd.FileNames[0], null);
        }

        public void OpenDirectory()
        {
            // Only one folder window exists at a time. A new one is made only when none was made
            // yet or the last one was closed and disposed.
            if (FolderSelectWnd == null || FolderSelectWnd.IsDisposed == true)
            {
                FolderSelectWnd = new FolderSelectWnd()
                {
                    TopMost = true
                };
                AddOwnedForm(FolderSelectWnd);
                FolderSelectWnd.Show();
            }
        }

        public void OpenClipBoard()
        {
            // Accepts either PNG data or a bitmap on the clipboard.
            if (Clipboard.GetDataObject().GetDataPresent("PNG")
                || Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
            {
                // If no image can be read, the current list is left untouched.
                if ((ClipImage = GetClipBoardImage()) == null)
                {
                    return;
                }

                // The old list is cleared and the mode switched before the image and thumbnails
                // are loaded from the clipboard state.
                fileList.ClearImageList();
                fileList.SetLoadObject(ImgList.LoadObjects.CLIPBOARD);
                SetTitleBarText(Resources.MSG_CLIPBOARD_MODE);
                LoadSetImage(-1, true, Setting.WINDOW_FIXED);
                LoadThumbs(fileList.Files);
            }
            else
            {
                MessageBox.Show(Resources.MSG_CLIPBOARD_DATA_INVALID);
            }
        }

        public void RenameFile()
        {
            // ファイルを一つも開いていない時、再読み込み処理の時は弾く
            if (!CheckEditAvailability(EDITTYPE.RENAME))
            {
                return;
            }

            List<FilePath> PathList = new List<FilePath>();
            foreach (var file in GetCurrentLoadedFiles(fileList, ImgDatas.LoadNumber))
            {
                PathList.Add(new FilePath(file));
            }

            // The dialog shows names without extensions. Its RenameFile and FileName lists line up
            // by index with PathList.
            var dialog = new RenameDialog(PathList.Select(d => d.FileNameWoExt).ToList())
            {
                Owner = this,
                TopMost = true
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    for (int i = 0; i < dialog.RenameFile.Count(); i++)
                    {
                        if (dialog.RenameFile[i])
                        {
                            // The new path keeps the original folder and extension; only the typed
                            // name changes.
                            RenameFileProcess(PathList[i].FullPath,
                                                      Path.Combine(PathList[i].Directory, dialog.FileName[i]) +
                                                      PathList[i].Extention, i);
                        }
                    }
                    // The list is reloaded here only when MONITOR_FILE_CHANGES is off.
                    if (!Setting.MONITOR_FILE_CHANGES)
                    {
                        ReloadList(fileList.Files[fileList.SelectedIndex]);
                    }
                    break;
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                    // 最終的に変更するファイルリストを作る
                    for (int i = 0; i < dialog.RenameFile.Count(); i++)
                    {
                        if (dialog.RenameFile[i])
                        {
                            // The entry is found by its current full name inside the zip.
                            var entry = fileList.Zip[PathList[i].FullPath];
                            string renamedName = Path.Combine(PathList[i].Directory, dialog.FileName[i])
                                                           + PathList[i].Extention;
                            // If another entry already has the target name, a message is shown and
                            // only this entry is skipped; the loop goes on.
                            if (fileList.ZipList.Where(d => d.FileName == renamedName).Count() > 0)
                            {
                                MessageBox.Show(Resources.MSG_ERROR_FILE_ALREADY_EXISTS);
                            }
                            else
                            {
                                entry.FileName = renamedName;
                            }
                        }
                    }
                    // The zip is saved once after all renames. The list is then reloaded on the
                    // selected entry's name, which may now be the new name.
                    fileList.Zip.Save();
                    ReloadList(fileList.ZipList[fileList.SelectedIndex].FileName);
                    break;
                // Other load kinds are not renamed.
                default:
                    break;
            }
        }
    }
}
