/*
 * Sets the localized menu text and runs the virtual-mode thumbnail list, along with the form's
 * drag-drop, wheel, timer and history handlers. Thumbnails are cached in `thum` by list index and
 * filled by two background workers. `bgWorker` prefetches a window of indices around the requested
 * one, and `currentBgWorker` loads the single item that `RetrieveVirtualItem` asks for. `files`
 * holds one `FileAtt` per entry in the same order as `fileList.Files`; rename and double-click
 * rely on that order. `ThumbClear` has to precede any rebuild, since it stops both workers before
 * emptying the cache and `files`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ionic.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;
using static FormsApplication.SettingsMain;

using System.Net;
using Microsoft.Win32;

namespace FormsApplication
{
    public partial class MainForm
    {
        /// <summary>
        /// Each menu item and its context-menu twin get the same resource string in one chained
        /// assignment, so both menus show identical text. Items without a twin here are set alone.
        /// </summary>
        void InitializeUIString()
        {
            //タイトルに表示する文字列
            Text = defaultTitlebarText;
            //メインメニュー
            ContextFileMenu.Text = this.FileMenu.Text = Properties.Resources.MENU_FILE;
            //ファイルを開く
            ContextOpenFile.Text = OpenFileMenuItem.Text = Properties.Resources.MENU_OPENFILE;
            //呼んだファイルがあるディレクトリを開く
            ContextOpenDir.Text = OpenDirectoryMenuItem.Text = Properties.Resources.MENU_OPENDIR;
            //新しいウィンドウを開く
            ContextNewWnd.Text = OpenNewWindowMenuItem.Text = Properties.Resources.MENU_OPENNEW;
            //最近開いたファイル
            ContextHistory.Text = HistoryMenuItem.Text = Properties.Resources.MENU_HISTORY;
            //履歴から再読み込み
            ContextResume.Text = 
            ResumeLoadMenuItem.Text = Properties.Resources.MENU_RESUME_LOAD;
            //印刷
            PrintMenuItem.Text = Properties.Resources.MENU_PRINT;
            //クリップボードから開く
            ContextOpenClip.Text = OpenClipboardMenuItem.Text = Properties.Resources.MENU_OPENCLIP;
            //クリップボードに保存
            ContextSaveClip.Text = SaveClipboardMenuItem.Text = Properties.Resources.MENU_SAVECLIP;
            //表示しているイメージを保存
            ContextSaveImage.Text = SaveImageMenuItem.Text = Properties.Resources.MENU_SAVEIMAGE;
            //壁紙に設定
            ContextSetWall.Text = SetWallpaperMenuItem.Text = Properties.Resources.MENU_SETWALL;
            //書庫に保存
            ContextCreateArchive.Text = CreateArchiveMenuItem.Text = Properties.Resources.MENU_CREATE_ZIP;
            //終了
            ContextAppExit.Text = ExitAppMenuItem.Text = Properties.Resources.MENU_EXITAPP;

            //編集
            ContextEditMenu.Text = this.EditMenu.Text = Properties.Resources.MENU_EDIT;
            //ファイルを削除
            ContextDeleteFile.Text = DeleteMenuItem.Text = Properties.Resources.STR_MENU_DELETE;
            //すべてのファイルを削除
            ContextDeleteAll.Text = DeleteAllMenuItem.Text = Properties.Resources.STR_MENU_DELETE_ALL;
            // The edit items without a comment follow the same twin-assignment pattern.
            ContextRenameFile.Text = RenameFileMenuItem.Text = Properties.Resources.MENU_RENAMEFILE;
            ContextCopyFile.Text = CopyMenuItem.Text = Properties.Resources.STR_MENU_COPY;
            ContextMoveFile.Text = MoveMenuItem.Text = Properties.Resources.STR_MENU_MOVE;
            ContextResize.Text = resizeMenuItem.Text = Properties.Resources.MENU_RESIZE;

            //表示
            DispMenu.Text = Properties.Resources.MENU_DISP;
            //拡大率を50%以下100%以上にしない
            ContextLimitZoom.Text = LimitZoomMenuItem.Text = Properties.Resources.MENU_LIMITZOOM;
            //最後の画像の次は先頭の画像にする
            ContextLimitLoop.Text = LimitLoopMenuItem.Text = Properties.Resources.MENU_LIMITLOOP;
            //決められた方法で画像を表示
            ContextDispModeMenu.Text = DispModeMenu.Text = Properties.Resources.MENU_DISPMODE;
            //見開かない
            ContextSingle.Text = SingleMenuItem.Text = Properties.Resources.MENU_DISPMODE_SINGLE;
            //見開きライン左
            ContextLR.Text = LRMenuItem.Text = Properties.Resources.MENU_DISPMODE_LR;
            //見開きライン右
            ContextRL.Text = RLMenuItem.Text = Properties.Resources.MENU_DISPMODE_RL;
            //見開きライン左奇数
            ContextLR_Odd.Text = LR_OddMenuItem.Text = Properties.Resources.MENU_DISPMODE_LR_ODD;
            //見開きライン右奇数
            ContextRL_Odd.Text = RL_OddMenuItem.Text = Properties.Resources.MENU_DISPMODE_RL_ODD;
            //自動指定（※）
            ContextAutoLR.Text = AutoLRMenuItem.Text = Properties.Resources.MENU_DISPMODE_AUTO_LR;
            // The remaining automatic display modes and the sort items follow the same pattern.
            ContextAutoRL.Text = AutoRLMenuItem.Text = Properties.Resources.MENU_DISPMODE_AUTO_RL;
            ContextAutoLR_Odd.Text = AutoLR_OddMenuItem.Text = Properties.Resources.MENU_DISPMODE_AUTO_LR_ODD;
            ContextAutoRL_Odd.Text = AutoRL_OddMenuItem.Text = Properties.Resources.MENU_DISPMODE_AUTO_RL_ODD;
            ContextSortMenu.Text = SortMenu.Text = Properties.Resources.MENU_SORT;
            ContextSortByName.Text = SortByNameMenuItem.Text = Properties.Resources.MENU_SORT_NAME;
            ContextSortBySize.Text = SortBySizeMenuItem.Text = Properties.Resources.MENU_SORT_SIZE;
            ContextSortByDate.Text = SortByDateMenuItem.Text = Properties.Resources.MENU_SORT_DATE;
            ContextSortByKind.Text = SortByKindMenuItem.Text = Properties.Resources.MENU_SORT_KIND;
            //フルスクリーン
            ContextFullScreen.Text = FullScreenMenuItem.Text = Properties.Resources.MENU_FULLSCREEN;
            //背景の色
            ContextBGColor.Text = BgColorMenuItem.Text = Properties.Resources.MENU_BGCOLOR;
            //ファイル情報表示
            ContextImageInfo.Text = ImageInfoMenuItem.Text = Properties.Resources.MENU_IMAGEINFO;
            //サムネール表示
            ContextThumbnail.Text = ThumbnailMenuItem.Text = Properties.Resources.MENU_THUMB;
            // The thumbnail-size item follows the same pattern.
            ContextThumbSize.Text = thumbSizeMenuItem.Text = Properties.Resources.MENU_THUMB_SIZE;
            //ファイルフォルダボタン移動モード
            ContextOSDMove.Text = OsdButtonMoveMenuItem.Text = Properties.Resources.MENU_OSDBUTTON_MOVE;
            // The on-screen button visibility item follows the same pattern.
            ContextOSDDisp.Text = OsdButtonDispMenuItem.Text = Properties.Resources.MENU_OSDBUTTON_DISP;
            //メニューバーを表示
            ContextShowMenubar.Text = ShowMenuBarMenuItem.Text = Properties.Resources.MENU_SHOW_MENUBAR;
            // The status-bar and animation items follow the same pattern.
            ContextShowStatusbar.Text = ShowStatusBarMenuItem.Text = Properties.Resources.MENU_SHOW_STATUSBAR;
            ContextEnableGifAnime.Text = EnableGirAnimeMenuItem.Text = Properties.Resources.MENU_ENABLE_ANIME;

            //拡大縮小時キレイなアルゴリズム
            interporateModeMenu.Text = ContextInterporateModeMenuItem.Text = Properties.Resources.MENU_INTERPORATE;
            // The individual interpolation items follow the same twin-assignment pattern.
            nearestMenuItem.Text = ContextNearestMenuItem.Text = Properties.Resources.MENU_INTERPORATE_NEAREST;
            bilinearWithFilterMenuItem.Text = ContextBilinearWithFilterMenuItem.Text = Properties.Resources.MENU_INTERPORATE_BILINEAR;
            biCubicWithFilterMenuItem.Text = ContextBicubicWfilterMenuItem.Text = Properties.Resources.MENU_INTERPORATE_BICUBIC;
            spline36MenuItem.Text = ContextSpline36MenuItem.Text = Properties.Resources.MENU_INTERPORATE_SPLINE36;
            lanczos3MenuItem.Text = ContextLanczos3MenuItem.Text = Properties.Resources.MENU_INTERPORATE_LANCZOS3;

            //ショートカット
            ContextSetMenu.Text = SetMenu.Text = Properties.Resources.MENU_SETTING;
            //基本ショートカット設定
            ContextBasicKey.Text = BasicKeyMenuItem.Text = Properties.Resources.MENU_BASICKEY;
            //メニューショートカット
            ContextMenuKey.Text = MenuKeyMenuItem.Text = Properties.Resources.MENU_MENUKEY;
            //マウス機能の設定
            ContextMouseFunction.Text = mouseFunctionMenuItem.Text = Properties.Resources.MENU_MOUSE_FUNCTION;
            // The mouse-gesture item follows the same pattern.
            ContextMouseGesture.Text = MouseGestureMenuItem.Text = Properties.Resources.MENU_MOUSEGESTURE;
            //ファイル関連付け
            contextRelation.Text = RelationMenuItem.Text = Properties.Resources.MENU_RELATION;

            // The fixed-window and file-monitoring items follow the same pattern.
            ContextFitToWindow.Text = FixWindowMenuItem.Text = Properties.Resources.MENU_FIX_WINDOW;
            ContextFileChanges.Text = MonitorFileChangesMenuItem.Text = Properties.Resources.MENU_MONITOR_FILE_CHANGES;

            // The help items exist only in the main menu, so they get no context twin.
            HelpMenuItem.Text = Properties.Resources.MENU_HELP;
            VersionMenuItem.Text = Properties.Resources.MENU_VERSION;
            CheckUpdateMenuItem.Text = Properties.Resources.MENU_CHECK_UPDATE;

            // The startup-shortcut item is labelled from its own resource string.
            AddLinkMenuItem.Text = Properties.Resources.MENU_DUMMY_LINK;

            //ツールチップス
            ResumeLoadMenuItem.ToolTipText = Properties.Resources.MENU_RESUME_LOAD_TIPS;
            // Tooltips are set only on the main-menu items.
            OsdButtonMoveMenuItem.ToolTipText = Properties.Resources.MENU_OSDBUTTON_MOVE_TIPS;
            LimitZoomMenuItem.ToolTipText = Properties.Resources.MENU_LIMITZOOM_TIPS;
            LimitLoopMenuItem.ToolTipText = Properties.Resources.MENU_LIMITLOOP_TIPS;
            FixWindowMenuItem.ToolTipText = Properties.Resources.MENU_FIX_WINDOW_TIPS;
            MonitorFileChangesMenuItem.ToolTipText = Properties.Resources.MENU_MONITOR_FILE_CHANGES_TIPS;
            CheckUpdateMenuItem.ToolTipText = Properties.Resources.MENU_CHECK_UPDATE_TIPS;
        }

        /// <summary>
        /// Plain pass-through to the `resetThumb` field.
        /// </summary>
        public bool ResetThumb { get { return resetThumb; } set { resetThumb = value; } }

        /// <summary>
        /// イメージ型を空で作成
        /// </summary>
        public void InitThumbList()
        {
            // The cache is created with room for `maxThumNumber` images of the current thumbnail
            // size. `nullImg` is a blank bitmap of that size, used as the placeholder whenever a
            // thumbnail cannot be made.
            thum = new ThumData(maxThumNumber, Setting.THUMB_SIZE.Width, Setting.THUMB_SIZE.Height);

            listViewThum.VirtualMode = true;
            SetThumbs(Setting.THUMB_SIZE);

            nullImg = new System.Drawing.Bitmap(Setting.THUMB_SIZE.Width, Setting.THUMB_SIZE.Height);

            //サムネイル先読みタスク
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BgWorkerDoWork);
            // bgWorker が完了したとき
            bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BgCompleted);
            // The prefetch worker can be cancelled, which `ThumbClear` relies on.
            bgWorker.WorkerSupportsCancellation = true;

            //見えてるサムネイルのロードタスク
            currentBgWorker = new BackgroundWorker();
            // The single-item worker is created here, before `ReloadThumbs` runs. `ReloadThumbs`
            // reaches `ThumbClear`, which reads `currentBgWorker.IsBusy`.
            currentBgWorker.DoWork += LoadCurrent;
            currentBgWorker.RunWorkerCompleted += LoadComplete;
            currentBgWorker.WorkerSupportsCancellation = true;
            currentBgWorker.WorkerReportsProgress = true;

            // Dragging a thumbnail is handled by `ListViewItemDrag` further down.
            listViewThum.ItemDrag += ListViewItemDrag;

            ReloadThumbs();
        }
        public void SetThumbs(System.Drawing.Size size_, System.Windows.Forms.ColorDepth cdepth_ = System.Windows.Forms.ColorDepth.Depth32Bit)
        {
            // The list is attached to the cache's image list before its size and colour depth are
            // set. In WinForms, changing these on an `ImageList` discards its existing images,
            // which is why `ReloadThumbs` clears before calling this and reloads after.
            listViewThum.LargeImageList = thum.Thumbs;
            thum.Thumbs.ImageSize = size_;
            thum.Thumbs.ColorDepth = cdepth_;
        }
        public void ThumbClear()
        {
            // The list is emptied first so it stops showing cached entries. Cancellation is
            // cooperative, and a `BackgroundWorker` stays busy until its completion is posted back
            // to the UI thread. Pumping messages with `DoEvents` lets that completion run instead
            // of blocking forever. Only once both workers have stopped are the cache and `files`
            // cleared.
            listViewThum.VirtualListSize = 0;
            if (bgWorker.IsBusy)
            {
                bgWorker.CancelAsync();
                while (bgWorker.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            if (currentBgWorker.IsBusy)
            {
                currentBgWorker.CancelAsync();
                while (currentBgWorker.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            thum.ClearItem();
            files.Clear();
        }

        /// <summary>
        /// サムネイルリストからサムネイルを生成
        /// </summary>
        public void LoadThumbs(List<string> fileNames)
        {
            // `FileAtt` entries are built in parallel, but each iteration writes only its own
            // slot. The order therefore matches `fileNames`, and `ImageIndex` equals the position.
            // Renaming and the context menu are enabled only for loose images and directories,
            // never for archive entries. The item collection and selection are kept for the drag
            // handler.
            ThumbClear();
            FileAtt[] fileAttributes = new FileAtt[fileNames.Count];
            Parallel.For(0, fileNames.Count, i =>
            {
                FileInfo fi = new FileInfo(fileNames[i]);
                DateTime dt = fi.LastWriteTime;
                string ext = Path.GetExtension(fileNames[i]);
                fileAttributes[i] = new FileAtt() { Name = fileNames[i], Date = dt, Ext = ext, ImageIndex = i };
            }
            );
            files.AddRange(fileAttributes);
            listViewThum.VirtualListSize = files.Count;
            lvItemCollection = listViewThum.Items;
            lvItemSelection = listViewThum.SelectedIndices;
            listViewThum.ContextMenuStrip = (listViewThum.VirtualListSize > 0 && (this.fileList.LoadObject == ImgList.LoadObjects.IMAGE || this.fileList.LoadObject == ImgList.LoadObjects.DIRECTORY)) ? contextMenuStrip1 : null;
            listViewThum.LabelEdit = this.fileList.LoadObject == ImgList.LoadObjects.IMAGE || this.fileList.LoadObject == ImgList.LoadObjects.DIRECTORY;
        }
        private void UpdateThumbnail()
        {
            // Thumbnails are rebuilt only when the list is visible; otherwise they are filled when
            // it becomes visible.
            if (listViewThum.Visible)
            {
                SetThumbs(Setting.THUMB_SIZE);
                LoadThumbs(fileList.Files);
            }
        }
        /// <summary>
        /// スレッド内でループして
        /// サムネイルを生成
        /// </summary>
        void BgWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The prefetch window is taken lopsided around the request: 20% of `maxThumNumber`
            // before it and 80% after, clamped to the list. For example, with 100 slots and centre
            // 50, the window is 30 to 130, cut to `files.Count - 1`. Indices already cached are
            // skipped, and cancellation is checked before each item.
            var centerIndex = (int)e.Argument;
            var startIndex = Math.Max(0, centerIndex-(int)(maxThumNumber*0.2));
            var endIndex = Math.Min(centerIndex + (int)(maxThumNumber * 0.8), files.Count - 1);
            for (int i = startIndex; i <= endIndex; i++)
            {
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (thum.ImageIndexOf(i) < 0)
                {
                    try
                    {
                        Image img;
                        // Any failure on one file is swallowed, so the loop moves on to the next
                        // index.
                        LoadThumbProcess(i, out img);
                        // The lock is shared with `LoadCurrent`, since both workers can add to the
                        // cache at the same time. Each image is disposed right after it is added,
                        // except the shared `nullImg` placeholder, which must stay alive for later
                        // failures.
                        lock (thum.Thumbs)
                        {
                            thum.AddItem(i, img);
                            if (img != nullImg) img.Dispose();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // This is reached only when the loop was not cancelled. `isThumThread` is one of the
            // conditions that `RetrieveVirtualItem` waits on for some archive kinds.
            isThumThread = false;
            e.Result = centerIndex;
        }
        void BgCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        private void ThumbnailView_VisibleChanged(object sender, EventArgs e)
        {
            if (listViewThum.Visible)
            {
                // Showing the list rebuilds its entries from `fileList.Files`.
                LoadThumbs(fileList.Files);
            }
        }

        /// <summary>
        /// 見えてるページのサムネイル生成
        /// </summary>
        private void ListViewThum_RetrieveVirtualItem(object sender, System.Windows.Forms.RetrieveVirtualItemEventArgs e)
        {
            //先読みタスクがまだ実行されていない場合は先読みタスクを開始させる
            if (!bgWorker.IsBusy)
                bgWorker.RunWorkerAsync(e.ItemIndex);
            // The prefetch starts, around the first index requested, whenever the prefetch worker
            // is idle. Indices past `files` are left untouched. A cached thumbnail is used at
            // once. Otherwise the item is loaded through `currentBgWorker`, or, if that worker is
            // busy, synchronously on the UI thread. The image then shows on a later repaint.
            if (e.ItemIndex < files.Count)
            {
                if (e.Item == null)
                {
                    e.Item = new System.Windows.Forms.ListViewItem();
                }
                e.Item.Text = string.Format("{0}", Path.GetFileName(files[e.ItemIndex].Name));
                if (thum.ImageIndexOf(e.ItemIndex) >= 0)
                {
                    e.Item.ImageIndex = thum.ImageIndexOf(e.ItemIndex);
                }
                else
                {
                    switch (fileList.LoadObject)
                    {
                        // For these two archive kinds this call blocks, while still pumping
                        // messages, until `IsLoading` and `isThumThread` are both false. ZIP
                        // archives, images and directories go straight on.
                        case ImgList.LoadObjects.NORMAL_ARCHIVE:
                        case ImgList.LoadObjects.SOLID_ARCHIVE:
                            while (IsLoading || isThumThread)
                            {
                                Application.DoEvents();
                            }
                            break;
                    }
                    //見えてるページのロードを
                    if (!currentBgWorker.IsBusy)
                    {
                        currentBgWorker.RunWorkerAsync(e.ItemIndex);
                    }
                    else
                    {
                        LoadCurrent(null, new DoWorkEventArgs(e.ItemIndex));
                    }
                }
            }
        }

        /// <summary>
        /// 見えてるサムネイルのロード
        /// </summary>
        private void LoadCurrent(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // This runs either on `currentBgWorker` or directly on the UI thread, and it does not
            // check for cancellation. It uses the same lock as the prefetch loop.
            var targetIndex = (int)e.Argument;
            Image img;
            LoadThumbProcess(targetIndex, out img);
            lock (thum.Thumbs)
            {
                thum.AddItem(targetIndex, img);
            }
            e.Result = targetIndex;
        }

        /// <summary>
        /// 見えてるサムネイルのロード
        /// </summary>
        private void LoadComplete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The repaint makes `RetrieveVirtualItem` run again, and this time it finds the new
            // image in the cache.
            listViewThum.Invalidate();
        }


        /// <summary>
        /// サムネイルのロードの本体処理
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="outImage">返値用のイメージ</param>
        /// <returns>
        /// エラー時はfalse
        /// 正常時はture
        /// </returns>
        private bool LoadThumbProcess(int index, out System.Drawing.Image outImage)
        {
            // Three sources are tried in order: the EXIF thumbnail, then an embedded JPEG, then a
            // full decode. `ExtractStream` is called again for each attempt. The result is `false`
            // only when the full decode yields nothing, and `outImage` is then `nullImg`.
            System.Drawing.Image img = ImageProcess.GetExifThumbnail(fileList.ExtractStream(index));
            if (img != null)
            {
                outImage = ImageProcess.GetThumbnail(img, Setting.THUMB_SIZE, ref thumErrorOccure);
                img.Dispose();
                return true;
            }
            img = ImageProcess.GetInjectedJPG(fileList.ExtractStream(index));
            if (img != null)
            {
                // The embedded image is used only if it reaches the thumbnail size in at least one
                // dimension. For example, with a 120x120 thumbnail, 160x100 is used, while 100x90
                // falls through to the full decode.
                if (img.Width >= Setting.THUMB_SIZE.Width || img.Height >= Setting.THUMB_SIZE.Height)
                {
                    outImage = ImageProcess.GetThumbnail(img, Setting.THUMB_SIZE, ref thumErrorOccure);
                    img.Dispose();
                    return true;
                }
                else
                {
                    //サムネイルサイズより小さいので解放
                    img.Dispose();
                    img = null;
                }
            }
            string fname;
            MemoryStream stream;
            // Both branches do the same thing; the stream source uses `LoadObject` and the archive
            // path to find the data. Any other `LoadObject` leaves `img` null, so the placeholder
            // is returned.
            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    fname = fileList.Files[index];
                    stream = imageStreamSource.GetStream(fname, fileList.LoadObject, fileList.ArcFilePath);
                    img = imageLoader.Load(stream);
                    break;
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                case ImgList.LoadObjects.NORMAL_ARCHIVE:
                case ImgList.LoadObjects.SOLID_ARCHIVE:
                    fname = fileList.Files[index];
                    stream = imageStreamSource.GetStream(fname, fileList.LoadObject, fileList.ArcFilePath);
                    img = imageLoader.Load(stream);
                    break;
            }
            if (img == null)
            {
                outImage = nullImg;
                return false;
            }
            try
            {
                lock (img)
                {
                    outImage = ImageProcess.GetThumbnail(img, Setting.THUMB_SIZE, ref thumErrorOccure);
                }
                img.Dispose();
                img = null;
            }
            catch (System.InvalidOperationException)
            {
                // A scaling failure of this kind also gives the placeholder, but the method still
                // returns `true`.
                outImage = nullImg;
            }
            return true;
        }

        /// <summary>
        /// ラベルの編集を終了した時
        /// </summary>
        private void ListViewThum_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit ended without a change. The target keeps the original
            // directory, and any trailing CR/LF in the typed name is dropped. All three checks
            // below run, so when several fail, the message of the last one is shown. The edit is
            // then reopened so the user can correct the name.
            if (e.Label == null)
            {
                e.CancelEdit = true;
                return;
            }
            string source = files[e.Item].Name;
            // Mono's label editor ends the text with the Enter that closes it
            string dest = Path.Combine(Path.GetDirectoryName(files[e.Item].Name), e.Label.TrimEnd('\r', '\n'));
            var converted = false;
            string errorMsg = string.Empty;
            if (source == dest)
            {
                e.CancelEdit = true;
                return;
            }
            if (Path.GetFileName(dest).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                e.CancelEdit = converted = true;
                errorMsg = Properties.Resources.MSG_ERROR_INVALID_CHAR_IN_FILENAME;
            }
            if (e.Label == string.Empty)
            {
                e.CancelEdit = converted = true;
                errorMsg = Properties.Resources.MSG_ERROR_NO_CHAR_FOR_FILENAME;
            }
            if (File.Exists(dest))
            {
                e.CancelEdit = converted = true;
                errorMsg = Properties.Resources.MSG_ERROR_FILE_ALREADY_EXISTS;
            }
            if (converted)
            {
                MessageBox.Show(errorMsg);
                listViewThum.Items[e.Item].BeginEdit();
                return;
            }
            try
            {
                // The file is moved first; only on success are both `files` and `fileList.Files`
                // updated at the same index. This relies on the two lists being in the same order.
                File.Move(source, dest);
                files[e.Item].Name = dest;
                fileList.Files[e.Item] = dest;
            }
            catch
            {
                MessageBox.Show(string.Format(Properties.Resources.MSG_CANNOT_RENAME_FILE, Path.GetFileName(source), Path.GetFileName(dest)));
            }

        }
        private void ListViewThum_MouseHover(object sender, EventArgs e)
        {
            // Hovering gives the list focus. `mouseHoverEv`, if set, is detached after the first
            // hover, so it behaves as a one-shot handler.
            listViewThum.Focus();
            if (mouseHoverEv != null)
            {
                listViewThum.MouseHover -= mouseHoverEv;
                mouseHoverEv = null;
            }
        }

        private void ListViewThum_MouseLeave(object sender, EventArgs e)
        {
        }

        private void ListViewThum_Click(object sender, EventArgs e)
        {
        }

        private void ListViewThum_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The focused thumbnail is matched to `fileList` by name, not by position. A name that
            // is not found (-1) does nothing.
            if (e.Button == MouseButtons.Right) return;
            ListView lv = listViewThum;
            if (lv.FocusedItem != null)
            {
                string fileName = files[lv.FocusedItem.Index].Name;
                int gotoIndex = fileList.Files.IndexOf(fileName);
                if (0 <= gotoIndex && gotoIndex < fileList.Files.Count)
                {
                    fileList.JumpFile(gotoIndex);
                    LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);
                }
            }
        }

        private void ListViewThum_KeyUp(object sender, KeyEventArgs e)
        {

        }


        //選択したアイテムをドラッグしたときの動作です。
        //Windows Explorer 等にドラックした場合に、ファイルをコピーする機能です。
        private void ListViewItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only the first selected item is dragged, and only if its name is an existing file.
            // The drop offers copy or move.
            int index = lvItemCollection[lvItemSelection[0]].Index;
            string[] fileName = { files[index].Name };
            if (!File.Exists(fileName[0]))
            {
                return;
            }

            listViewThum.DoDragDrop(new DataObject(DataFormats.FileDrop, fileName), DragDropEffects.Copy | DragDropEffects.Move);
        }

        // 右クリックメニューの名前変更が呼ばれたときの処理です
        private void RenameContext_Click(object sender, EventArgs e)
        {
            // Renaming is offered only for loose images and directories, the same cases in which
            // `LoadThumbs` enables label editing.
            if(fileList.LoadObject != ImgList.LoadObjects.IMAGE && fileList.LoadObject != ImgList.LoadObjects.DIRECTORY)
            {
                MessageBox.Show(Properties.Resources.MSG_NOT_SUPPORTED_CLIP);
                return;
            }
            if (listViewThum.FocusedItem is ListViewItem lv)
            {
                lv.BeginEdit();
            }
        }

        // 右クリックメニューの削除が呼ばれたときの処理です
        private void DeleteContext_Click(object sender, EventArgs e)
        {
            if (fileList.LoadObject != ImgList.LoadObjects.IMAGE && fileList.LoadObject != ImgList.LoadObjects.DIRECTORY)
            {
                MessageBox.Show(Properties.Resources.MSG_NOT_SUPPORTED_CLIP);
                return;
            }
            // Deleting needs both a focused item and a non-empty selection. Afterwards the context
            // menu is removed if the list is now empty.
            if (listViewThum.FocusedItem != null)
            {
                if (lvItemSelection.Count <= 0) return;
                DeleteFiles(conFirm: true);
            }
            listViewThum.ContextMenuStrip = listViewThum.VirtualListSize > 0 ? contextMenuStrip1 : null;
        }

        // 選択したアイテムをファイルをメモリ上から削除します
        private void DeleteFiles(bool conFirm = true)
        {
            // Deleted slots are set to null rather than removed, so the selection indices stay
            // valid while looping. Files that fail to delete are left in place. The list is
            // compacted afterwards, and the directory is reloaded from the selected file if it
            // still exists, or else from `CurrentDir`. Archive modes are not reloaded.
            if (conFirm && MessageBox.Show(this,Properties.Resources.MSG_CONFIRM_TO_DELETE,
                Properties.Resources.STR_COMFIRM, MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            foreach (int i in lvItemSelection)
            {
                try
                {
                    File.Delete(files[i].Name);
                    files[i] = null;
                    listViewThum.VirtualListSize--;
                }
                catch { }
            }
            files = files.Where(dat => dat != null).ToList();
            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                if (File.Exists(fileList.SelectedName))
                        GetFilesListAndLoadImage(fileList.SelectedName);
                    else
                        GetFilesListAndLoadImage(fileList.CurrentDir);
                    break;
                case ImgList.LoadObjects.DIRECTORY:
                    GetFilesListAndLoadImage(fileList.CurrentDir);
                    break;
            }
        }
        #region "スライドショー中のスクリーンセーバーとモニタ電源オフを抑止"
        protected override void WndProc(ref Message m)
        {
            // Only during a slideshow are the two system commands named below dropped without
            // calling `base.WndProc`, so the default handling never runs for them. Every other
            // message passes through unchanged.
            if (slideShowMode)
            {
                if (m.Msg == 0x112)
                {
                    int val = m.WParam.ToInt32();

                    // 「WM_SYSCOMMAND」のスクリーンセーバー起動とモニタ電源オフを無視する
                    if (val == 0xF140 || val == 0xF170)
                        return;
                }
            }
            base.WndProc(ref m);
        }
        #endregion
        private void MainForm_Move(object sender, EventArgs e)
        {
            //非フルスクリーン時に移動した場合はその位置を保存する
            if (!WindowFull)
                PreviousLocation = this.Location;
        }
        //ファイルボタンの更新感覚
        private void PanelTimer_Tick(object sender, EventArgs e)
        {
            // With on-screen buttons turned off, this tick does nothing. Hiding the buttons stops
            // the timer, so each show leads to at most one hide.
            if (!Setting.SHOW_OSDBUTTON)
                return;
            ShowHide_FileFolderOSDButton(false);
        }

        /// <summary>
        /// ファイル移動ボタンの隠れるカウンタを再設定する
        /// </summary>
        /// <param name="changeInterval">ボタンが隠れるまでの時間をChangeIntervalで指定したミリ秒に設定する
        /// 指定しない場合は3000msに設定される</param>
        private void ResetPanelTimer(bool changeInterval = false, int interval = 3000)
        {
            // Stopping and restarting makes the countdown begin again from the full interval. The
            // interval changes only when `changeInterval` is true; otherwise the timer keeps the
            // interval it already has.
            osdButtonTimer.Stop();
            if (changeInterval)
            {
                osdButtonTimer.Interval = interval;
            }
            osdButtonTimer.Start();
        }
        void PicBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {   //マウスポインタがコントロール内に入ったとき ファイルやテキストのドラッグ時はカーソル変更
            // The copy cursor is shown for file drops and for both URL formats; everything else is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) ||
                e.Data.GetDataPresent("UniformResourceLocator") ||
                e.Data.GetDataPresent("UniformResourceLocatorW"))
                e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        void PicBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // For a URL, only text whose path ends in an image extension is downloaded into a new
            // temp file, and any download failure silently aborts the drop. For files, the names
            // are sorted naturally and only the first is opened. A shortcut is first resolved to
            // its target, and a target that is neither a file nor a directory shows a warning
            // instead.
            string fileName;
            //URLからドロップしたとき
            if (e.Data.GetDataPresent(("UniformResourceLocator")) || e.Data.GetDataPresent("UniformResourceLocatorW"))
            {
                string URL = e.Data.GetData(DataFormats.Text).ToString();
                if (FileExt.IsImage(Path.GetExtension(URL)))
                {
                    using (WebClient wc = new WebClient())
                    {
                        try
                        {
                            string tmp = Path.GetTempFileName();
                            wc.DownloadFile(URL, tmp);
                            fileName = tmp;

                        }
                        catch
                        {
                            return;
                        }
                    }
                }
                else
                    return;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))    //ファイルからにドロップしたとき
            {
                string[] fName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                Array.Sort(fName, ImgList.SortByNaturalName);
                fileName = fName.First();
                //ショートカットファイルの場合はリンク先を探す
                if (Path.GetExtension(fileName).ToUpper() == FileExt.LINK_EXT)
                {
                    fileName = FileUtil.GetLinkPath(fileName);
                    if (!File.Exists(fileName) && !Directory.Exists(fileName))
                    {
                        MessageBox.Show(Properties.Resources.MSG_SHORTCUT_IS_INVALID);
                        return;
                    }
                }
            }
            else return;

            //一時ファイルは自動で消えてほしくないので…
            GetFilesListAndLoadImage(fileName);
        }

        private void Panel_Click(object sender, EventArgs e)
        {
            if (Setting.SHOW_OSDBUTTON)
                ShowHide_FileFolderOSDButton(show: true);
        }

        private void MainForm_Click(object sender, EventArgs e)
        {
            if (Setting.SHOW_OSDBUTTON)
                ShowHide_FileFolderOSDButton(show: true);
        }

        private void PicBoxes_Click(object sender, EventArgs e)
        {
            if (Setting.SHOW_OSDBUTTON)
                ShowHide_FileFolderOSDButton(show: true);
        }

        private void PicBoxes_MouseClick(object sender, MouseEventArgs e)
        {
            // The pressed button is turned into a configured function; the double-click handler
            // below asks for the double-click variant.
            ExecMouseFunction(ProbeMouseFunction(e.Button));
        }


        void PicBoxes_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ExecMouseFunction(ProbeMouseFunction(e.Button, true));
        }

        private void PicBox_DoubleClick(object sender, System.EventArgs e)
        {

        }

        private void Panel_DoubleClick(object sender, System.EventArgs e)
        {

        }
        private void DoubleClicked(System.EventArgs e)
        {
        }

        private void PicBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys pressed with Ctrl or Alt are not passed to `ProcessKeyCommand`.
            if (e.Control || e.Alt) return;
            ProcessKeyCommand(e.KeyCode);
        }
        private void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            if (processingWheel) return;
            processingWheel = true;
            try
            {
                // Wheel deltas accumulate until their total reaches `WHEEL_SENSIBILITY` in either
                // direction; the function then runs once and the total resets. For example, with a
                // sensibility of 240 and notches of 120, the first notch does nothing and the
                // second fires `WHEEL_UP`. The timer is restarted on every event.
                wheelTimer.Stop();
                wheelMoves += e.Delta;
                wheelTimer.Start();

                var mwFunc = GetWheelDirection(wheelMoves);

                if (mwFunc.HasValue)
                {
                    wheelMoves = 0;
                    ExecMouseFunction(MouseButtonFunctions.Buttons[(int)mwFunc]);
                }
            }
            catch { processingWheel = false; }
        }

        private MFunc.BTs? GetWheelDirection(int delta)
        {
            // Holding Shift selects the alternate up or down function. A total between the two
            // thresholds returns null, so no function runs.
            bool shiftKy = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            if (delta >= Setting.WHEEL_SENSIBILITY) return shiftKy ? MFunc.BTs.WHEEL_UP_WITH_SHIFT : MFunc.BTs.WHEEL_UP;
            if (delta <= -1 * Setting.WHEEL_SENSIBILITY) return shiftKy ? MFunc.BTs.WHEEL_DOWN_WITH_SHIFT : MFunc.BTs.WHEEL_DOWN;
            return null;
        }

        #region ツールバー
        private void OpenFileMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void OpenDirMenuItem_Click(object sender, EventArgs e)
        {
            OpenDirectory();
        }

        private void OpenNewWndMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens another independent, modeless main window.
            new MainForm().Show();
        }

        // 最近開いたファイル
        private void HistoryMenu_Click(object sender, EventArgs e)
        {
            // The position of the clicked item in the dropdown is used as the index into
            // `history.Target`. An item past the history entries clears the history instead.
            var index = -1;
            for (int i = 0; i < HistoryMenuItem.DropDownItems.Count; i++)
            {
                if ((ToolStripMenuItem)sender == HistoryMenuItem.DropDownItems[i])
                {
                    index = i;
                    break;
                }
            }
            if (index < 0) return;
            if (history.Target.Count > index)
            {
                GetFilesListAndLoadImage(history.Target[index].FilePath, history.Target[index].OpenTarget);
            }
            else ClearHistory();
        }

        /// <summary>
        /// メニューコンテキストの開いたファイルがクリックされた
        /// </summary>
        private void ContextHistory_Click(object sender, EventArgs e)
        {
            // Uses the same index lookup as `HistoryMenu_Click`, but against the context menu's
            // dropdown.
            var menuItem = (ToolStripMenuItem)sender;
            var index = -1;
            for (int i = 0; i < ContextHistory.DropDownItems.Count; i++)
            {
                if (menuItem == ContextHistory.DropDownItems[i])
                {
                    index = i;
                    break;
                }
            }
            if (index < 0) return;
            if (history.Target.Count > index)
            {
                GetFilesListAndLoadImage(history.Target[index].FilePath, history.Target[index].OpenTarget);
            }
            else ClearHistory();
        }

        private void HistoryMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The history entries are rebuilt each time the dropdown opens, as with the
            // context-menu version.
            AddHistory();
        }


        #endregion
    }
}
