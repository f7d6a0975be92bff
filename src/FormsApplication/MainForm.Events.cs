/*
 * Event handlers for the main image-viewer form, all redrawing through LoadSetImage and sharing
 * the Setting, fileList, ImgDatas and MouseButtonFunctions state. Mouse presses on the panel pass
 * through GetTarget and ProbeMouseFunction, which turn the button and Shift state into a slot in
 * the MouseButtonFunctions table; that slot picks the context menu, a gesture, or a command for
 * ExecMouseFunction. Menu and context-menu openings refresh their check marks from the current
 * settings. Other handlers keep the panel layout in step with the menu and status bars, print or
 * resize the current image, and use a cheap interpolation mode while the window is dragged. File
 * deletions and renames are moved onto the UI thread before the list is reloaded, and Dispose
 * releases the owned resources.
 */
using System;
using System.Diagnostics;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Drawing.Printing;
using System.ComponentModel;

using FormsApplication.DataClasses;
using FormsApplication.ProcessingClasses;

using FormsApplication.ChildForms;
using FormsApplication.Properties;

namespace FormsApplication
{
    /// <summary>
    /// Display Application main form
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Main window event handler when moving OSD button
        /// </summary>
        private void PicBoxOSD_MouseUp(object sender, MouseEventArgs e)
        {
            // The flag is cleared only while OSD button clicks are disabled; otherwise the release
            // leaves buttonDragging as it was.
            if(!EventFlags.OsdButtonClick_Disabled) return;
            buttonDragging = false;
        }

        private void PicBoxOSD_Move(object sender, EventArgs e)
        {
            // The anchor follows the button only during a drag, so moves made by layout code do
            // not shift it.
            if(!buttonDragging) return;

            // The anchor may have been closed or never created, and calling into a disposed anchor
            // must be avoided.
            if(null == osdButtonAnchor || true == osdButtonAnchor.IsDisposed) return;

            // Sender must be a PictureBox, because the cast throws for any other control.
            osdButtonAnchor.SetPositionAndSize(((PictureBox)sender).Location);
        }

        private void Panel_Resize(object sender, EventArgs e)
        {
            var size = panel.Size;
            // Resize events that leave the size unchanged are ignored, so beforePanelSize always
            // holds the last size that actually differed.
            if(size == beforePanelSize) return;
            // Until the OSD buttons and their pictures exist, the stored size is not updated, so
            // the first change after they appear still counts as a change.
            if(OsdButtons == null || OsdButtons.Pictures == null) return;

            beforePanelSize = size;
        }

        private void Panel_MouseUp(object sender, MouseEventArgs e)
        {
            // The gesture is finished on release, so mg.Value holds the strokes recorded since
            // Panel_MouseDown started it.
            switch (ProbeMouseFunction(e.Button))
            {
                case SettingsMain.MouseButtonFunction.CONTEXT_MENU:
                    // e.Location is relative to the panel, so it is converted to screen
                    // coordinates, which the menu's Show expects.
                    this.formContextMenu.Show(panel.PointToScreen(e.Location));
                    break;
                case SettingsMain.MouseButtonFunction.MOUSE_GESTURE:
                    // An empty stroke list, such as a press and release with no movement, runs no
                    // command.
                    if(true == this.Setting.MOUSE_GESTURE && mg.Value.Count > 0)
                        ProcessMouseCommand(mg.Value);
                    break;
            }
        }

        private void Panel_MouseDown(object sender, MouseEventArgs e)
        {
            if(false == this.Setting.MOUSE_GESTURE) return;

            if(SettingsMain.MouseButtonFunction.MOUSE_GESTURE == ProbeMouseFunction(e.Button))
            {
                // Gesture sampling restarts with an interval of 5 on every press mapped to
                // MOUSE_GESTURE.
                mg.Interval = 5;
                mg.Start();
            }
        }

        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if(false == this.Setting.MOUSE_GESTURE) return;

