/*
 * Menu, context-menu and on-screen picture-box button handlers for the main viewer window. Most
 * handlers either forward to a single action or flip a `Setting` flag. The ones that change what
 * is shown (display mode, sort order, rotation, zoom, page slider, thumbnail size) end by
 * reloading `fileList.SelectedIndex` through `LoadSetImage`. The on-screen buttons share a guard
 * on `EventFlags.OsdButtonClick_Disabled`: while it is clear they act as navigation buttons. While
 * it is set, the same boxes are dragged by `PicBoxOSD_MouseDown`/`MouseMove` and registered with
 * `osdButtonAnchor`. The page slider uses `mouseClicked` as shared state across its MouseDown,
 * ValueChanged and MouseUp handlers.
 */
using FormsApplication.Properties;
using FormsApplication.ChildForms;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FormsApplication
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// `AddHistory` runs every time this dropdown opens, so the entries reflect the history as
        /// it is at that moment.
        /// </summary>
        private void ContextHistory_DropDownOpening(object sender, EventArgs e) => AddHistory();

        /// <summary>
        /// Only the flag is flipped here; the check mark is refreshed from it when the File menu
        /// opens.
        /// </summary>
        private void ResumeMenuItem_Click(object sender, EventArgs e) => Setting.RESUME_LOAD_HISTORY = !Setting.RESUME_LOAD_HISTORY;

        private void OpenClipMenuItem_Click(object sender, EventArgs e) => OpenClipBoard();

        private void SaveClipMenuItem_Click(object sender, EventArgs e) => this.SaveToClip();

        private void SaveImageMenuItem_Click(object sender, EventArgs e) => SaveAsImage();

        private void SetWallMenuItem_Click(object sender, EventArgs e) => ShowSetWallPaperDialog();

        private void RelationMenuItem_Click(object sender, EventArgs e) => RegisterShell();

        private void ExitAppMenuItem_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// Re-syncs the resume check mark with the setting each time the menu opens, because
        /// `ResumeMenuItem_Click` changes only the flag.
        /// </summary>
        private void FileMenuItem_DropDownOpening(object sender, EventArgs e) => SetMenuCheck(ResumeLoadMenuItem, Setting.RESUME_LOAD_HISTORY, false);

        private void DeleteMenuItem_Click(object sender, EventArgs e) => Delete();

        private void DeleteAllMenuItem_Click(object sender, EventArgs e) => DeleteAll();

        private void RenameFileMenuItem_Click(object sender, EventArgs e) => RenameFile();

        private void CopyToMenuItem_Click(object sender, EventArgs e) => CopyTo();

        private void MoveToMenuItem_Click(object sender, EventArgs e) => MoveTo();

        private void SingleMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.Single);

        private void LtoRMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.LR);

        private void RtoLMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.RL);

        private void LtoR_OddMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.LR_fromOdd);

        private void RtoL_OddMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.RL_fromOdd);

        private void AutoLMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.AUTO_LR);

        private void AutoRMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.AUTO_RL);

        private void AutoL_OddMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.AUTO_LR_fromOdd);

        private void AutoR_OddMenuItem_Click(object sender, EventArgs e) => SetDisplayMode(SettingsMain.DisplayModes.AUTO_RL_fromOdd);

        /// <summary>
        /// Clicking the mode already in effect returns early, so no reload happens. Otherwise the
        /// new mode is stored first and the selected entry is then reloaded, so the new page layout
        /// is applied to it.
        /// </summary>
        private void SetDisplayMode(SettingsMain.DisplayModes dm_)
        {
            if (Setting.DISP_MODE == dm_)
            {
                return;
            }

            Setting.DISP_MODE = dm_;
            LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);
        }

        private void SortByNameMenuItem_Click(object sender, EventArgs e) => SortedLoad(ImgList.SortModes.NAME);

        private void SortBySizeMenuItem_Click(object sender, EventArgs e) => SortedLoad(ImgList.SortModes.SIZE);

        private void SortByDateMenuItem_Click(object sender, EventArgs e) => SortedLoad(ImgList.SortModes.DATE);

        private void SortByExtMenuItem_Click(object sender, EventArgs e) => SortedLoad(ImgList.SortModes.KIND);

        /// <summary>
        /// An unchanged sort mode returns early. The new mode is stored before the list is rebuilt.
        /// Archives are rebuilt from the archive path, and images or directories from the selected
        /// file name, so the current file stays the starting point. Any other `LoadObject` only
        /// records the mode.
        /// </summary>
        private void SortedLoad(ImgList.SortModes sm)
        {
            if (fileList.SortMode == sm)
            {
                return;
            }

            fileList.SortMode = sm;

            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.NORMAL_ARCHIVE:
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                case ImgList.LoadObjects.SOLID_ARCHIVE:
                    GetFilesListAndLoadImage(fileList.ArcFilePath, null);
                    break;
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    GetFilesListAndLoadImage(fileList.SelectedName, null);
                    break;
            }
        }

        private void FullScreenMenuItem_Click(object sender, EventArgs e) => ChangeFullScreen();

        private void BGColorMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current background colour. Only Cancel leaves the
            // background unchanged; any other result applies the chosen colour.
            colorDialog.Color = panel.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            panel.BackColor = colorDialog.Color;
        }

        private void ImageInfoMenuItem_Click(object sender, EventArgs e)
        {
            // Each click creates a new modeless window and stores it in the field, replacing any
            // earlier reference. It is topmost and owned by this form, and it is filled with the
            // current file names and images.
            HistogramWnd = new HistogramWnd();
            HistogramWnd.SetImageInfos(GetCurrentFileNames(), GetCurrentImages());
            HistogramWnd.TopMost = true;
            HistogramWnd.Owner = this;
            HistogramWnd.Show();
        }

        private void ThumbnailMenuItem_Click(object sender, EventArgs e)
        {
            this.listViewThum.SendToBack();
            // The list and its splitter are always toggled together. Hiding the list clears the
            // thumbnail state, which also stops the background loaders. The current entry is then
            // reloaded because the visible area has changed.
            this.listViewThum.Visible = this.splitterListView.Visible = !listViewThum.Visible;
            if (!listViewThum.Visible)
            {
                ThumbClear();
            }
            LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
        }

        private void OSDDispMenuItem_Click(object sender, EventArgs e)
        {
            // The setting and the visibility of every on-screen button change together, so they
            // stay in step.
            Setting.SHOW_OSDBUTTON = !Setting.SHOW_OSDBUTTON;

            ShowHide_ALLOSDButton(Setting.SHOW_OSDBUTTON);
        }

        private void ThumbSizeMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current thumbnail size. Only OK stores the new size and
            // triggers a full rebuild of the thumbnails.
            using var thumbSizeWindow = new ChildForms.ThumbSizeWindow(Setting.THUMB_SIZE) { StartPosition = FormStartPosition.CenterParent };
            thumbSizeWindow.BringToFront();
            thumbSizeWindow.TopMost = true;
            if (thumbSizeWindow.ShowDialog() == DialogResult.OK)
            {
                Setting.THUMB_SIZE = thumbSizeWindow.ThumbSize;
                ReloadThumbs();
            }
        }

        private void ReloadThumbs()
        {
            // The order matters: `ThumbClear` stops the loaders and empties the cache before the
            // image list is resized. Only then is the list refilled from `fileList.Files`.
            ThumbClear();
            SetThumbs(Setting.THUMB_SIZE, ColorDepth.Depth32Bit);
            LoadThumbs(fileList.Files);

            // The list is made 75 px wider than one thumbnail and pinned to the right edge. For
            // example, a 120 px thumbnail gives a 195 px list whose `Left` is `ClientSize.Width -
            // 195`.
            listViewThum.Width = Setting.THUMB_SIZE.Width + 75;
            listViewThum.Left = ClientSize.Width - listViewThum.Width;
            LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
        }

        private void LimitZoomMenuItem_Click(object sender, EventArgs e)
        {
            // The zoom limit affects how the current image is scaled, so the image is reloaded at
            // once.
            Setting.LIMIT_ZOOM = !Setting.LIMIT_ZOOM;
            LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
        }

        /// <summary>
        /// Only the flag is flipped; nothing is reloaded here.
        /// </summary>
        private void LimitLoopMenuItem_Click(object sender, EventArgs e) => Setting.FORBIT_LOOP = !Setting.FORBIT_LOOP;

        /// <summary>
        /// The settings dialogs below are modal and topmost.
        /// </summary>
        private void BasicKeyMenuItem_Click(object sender, EventArgs e) => new ChildForms.BasicKeyCustom(KeyPair) { TopMost = true }.ShowDialog();

        private void MenuKeyMenuItem_Click(object sender, EventArgs e) => new KeyBindsALL() { TopMost = true }.ShowDialog();

        private void MouseGestureMenuItem_Click(object sender, EventArgs e) => new ChildForms.MouseGestureSetup() { TopMost = true }.ShowDialog();

        private void OSDMoveMenuItem_Click(object sender, EventArgs e)
        {
            // A new anchor window is created only when none exists or the last one was disposed,
            // so at most one is open. The drag handlers at the end of this file require it to
            // exist.
            if (osdButtonAnchor == null || osdButtonAnchor.IsDisposed)
            {
                osdButtonAnchor = new OSDButtonControl(picBoxPrevFile, osdButtonTimer, panel) { TopMost = true };
                osdButtonAnchor.Show();
            }
        }

        private void FileChangesMenuItem_Click(object sender, EventArgs e)
        {
            // The watcher state is re-applied right after the toggle, so the new setting takes
            // effect immediately.
            Setting.MONITOR_FILE_CHANGES = !Setting.MONITOR_FILE_CHANGES;
            UpdateFileWatcherState();
        }

        private void VersionMenuItem_Click(object sender, System.EventArgs e) => new VersionDialog() { TopMost = true }.ShowDialog();

        private void CheckUpdateMenuItem_Click(object sender, EventArgs e) => Setting.CHECK_UPDATE = !Setting.CHECK_UPDATE;

        /// <summary>
        /// After the user confirms, a shortcut is saved in the user's Startup folder. It targets
        /// this executable with the arguments `-nl -min`, uses icon index 0 of the executable, and
        /// sets the startup directory as its working folder.
        /// </summary>
        private void AddLinkMenuItem_Click(object sender, EventArgs e)
        {
            string shortName = "ImgviewerSS nolaunch.lnk";

            if (MessageBox.Show(this, Resources.MSG_LINK_CREATE, Resources.STR_COMFIRM, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            string shortPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Startup), shortName);
            string targetPath = Application.ExecutablePath;

            // The COM class named by this CLSID is created late-bound through `dynamic`. Its
            // `CreateShortcut` returns a link object whose properties are set below and written to
            // disk by `Save`.
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));
            dynamic link = shell.CreateShortcut(shortPath);

            link.TargetPath = targetPath;
            link.IconLocation = targetPath + ",0";
            link.Arguments = "-nl -min";
            link.WorkingDirectory = Application.StartupPath;
            link.Save();

            MessageBox.Show(Resources.MSG_LINK_CREATED);

            // Both COM references are released explicitly once the shortcut is saved, rather than
            // waiting for finalization.
            Marshal.FinalReleaseComObject(link);
            Marshal.FinalReleaseComObject(shell);
        }

        private void PrevFileMenuItem_Click(object sender, EventArgs e) => PrevNextFile(ConstC.FileDirection.PREV);

        private void NextFileMenuItem_Click(object sender, EventArgs e) => PrevNextFile(ConstC.FileDirection.NEXT);

        /// <summary>
        /// An empty list does nothing. Otherwise `fileList` moves its selection, and any wrapping
        /// or stopping at the ends happens inside `PrevFile`/`NextFile`. The new selection is then
        /// loaded.
        /// </summary>
        private void PrevNextFile(ConstC.FileDirection dir)
        {
            if (fileList.Count <= 0)
            {
                return;
            }

            switch (dir)
            {
                case ConstC.FileDirection.PREV:
                    fileList.PrevFile();
                    break;
                case ConstC.FileDirection.NEXT:
                    fileList.NextFile();
                    break;
            }

            LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);
        }

        /// <summary>
        /// Directory navigation is left wholly to `fileList`; unlike file navigation, nothing is
        /// reloaded here.
        /// </summary>
        private void PrevDirMenuItem_Click(object sender, EventArgs e) => fileList.PrevDirecotry();


        private void NextDirMenuItem_Click(object sender, EventArgs e) => fileList.NextDirectory();

        private void SlideShowToolStripMenuItem_Click(object sender, EventArgs e) => StartStopSlideShow();


        private void TurnLeftMenuItem_Click(object sender, EventArgs e) => RotatePicture(PositionCalculation.RotateDirection.Left);


        private void TurnRightMenuItem_Click(object sender, EventArgs e) => RotatePicture(PositionCalculation.RotateDirection.Right);


        private void RotatePicture(PositionCalculation.RotateDirection rD)
        {
            // The new `RotateFlipType` is derived from the current `RotateInfo` and the direction.
            // The rotation state and range are updated even when the list is empty; only the
            // reload is skipped in that case.
            void rotate(PositionCalculation.RotateDirection param)
            {
                RotateFlipType tmpType;
                PositionCalculation.ChangeRotateState(param, RotateInfo, out tmpType);
                RotateInfo = tmpType;
                ResetRange();

                if (fileList.Count <= 0)
                {
                    return;
                }

                LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);
            }
            rotate(rD);
        }


        private void ZoomOutMenuItem_Click(object sender, EventArgs e) => ChangeZoomSetting(ConstC.ZoomDirection.zoomOut);


        private void ZoomInMenuItem_Click(object sender, EventArgs e) => ChangeZoomSetting(ConstC.ZoomDirection.zoomIn);

        private void ComboZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The percentage text is turned into a factor. For example, "150%" becomes 150 * 0.01
            // = 1.5. Focus then returns to `picBox1` so that keys go back to the image.
            zoomRatioSetting = Convert.ToInt32(comboZoom.SelectedItem.ToString().Replace("%", string.Empty)) * 0.01;
            LoadSetImage(fileList.SelectedIndex, false, false);
            ResetRange();
            picBox1.Focus();
        }

        /// <summary>
        /// Only `SelectedIndex` is moved here, and it is kept within the list bounds. The change
        /// raises `ComboZoom_SelectedIndexChanged`, which applies the zoom. At either end nothing
        /// happens.
        /// </summary>
        private void ChangeZoomSetting(ConstC.ZoomDirection zoom)
        {
            switch (zoom)
            {
                case ConstC.ZoomDirection.zoomIn:
                    if (comboZoom.SelectedIndex < comboZoom.Items.Count - 1)
                    {
                        comboZoom.SelectedIndex++;
                    }
                    break;
                case ConstC.ZoomDirection.zoomOut:
                    if (comboZoom.SelectedIndex > 0)
                    {
                        comboZoom.SelectedIndex--;
                    }
                    break;
                default:
                    break;
            }
        }

        private void MenuItem_RightMouseDown(object sender, MouseEventArgs e) => OpenKeyShortCutDialog(sender, e);

        private void OpenKeyShortCutDialog(object sender, MouseEventArgs e)
        {
            // The key-binding dialog opens for any button except the left one, and it receives the
            // clicked menu item.
            if (e.Button != MouseButtons.Left)
            {
                new KeyBind(sender) { TopMost = true }.ShowDialog();
            }
        }

        private void TrackBarPage_ValueChanged(object sender, EventArgs e)
        {
            if (!mouseClicked)
            {
                return;
            }

            // The tooltip shows a 1-based position, and only while the slider is being dragged.
            // For example, `Value` 4 with `Maximum` 9 shows "5/10".
            toolTip.Show((trackBarPage.Value + 1).ToString() + "/" + (trackBarPage.Maximum + 1).ToString(), trackBarPage);
        }

        private void TrackBarPage_MouseUp(object sender, MouseEventArgs e)
        {
            // Every mouse release, including a plain click, jumps to the slider value and loads
            // that entry.
            mouseClicked = false;
            toolTip.Hide(trackBarPage);
            fileList.JumpFile(trackBarPage.Value);
            LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);
        }

        private void TrackBarPage_MouseDown(object sender, MouseEventArgs e)
        {
            mouseClicked = true;
            // The click position is mapped to a value as `round(X / Width * Maximum)`, or 0 when
            // `Maximum` is 0. The slider jumps there only if that is more than `Count / 20` away
            // (integer division). For example, with 200 files the threshold is 10. On a 400 px
            // slider with `Maximum` 199, X=100 maps to 50, which is a jump from 0. With fewer than
            // 20 files the threshold is 0, so any different value jumps.
            int clickedValue = trackBarPage.Maximum != 0 ? (int)Math.Round((double)e.X / trackBarPage.Width * trackBarPage.Maximum) : 0;
            if (Math.Abs(trackBarPage.Value - clickedValue) > fileList.Count / 20)
            {
                trackBarPage.Value = (int)Math.Round((double)e.X / trackBarPage.Width * trackBarPage.Maximum);
            }
        }

        private void TrackBarPage_KeyDown(object sender, KeyEventArgs e)
        {
            // Key input is swallowed and focus moves to `picBox1`, so keys drive the image
            // handlers instead of the slider.
            e.Handled = true;
            picBox1.Focus();
        }

        private void TrackBarPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            picBox1.Focus();
        }

        private void ShowHide_ALLOSDButton(bool show)
        {
            // The four navigation boxes are switched here; the remaining boxes and the hide timer
            // are handled by `ShowHide_FileFolderOSDButton`.
            picBoxNextFile.Visible = picBoxPrevFile.Visible = picBoxNextDirectory.Visible = picBoxPrevDirecotry.Visible = show;
            ShowHide_FileFolderOSDButton(show);
        }

        private void ShowHide_FileFolderOSDButton(bool show)
        {
            // Showing the boxes restarts the auto-hide timer. With `changeInterval` false, the
            // 3000 is not applied and the timer keeps its current interval. Hiding the boxes stops
            // the timer so it cannot fire again.
            picBoxRLfromOdd.Visible = picBoxRLfromEven.Visible = picBoxLRfromEven.Visible = picBoxLRfromOdd.Visible = picBoxSingle.Visible = picBoxClipBoard.Visible = picBoxDirectory.Visible = picBoxFile.Visible = show;
            if (show)
            {
                ResetPanelTimer(false, 3000);
                return;
            }
            osdButtonTimer.Stop();
        }

        private void PicBox_Prev_Click(object sender, EventArgs e)
        {
            // Clicks are ignored in button-move mode and for the right button. `e` is cast to
            // `MouseEventArgs`, so this expects a mouse click. The counter is shared with the Next
            // handler and allows at most six of these calls to be in progress at once.
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right || processingButtonCount > 5)
            {
                return;
            }
            processingButtonCount++;
            PrevFileMenuItem_Click(null, e);
            processingButtonCount--;
        }

        private void PicBox_Next_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right || processingButtonCount > 5)
            {
                return;
            }
            processingButtonCount++;
            NextFileMenuItem_Click(null, e);
            processingButtonCount--;
        }

        private void PicBoxPrevDirecotry_Click(object sender, EventArgs e)
        {
            // The directory buttons use the same guard but no counter, and they leave the reload
            // to `fileList`.
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            fileList.PrevDirecotry();
        }

        private void PicBoxNextDirectory_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            fileList.NextDirectory();
        }

        private void PicBox_File_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            // After opening, the hide timer restarts so the buttons stay visible for a full
            // interval.
            OpenFile();
            ResetPanelTimer(false, 3000);
        }

        private void PicBox_Directory_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            OpenDirectory();
            ResetPanelTimer(false, 3000);
        }

        private void PicBoxClipBoard_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            OpenClipBoard();
            ResetPanelTimer(false, 3000);
        }

        private void PicBox_Single_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            // The display-mode buttons call the same `SetDisplayMode` as the menu items, so
            // re-selecting the current mode does nothing.
            SetDisplayMode(SettingsMain.DisplayModes.Single);
        }

        private void PicBox_LR_fromEven_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            // The "fromEven" boxes map to the plain LR and RL modes.
            SetDisplayMode(SettingsMain.DisplayModes.LR);
        }

        private void PicBox_RL_fromEven_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            SetDisplayMode(SettingsMain.DisplayModes.RL);
        }

        private void PicBox_LR_fromOdd_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            SetDisplayMode(SettingsMain.DisplayModes.LR_fromOdd);
        }

        private void PicBox_RL_fromOdd_Click(object sender, EventArgs e)
        {
            if (EventFlags.OsdButtonClick_Disabled || ((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                return;
            }
            SetDisplayMode(SettingsMain.DisplayModes.RL_fromOdd);
        }

        private void PicBoxOSD_MouseDown(object sender, MouseEventArgs e)
        {
            // This handler is active only in move mode, that is, when the click guard flag is set
            // and an anchor window exists. It starts a drag, stops the hide timer so the buttons
            // do not vanish mid-drag, and registers the pressed box with the anchor.
            if (!EventFlags.OsdButtonClick_Disabled || osdButtonAnchor == null || osdButtonAnchor.IsDisposed)
            {
                return;
            }

            buttonDragging = true;
            osdButtonTimer.Stop();
            osdButtonAnchor.SetOSDButton((PictureBox)sender).SetAnchorStyles((PictureBox)sender);
        }

        private void PicBoxOSD_MouseMove(object sender, MouseEventArgs e)
        {
            if (!EventFlags.OsdButtonClick_Disabled || osdButtonAnchor == null || osdButtonAnchor.IsDisposed)
            {
                return;
            }

            if (buttonDragging)
            {
                // Each move re-centres the box under the pointer. For example, `Left` 100, `Width`
                // 40 and `e.X` 30 give `100 - (20 - 30) = 110`. The result is then clamped so the
                // whole box stays inside `panel`.
                int tmpLeft = ((PictureBox)sender).Left - (((PictureBox)sender).Width / 2 - e.X);
                int tmpTop = ((PictureBox)sender).Top - (((PictureBox)sender).Height / 2 - e.Y);
                tmpLeft = Math.Max(0, tmpLeft);
                tmpTop = Math.Max(0, tmpTop);
                tmpLeft = Math.Min(panel.Width - ((PictureBox)sender).Width, tmpLeft);
                tmpTop = Math.Min(panel.Height - ((PictureBox)sender).Height, tmpTop);
                ((PictureBox)sender).Left = tmpLeft;
                ((PictureBox)sender).Top = tmpTop;
            }
        }
    }
}