            // During a move, e.Button is the set of buttons held down. No button, or several
            // together, falls to the default branch of GetTarget and is looked up in the
            // left-button slots.
            if(SettingsMain.MouseButtonFunction.MOUSE_GESTURE == ProbeMouseFunction(e.Button))
                mg.Moving(panel.PointToScreen(e.Location));
        }

        private void Panel_MouseHover(object sender, EventArgs e)
        {
            // Hovering gives picBox1 focus, so key and wheel input goes to the image.
            picBox1.Focus();
            // The null check means the thumbnail hover handler is attached once. Without it, every
            // hover would add another subscription and the handler would run several times.
            if(null == mouseHoverEv)
            {
                mouseHoverEv = new EventHandler(ListViewThum_MouseHover);
                listViewThum.MouseHover += mouseHoverEv;
            }
        }

        private SettingsMain.MouseButtonFunction ProbeMouseFunction(MouseButtons button, bool doubleClick = false)
        {
            // The BTs value is used directly as an index into Buttons, so that array must have an
            // entry for every BTs member in enum order.
            return MouseButtonFunctions.Buttons[(int)GetTarget(button, doubleClick)];
        }

        private MFunc.BTs GetTarget(MouseButtons button, bool doubleclick = false)
        {
            // Shift is read from the live keyboard state when the method runs, not from the event
            // arguments.
            bool isShift = ((ModifierKeys & Keys.Shift) == Keys.Shift);

            // A double click takes precedence over Shift. For example, a right-button press with
            // Shift held gives R_SHIFT, but a right double click gives R_DOUBLE whether or not
            // Shift is held.
            switch (button)
            {
                case MouseButtons.Right:
                    if(doubleclick) return MFunc.BTs.R_DOUBLE;
                    return isShift ? MFunc.BTs.R_SHIFT : MFunc.BTs.R_ONLY;
                case MouseButtons.Middle:
                    if(doubleclick) return MFunc.BTs.C_DOUBLE;
                    return isShift ? MFunc.BTs.C_SHIFT : MFunc.BTs.C_ONLY;
                case MouseButtons.Left:
                // Any other button value, including the extra X buttons, None and combined flags,
                // is treated as the left button.
                default:
                    if(doubleclick) return MFunc.BTs.L_DOUBLE;
                    return isShift ? MFunc.BTs.L_SHIFT : MFunc.BTs.L_ONLY;
            }
        }

        private void ExecMouseFunction(SettingsMain.MouseButtonFunction mouseFunction)
        {
            // Each command is carried out by calling the matching menu handler with this form and
            // empty arguments. Values with no case here, such as CONTEXT_MENU and MOUSE_GESTURE,
            // do nothing, because Panel_MouseUp handles those two itself.
            switch(mouseFunction)
            {
                case SettingsMain.MouseButtonFunction.NONE:
                default:
                    break;
                case SettingsMain.MouseButtonFunction.FULLSCREEN:
                    FullScreenMenuItem_Click(this, EventArgs.Empty);
                    break;
                case SettingsMain.MouseButtonFunction.NEXT_FILE:
                    NextFileMenuItem_Click(this, EventArgs.Empty);
                    break;
                case SettingsMain.MouseButtonFunction.PREV_FILE:
                    PrevFileMenuItem_Click(this, EventArgs.Empty);
                    break;
                case SettingsMain.MouseButtonFunction.NEXT_DIR:
                    NextDirMenuItem_Click(this, EventArgs.Empty);
                    break;
                case SettingsMain.MouseButtonFunction.PREV_DIR:
                    PrevDirMenuItem_Click(this, EventArgs.Empty);
                    break;
                case SettingsMain.MouseButtonFunction.ZOOM_IN:
                    ZoomInMenuItem_Click(this, EventArgs.Empty);
                    break;
                case SettingsMain.MouseButtonFunction.ZOOM_OUT:
                    ZoomOutMenuItem_Click(this, EventArgs.Empty);
                    break;
            }

            return;
        }

        private void TestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            // Cancelling the folder picker stops before anything is loaded or timed.
            if(DialogResult.Cancel == fbd.ShowDialog()) return;

            GetFilesListAndLoadImage(fbd.SelectedPath, null);

            StringBuilder sb = new StringBuilder();
            Stopwatch sw0 = new Stopwatch();

            sw0.Start();
            // The loop runs until NextFile returns true and times each LoadSetImage call
            // separately. The total stopwatch also covers the calls to NextFile.
            while(!fileList.NextFile())
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);

                sw.Stop();

                // The per-file lines, which record switch time in milliseconds, are collected in
                // sb; the message box below shows only the totals.
                sb.AppendLine(string.Format("ファイル切り替え時間 : {0} ms", sw.ElapsedMilliseconds));
            }
            sw0.Stop();

            // The message shows the total seconds and the average seconds per image, which is the
            // total divided by fileList.Count. This is double division, so a count of zero gives
            // NaN or infinity rather than an exception.
            MessageBox.Show(
                string.Format("全体時間:{0:f4}秒\n", sw0.Elapsed.TotalSeconds) +
                string.Format("平均時間:{0:f4}秒/枚", sw0.Elapsed.TotalSeconds / fileList.Count));
        }

        private void MenuStrip_VisibleChanged(object sender, EventArgs e)
        {
            // The panel starts below the menu strip when it is visible. Its height is whatever the
            // visible bars leave: with a client height of 600, a 24-pixel menu strip and a
            // 22-pixel status bar, Top is 24 and Height is 554.
            panel.Top = menuStrip.Visible ? menuStrip.Height : 0;
            panel.Height = ClientSize.Height - (menuStrip.Visible ? menuStrip.Height : 0) - (statusDisplay.Visible ? statusDisplay.Height : 0);

            // The image is redrawn only when a list is loaded, so it fits the new panel size.
            if(0 < fileList.Count)
            {
                LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
            }
        }

        private void StatusDisplay_VisibleChanged(object sender, EventArgs e)
        {
            // This uses the same layout rule as MenuStrip_VisibleChanged, so either bar changing
            // gives the same panel bounds.
            panel.Top = menuStrip.Visible ? menuStrip.Height : 0;
            panel.Height = ClientSize.Height - (menuStrip.Visible ? menuStrip.Height : 0) - (statusDisplay.Visible ? statusDisplay.Height : 0);

            if(0 < fileList.Count)
            {
                LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
            }
        }

        private void ShowStatusBarMenuItem_Click(object sender, EventArgs e)
        {
            // The image is redrawn at once with the current selection. Unlike the VisibleChanged
            // handlers, this call does not first check that the list is empty.
            statusDisplay.Visible = !statusDisplay.Visible;
            LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
        }

        private void ShowMenuBarMenuItem_Click(object sender, EventArgs e)
        {
            this.menuStrip.Visible = !this.menuStrip.Visible;
            LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);

            // With the menu bar hidden, a plain right click is forced to open the context menu.
            // This keeps the menu commands reachable, and it overrides any mapping the user set
            // for that slot.
            if(!this.menuStrip.Visible)
            {
                MouseButtonFunctions.Buttons[(int)MFunc.BTs.R_ONLY] = SettingsMain.MouseButtonFunction.CONTEXT_MENU;
            }
        }

        private void UseAnimeGifMenuItem_Click(object sender, EventArgs e)
        {
            Setting.ENABLE_GIF_ANIME = !Setting.ENABLE_GIF_ANIME;

            // ResetRange runs before the reload so the new load does not reuse the previous range.
            ResetRange();
            LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);
        }

        private void FitToWindowMenuItem_Click(object sender, EventArgs e)
        {
            // Only the flag changes here. It takes effect on the next LoadSetImage call that
            // passes Setting.WINDOW_FIXED.
            Setting.WINDOW_FIXED = !Setting.WINDOW_FIXED;
        }

        private void NearestMenuItem_Click(object sender, EventArgs e)
        {
            SetInterporate(SettingsMain.InterpolateModes.NEAREST_NEIGHBOR);
        }

        private void BilinearMenuItem_Click(object sender, EventArgs e)
        {
            SetInterporate(SettingsMain.InterpolateModes.BI_LINEAR);
        }

        private void BiCubicMenuItem_Click(object sender, EventArgs e)
        {
            SetInterporate(SettingsMain.InterpolateModes.BI_CUBIC);
        }

        private void Lanczos3MenuItem_Click(object sender, EventArgs e)
        {
            SetInterporate(SettingsMain.InterpolateModes.LANCZOS3);
        }

        private void Spline36MenuItem_Click(object sender, EventArgs e)
        {
            SetInterporate(SettingsMain.InterpolateModes.SPLINE36);
        }

        private void SetInterporate(SettingsMain.InterpolateModes sm)
        {
            Setting.INTERPOLATE_MODE = sm;
            // Unlike most redraws in this file, the third argument is always true here rather than
            // Setting.WINDOW_FIXED.
            LoadSetImage(fileList.SelectedIndex, false, true);
        }

        private void SetMenuCheck(ToolStripMenuItem mi, bool check, bool unCheckedIsNull = false)
        {
            // When unCheckedIsNull is true, an unchecked item shows no image at all. The
            // radio-style groups below use this so that only the selected choice carries a mark.
            Image img = unCheckedIsNull ? null : Resources.menuItem_UnChecked;
            mi.Image = check ? Resources.menuItem_Checked : img;
        }

        private void PicBox1_MouseHover(object sender, EventArgs e)
        {
            picBox1.Focus();
            if(null == mouseHoverEv)
            {
                mouseHoverEv = new EventHandler(ListViewThum_MouseHover);
                listViewThum.MouseHover += mouseHoverEv;
            }
        }

        private void DispMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Marks are refreshed each time the drop-down opens, so changes made through the
            // context menu or by mouse functions show up here too.
            SetMenuCheck(this.OsdButtonDispMenuItem, Setting.SHOW_OSDBUTTON);
            SetMenuCheck(this.ShowMenuBarMenuItem, menuStrip.Visible);
            SetMenuCheck(this.ShowStatusBarMenuItem, statusDisplay.Visible);
            SetMenuCheck(this.EnableGirAnimeMenuItem, Setting.ENABLE_GIF_ANIME);
        }

        private void SettingMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            SetMenuCheck(this.LimitZoomMenuItem, Setting.LIMIT_ZOOM);
            SetMenuCheck(this.LimitLoopMenuItem, Setting.FORBIT_LOOP);
            SetMenuCheck(this.FixWindowMenuItem, Setting.WINDOW_FIXED);
            SetMenuCheck(this.MonitorFileChangesMenuItem, Setting.MONITOR_FILE_CHANGES);
        }

        private void DisplayModeMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Each comparison checks one display mode, so exactly one item in this group is
            // marked.
            SetMenuCheck(this.SingleMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.Single, true);
            SetMenuCheck(this.LRMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.LR, true);
            SetMenuCheck(this.RLMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.RL, true);
            SetMenuCheck(this.LR_OddMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.LR_fromOdd, true);
            SetMenuCheck(this.RL_OddMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.RL_fromOdd, true);
            SetMenuCheck(this.AutoLRMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_LR, true);
            SetMenuCheck(this.AutoRLMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_RL, true);
            SetMenuCheck(this.AutoLR_OddMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_LR_fromOdd, true);
            SetMenuCheck(this.AutoRL_OddMenuItem, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_RL_fromOdd, true);
        }

        private void SortMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            SetMenuCheck(this.SortByNameMenuItem, fileList.SortMode == ImgList.SortModes.NAME, true);
            SetMenuCheck(this.SortBySizeMenuItem, fileList.SortMode == ImgList.SortModes.SIZE, true);
            SetMenuCheck(this.SortByDateMenuItem, fileList.SortMode == ImgList.SortModes.DATE, true);
            SetMenuCheck(this.SortByKindMenuItem, fileList.SortMode == ImgList.SortModes.KIND, true);
        }

        private void InterporateMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            SetMenuCheck(this.nearestMenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.NEAREST_NEIGHBOR, true);
            SetMenuCheck(this.bilinearWithFilterMenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.BI_LINEAR, true);
            SetMenuCheck(this.biCubicWithFilterMenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.BI_CUBIC, true);
            SetMenuCheck(this.lanczos3MenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.LANCZOS3, true);
            SetMenuCheck(this.spline36MenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.SPLINE36, true);
        }

        private void HelpMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            SetMenuCheck(CheckUpdateMenuItem, Setting.CHECK_UPDATE);
        }

        private void FormContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // The context menu repeats the marks of the Display, Setting, Display Mode, Sort and
            // interpolation menus, so its checks must be kept in step with those handlers.
            SetMenuCheck(this.ContextResume, Setting.RESUME_LOAD_HISTORY);
            SetMenuCheck(this.ContextOSDDisp, Setting.SHOW_OSDBUTTON);
            SetMenuCheck(this.ContextShowMenubar, menuStrip.Visible);
            SetMenuCheck(this.ContextShowStatusbar, statusDisplay.Visible);
            SetMenuCheck(this.ContextEnableGifAnime, Setting.ENABLE_GIF_ANIME);
            SetMenuCheck(this.ContextLimitZoom, Setting.LIMIT_ZOOM);
            SetMenuCheck(this.ContextLimitLoop, Setting.FORBIT_LOOP);
            SetMenuCheck(this.ContextFitToWindow, Setting.WINDOW_FIXED);
            SetMenuCheck(this.ContextFileChanges, Setting.MONITOR_FILE_CHANGES);
            SetMenuCheck(this.ContextSingle, Setting.DISP_MODE == SettingsMain.DisplayModes.Single, true);
            SetMenuCheck(this.ContextLR, Setting.DISP_MODE == SettingsMain.DisplayModes.LR, true);
            SetMenuCheck(this.ContextRL, Setting.DISP_MODE == SettingsMain.DisplayModes.RL, true);
            SetMenuCheck(this.ContextLR_Odd, Setting.DISP_MODE == SettingsMain.DisplayModes.LR_fromOdd, true);
            SetMenuCheck(this.ContextRL_Odd, Setting.DISP_MODE == SettingsMain.DisplayModes.RL_fromOdd, true);
            SetMenuCheck(this.ContextAutoLR, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_LR, true);
            SetMenuCheck(this.ContextAutoRL, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_RL, true);
            SetMenuCheck(this.ContextAutoLR_Odd, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_LR_fromOdd, true);
            SetMenuCheck(this.ContextAutoRL_Odd, Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_RL_fromOdd, true);
            SetMenuCheck(this.ContextSortByName, fileList.SortMode == ImgList.SortModes.NAME, true);
            SetMenuCheck(this.ContextSortBySize, fileList.SortMode == ImgList.SortModes.SIZE, true);
            SetMenuCheck(this.ContextSortByDate, fileList.SortMode == ImgList.SortModes.DATE, true);
            SetMenuCheck(this.ContextSortByKind, fileList.SortMode == ImgList.SortModes.KIND, true);

            SetMenuCheck(this.ContextNearestMenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.NEAREST_NEIGHBOR, true);
            SetMenuCheck(this.ContextBilinearWithFilterMenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.BI_LINEAR, true);
            SetMenuCheck(this.ContextBicubicWfilterMenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.BI_CUBIC, true);
            SetMenuCheck(this.ContextLanczos3MenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.LANCZOS3, true);
            SetMenuCheck(this.ContextSpline36MenuItem, Setting.INTERPOLATE_MODE == SettingsMain.InterpolateModes.SPLINE36, true);
        }

        private void MouseFunctionMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current button table and wheel sensitivity, and the using
            // declaration disposes it when the method ends.
            using var mouseFunctionWindow = new MouseFunctionWindow(
                this.MouseButtonFunctions.Buttons, this.Setting.WHEEL_SENSIBILITY);

            mouseFunctionWindow.StartPosition = FormStartPosition.CenterParent;
            mouseFunctionWindow.TopMost = true;

            // New settings are taken only on OK. Any other result leaves the table and sensitivity
            // as they were.
            if(DialogResult.OK == mouseFunctionWindow.ShowDialog())
            {
                this.MouseButtonFunctions.Buttons = mouseFunctionWindow.MouseButtonFunctions;
                this.Setting.WHEEL_SENSIBILITY = mouseFunctionWindow.WheelSensibility;
            }
        }

        private void PrintImageMenuItem_Click(object sender, EventArgs e)
        {
            // Printing works from the zoomed image, so nothing happens until one has been
            // produced.
            if(null == ImgDatas.ZoomedImage) return;

            var pd = new PrintDocument();
            // Landscape is chosen only when the image is strictly wider than it is tall; a square
            // image prints in portrait.
            pd.DefaultPageSettings.Landscape = ImgDatas.ZoomedImage.Width > ImgDatas.ZoomedImage.Height;
            pd.DefaultPageSettings.Color = true;
            // With OriginAtMargins set, the page Graphics origin is the top-left of the margins,
            // which is why Pd_PrintPage draws at 0,0.
            pd.OriginAtMargins = true;
            pd.PrintPage += new PrintPageEventHandler(Pd_PrintPage);

            var ppd = new PrintDialog();
            ppd.Document = pd;
            ppd.UseEXDialog = true;
            if(DialogResult.OK == ppd.ShowDialog())
                pd.Print();
        }

        private void ResizeMenuItem_Click(object sender, EventArgs e)
        {
            // When exactly two images are loaded, the resize is refused with a message.
            if(2 == ImgDatas.NativeImage.Where(d=>d != null).Count())
            {
                MessageBox.Show(Resources.MSG_MULTI_PIC_NOT_SUPPORTED);
                return;
            }

            Image img = null;
            int no = -1;

            // The first non-null slot is taken, and its index is kept so the resized result goes
            // back into the same slot.
            for(int i = 0; i < ImgDatas.NativeImage.Length; i++)
            {
                if(null != ImgDatas.NativeImage[i])
                {
                    img = ImgDatas.NativeImage[i];
                    no = i;
                    break;
                }
            }

            if(null == img) return;

            using var resizeWindow = new ResizeWindow(img, fileList.SelectedName, FileExt);
            resizeWindow.TopMost = true;
            resizeWindow.ShowDialog();

            // OutImage stays null unless the dialog produced a result; otherwise the image is
            // replaced and the view is redrawn.
            if(null != resizeWindow.OutImage)
            {
                ImgDatas.NativeImage[no] = resizeWindow.OutImage;
                LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
            }
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The page is built as a bitmap the size of the margin bounds. The image is then drawn
            // into it at the smaller of the two scale factors and centred.
            if(null == ImgDatas.ZoomedImage) return;
            using (var img = GetPrintImage())
            {
                var rec = e.MarginBounds;
                using (var rImg = new Bitmap(rec.Width, rec.Height))
                {
                    using (var graphics = Graphics.FromImage(rImg))
                    {
                        var scalW = (double)rImg.Width / img.Width;
                        var scalH = (double)rImg.Height / img.Height;
                        // Taking the smaller factor keeps the aspect ratio and fits both sides.
                        // For a 700x1000 area and a 1400x1000 image, scalW is 0.5 and scalH is
                        // 1.0, so the image is drawn at 700x500 with a vertical offset of 250.
                        var scalC = Math.Min(scalW, scalH);

                        var width = (int)(scalC * img.Width);
                        var height = (int)(scalC * img.Height);
                        var rect = new Rectangle(
                            (rImg.Width - width) / 2, (rImg.Height - height) / 2,
                            width, height);
                        graphics.DrawImage(img, rect);
                        e.Graphics.DrawImage(rImg, 0, 0);
                    }
                }
                // Everything fits on one page, so printing ends after this call.
                e.HasMorePages = false;
            }
        }

        private Image GetPrintImage()
        {
            // A zero-width or zero-height range means no selection, so the whole concatenated
            // image is printed. The non-short-circuit | evaluates both tests but gives the same
            // result as ||.
            if(0 == range.Width | 0 == range.Height)
            {
                ImageProcess.ConcatImage(ImgDatas.NativeImage, out Image output_img);
                return output_img;
            }

            ImageProcess.ConcatImage(ImgDatas.NativeImage, out Image all);

            // The range is in zoomed-image coordinates and is scaled by the width ratio into
            // concatenated native coordinates. For example, with a native width of 2000 and a
            // zoomed width of 1000, the rate is 2 and a range of (100,50,300,200) becomes
            // (200,100,600,400). The same ratio is applied to the vertical values.
            var rate = (double)all.Width / ImgDatas.ZoomedImage.Width;
            var x = (int)(range.X * rate);
            var y = (int)(range.Y * rate);
            var w = (int)(range.Width * rate);
            var h = (int)(range.Height * rate);

            ImageProcess.TrimImage(all, out Image outputImg, x, y, w, h);
            // The full concatenated image is needed only for trimming, so it is disposed here. The
            // trimmed result belongs to the caller, which disposes it through using.
            all.Dispose();
            return outputImg;
        }

        private void ListViewThum_SizeChanged(object sender, EventArgs e)
        {
            // The view is redrawn only when the visible thumbnail list has actually changed width.
            // Storing the width first stops repeated events for the same width from redrawing
            // again.
            if(listViewThum.Visible && listViewWidth != listViewThum.Width)
            {
                listViewWidth = listViewThum.Width;
                LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
            }
        }

        private void CreateArchiveMenuItem_Click(object sender, EventArgs e)
        {
            if(0 == fileList.Count)
            {
                MessageBox.Show(Resources.MSG_NO_DATA_LOADED);
                return;
            }

            var loadObj = fileList.LoadObject;
            // Archives and clipboard contents are refused here with a message, so only other load
            // sources reach the merge window.
            if(ImgList.LoadObjects.NORMAL_ARCHIVE == loadObj || ImgList.LoadObjects.CLIPBOARD == loadObj)
            {
                MessageBox.Show(Resources.MSG_NOT_SUPPORTED_CLIP);
                return;
            }

            using (var mergeWindow = new MergeWindow(fileList, this))
            {
                mergeWindow.StartPosition = FormStartPosition.CenterParent;
                mergeWindow.TopMost = true;
                mergeWindow.ShowDialog();
            }
        }

        private void MainForm_ResizeBegin(object sender, EventArgs e)
        {
            ResizeInProgress = true;
            // The interpolation mode is saved here so MainForm_ResizeEnd can restore it after the
            // drag.
            interpolateBeforeResize = Setting.INTERPOLATE_MODE;
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // The whole handler is skipped while size-change handling is disabled through
            // EventFlags.
            if(EventFlags.SizeChange_Disabled) return;

            if(ResizeInProgress)
            {
                // During a drag, each redraw uses nearest-neighbour interpolation. The setting
                // itself is overwritten, which is why ResizeBegin saved the previous mode.
                Setting.INTERPOLATE_MODE = SettingsMain.InterpolateModes.NEAREST_NEIGHBOR;
            }

            // fileList is checked because this handler can run before a list exists.
            if(null != fileList)
            {
                LoadSetImage(fileList.SelectedIndex, false, true);
            }

            // Size changes that happen outside a drag, such as maximising, are saved straight
            // away. A minimised window's size is never saved.
            if (!ResizeInProgress && FormWindowState.Minimized != WindowState)
            {
                Setting.WINDOW_FIXED_SIZE = Size;
            }
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            ResizeInProgress = false;
            // The saved mode is restored before the final redraw, so the finished size is drawn at
            // full quality. This relies on ResizeBegin having run first.
            Setting.INTERPOLATE_MODE = interpolateBeforeResize;
            Setting.WINDOW_FIXED_SIZE = Size;
            LoadSetImage(fileList.SelectedIndex, false, true);
        }

        private void FileDeleted(object sender, FileSystemEventArgs e)
        {
            // File-system notifications can arrive on a worker thread. They are passed
            // synchronously to the UI thread and handled there, because the list and controls must
            // be touched only on that thread.
            if(InvokeRequired)
            {
                Invoke(new FileSystemEventHandler(FileDeleted), sender, e);
                return;
            }
            // The deleted path is removed first, then the list is reloaded while keeping the
            // current selection name.
            fileList.DeleteList(e.FullPath);
            ReloadList(fileList.SelectedName);
        }

        private void FileRenamed(object sender, RenamedEventArgs e)
        {
            if(InvokeRequired)
            {
                Invoke(new RenamedEventHandler(FileRenamed), sender, e);
                return;
            }
            // 書庫ファイルの名前が変更された（保存時の一時的な名前変更なら元の名前のまま）
            if(fileList.ArcFilePath == e.OldFullPath)
            {
                // A File.Exists check on the old path tells a temporary rename apart from a real
                // one. If the old file is back, the archive is reloaded from its old path;
                // otherwise it is loaded from the new one, and the current selection name is kept
                // either way.
                GetFilesListAndLoadImage(File.Exists(e.OldFullPath) ? e.OldFullPath : e.FullPath, fileList.SelectedName);
            }
            // 表示していたファイルが変更された
            else if(fileList.SelectedName == e.OldFullPath)
            {
                // 表示をしていたファイルを維持したままリストを再読込
                ReloadList(e.FullPath);
            }
            else
            {
                // リストを再読込
                ReloadList(fileList.SelectedName);
            }
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="disposing">true if disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The owned resources are released only when disposing is true and components is not
            // null. Each field is set to null after disposal, so a second Dispose call skips it.
            if(disposing)
            {                
                if(components != null)
                {
                    if(null != fileList)
                    {
                        fileList.Dispose();
                        fileList = null;
                    }
                    if(null != this.nullImg)
                    {
                        nullImg.Dispose();
                        nullImg = null;
                    }
                    if(null != this.susie)
                    {
                        this.susie.Dispose();
                        this.susie = null;
                    }
                    if(null != thum)
                    {
                        thum.Dispose();
                        thum = null;
                    }
                    if(null != aniMs)
                    {
                        // The animation object is closed before it is disposed.
                        aniMs.Close();
                        aniMs.Dispose();
                        aniMs = null;
                    }

                    components.Dispose();
                }
            }

            // The base form is always disposed, whatever the branches above did.
            base.Dispose(disposing);
        }
    }
}
