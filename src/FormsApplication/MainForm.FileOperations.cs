/*
 * Implements the main form's file commands: copying, moving and deleting the shown images, whether
 * they come from plain files, folders, zip archives or other archives, plus saving or clipboarding
 * the view, building a desktop wallpaper, full-screen and slideshow toggles, and file-watcher
 * setup. Copy, Move and Delete share one pipeline. CheckEditAvailability gates the command by
 * operation and fileList.LoadObject, GetCurrentLoadedFiles turns the ImgDatas.LoadNumber slots
 * into paths or entry keys, GetSourceFiles lets the user narrow a two-image spread, and
 * GetDestinationFiles asks for a folder and pairs each source with a target there. Wallpaper,
 * clipboard and save output all honour the selection `range`, which is in zoomed-image pixels and
 * is rescaled when full-size output is wanted. User choices that persist between calls live in
 * fields such as previousDest, clipDeColor, clipOrgSize, saveOrgSize and slideTime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;
using FormsApplication.Properties;
using FormsApplication.ChildForms;
using FormsApplication.Win32;
using FormsApplication.ProcessingClasses;
using Microsoft.Win32;
using Ionic.Zip;
using SharpCompress.Common;
using SharpCompress.Archives;
using SharpCompress.Readers;

namespace FormsApplication
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Copies the displayed file or files into a folder the user picks, with one strategy per
        /// load source. Every loop runs to the shorter of the two lists, so an empty destination
        /// list from a canceled folder dialog copies nothing.
        /// </summary>
        public void CopyTo()
        {
            // Returns when no LoadNumber slot is in use, when the source is the clipboard (a
            // message is shown) or when nothing is loaded.
            if (!CheckEditAvailability(EDITTYPE.COPY))
            {
                return;
            }

            // ソースファイル一覧

            var sourceFile = GetSourceFiles(GetCurrentLoadedFiles(this.fileList, ImgDatas.LoadNumber), ChildForms.TargetWindow.Usages.COPY);
            // An empty list here means the TargetWindow was canceled.
            if (sourceFile.Count == 0)
            {
                return;
            }

            // ソースファイルと対になるデスティネーションファイル一覧

            var destFile = GetDestinationFiles(sourceFile);

            // ファイルのコピーを行う

            switch (fileList.LoadObject)
            {
                // Plain files go through the shell-style copy with all dialogs.
                // UICancelOption.DoNothing makes a user cancel end that one copy quietly, and the
                // loop goes on to the next pair.
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    for (int i = 0; i < Math.Min(sourceFile.Count, destFile.Count); i++)
                    {
                        Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(sourceFile[i], destFile[i], Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                    }
                    break;
                // For zip sources, sourceFile holds entry names from ZipList. DotNetZip's Extract
                // recreates the entry's stored path under the given folder, so only the folder
                // part of destFile[i] is used here.
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                    for (int i = 0; i < Math.Min(sourceFile.Count, destFile.Count); i++)
                    {
                        fileList.Zip[sourceFile[i]].Extract(Path.GetDirectoryName(destFile[i]));
                    }
                    break;
                // Random-access archives: the first entry whose Key matches is written to a temp
                // file. That file is then copied with the same shell dialogs as plain files, so
                // overwrite prompts behave alike, and the temp file is removed afterwards. A
                // source with no matching entry is skipped.
                case ImgList.LoadObjects.NORMAL_ARCHIVE:
                    for (int i = 0; i < Math.Min(sourceFile.Count, destFile.Count); i++)
                    {
                        var ent = fileList.ArcList.Where(d => d.Key == sourceFile[i]).FirstOrDefault();
                        if (ent != null)
                        {
                            var tempPath = Path.GetTempFileName();
                            using (var stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                            {
                                ent.WriteTo(stream);
                            }
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(tempPath, destFile[i], Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                            System.IO.File.Delete(tempPath);
                        }
                    }
                    break;
                // Solid archives can only be decoded in order, so for each source the archive file
                // is reopened and scanned from its first entry. With two images selected, the
                // archive is read twice.
                case ImgList.LoadObjects.SOLID_ARCHIVE:
                    for (int i = 0; i < Math.Min(sourceFile.Count, destFile.Count); i++)
                    {
                        var tempPath = Path.GetTempFileName();
                        using (var fs = new FileStream(fileList.ArcFilePath, FileMode.Open, FileAccess.Read))
                        {
                            using (var stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                            {
                                // ExtractAllEntries gives a forward-only reader. The break stops
                                // at the first entry with a matching key, and the using blocks
                                // close both streams before the copy.
                                var reader = ArchiveFactory.OpenArchive(fs).ExtractAllEntries();
                                while (reader.MoveToNextEntry())
                                {
                                    if (reader.Entry.Key == sourceFile[i])
                                    {
                                        reader.WriteEntryTo(stream);
                                        break;
                                    }
                                }
                            }
                        }
                        Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(tempPath, destFile[i], Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                        System.IO.File.Delete(tempPath);
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves the displayed file or files to a chosen folder. CheckEditAvailability lets MOVE
        /// through only for IMAGE, DIRECTORY and ZIP_ARCHIVE, which is why the switch has no other
        /// archive cases.
        /// </summary>
        public void MoveTo()
        {
            // すでに読み込んでるファイルがない場合 または、クリップボードからの場合はコピーしない

            if (!CheckEditAvailability(EDITTYPE.MOVE))
            {
                return;
            }

            var sourceFile = GetSourceFiles(GetCurrentLoadedFiles(fileList, ImgDatas.LoadNumber), ChildForms.TargetWindow.Usages.MOVE);
            if (sourceFile.Count == 0)
            {
                return;
            }

            var destFile = GetDestinationFiles(sourceFile);

            // ファイルの移動を行う

            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    for (int i = 0; i < Math.Min(sourceFile.Count, destFile.Count); i++)
                    {
                        // The File.Exists check below, not the return value, decides whether a
                        // file has left its place. Only then is it removed from the in-memory
                        // list.
                        Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(sourceFile[i], destFile[i], Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                        // 取り消されたときはファイルが元の場所に残るので、一覧からも外さない
                        if (!File.Exists(sourceFile[i])) this.fileList.DeleteList(sourceFile[i]);
                    }
                    // When MONITOR_FILE_CHANGES is set, the list is not reloaded here.
                    if (!Setting.MONITOR_FILE_CHANGES)
                    {
                        this.ReloadList(fileList.SelectedName);
                    }
                    break;
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                    // A zip move is an extract followed by removing the entry from the archive and
                    // from fileList. The entries go into the chosen folder under their stored
                    // paths, as in CopyTo.
                    for (int i = 0; i < Math.Min(sourceFile.Count, destFile.Count); i++)
                    {
                        // 展開して、その時のTempファイルをセットする
                        ZipEntry file = fileList.Zip[sourceFile[i]];
                        file.Extract(Path.GetDirectoryName(destFile[i]));
                        fileList.Zip.RemoveEntry(file);
                        fileList.DeleteList(sourceFile[i]);
                    }
                    // リストを更新して、すぐに表示を更新する
                    fileList.Zip.Save();
                    // Reloads at the previous SelectedName so the view stays near where it was
                    // after the entries were removed.
                    this.ReloadList(fileList.SelectedName);
                    break;

            }
        }

        /// <summary>
        /// Deletes the shown files after one confirmation for the whole selection. Plain files go
        /// to the recycle bin, while zip entries are removed from the archive itself.
        /// </summary>
        public void Delete()
        {
            if (!CheckEditAvailability(EDITTYPE.DELETE))
            {
                return;
            }

            var sourceFile = GetSourceFiles(GetCurrentLoadedFiles(this.fileList, ImgDatas.LoadNumber), ChildForms.TargetWindow.Usages.DELETE);
            if (sourceFile.Count == 0)
            {
                return;
            }

            if (MessageBox.Show(Resources.MSG_CONFIRM_TO_DELETE, Resources.STR_COMFIRM, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    for (int i = 0; i < sourceFile.Count; i++)
                    {
                        try
                        {
                            // UICancelOption.ThrowException turns a user cancel into
                            // OperationCanceledException. Catching it keeps the canceled file in
                            // the list, skips its DeleteList and goes on with the next file.
                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(sourceFile[i], Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.ThrowException);
                            this.fileList.DeleteList(sourceFile[i]);
                        }
                        catch (OperationCanceledException) { }
                    }
                    if (!Setting.MONITOR_FILE_CHANGES)
                    {
                        this.ReloadList(fileList.SelectedName);
                    }
                    break;
                // Zip entries are removed in memory, and the single Save after the loop rewrites
                // the archive once, so the removal is permanent and does not pass through the
                // recycle bin.
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                    for (int i = 0; i < sourceFile.Count; i++)
                    {
                        var ze = fileList.Zip[sourceFile[i]];
                        fileList.Zip.RemoveEntry(ze);
                        fileList.DeleteList(sourceFile[i]);
                    }
                    // リストを更新して、すぐに表示を更新する
                    fileList.Zip.Save();
                    this.ReloadList(fileList.SelectedName);
                    break;
            }
        }

        // ImageInfoViewForm に データを送る
        public void ShowImageInfo()
        {
            // Only sends data when the histogram window exists and has not been closed and
            // disposed.
            if (HistogramWnd != null && !HistogramWnd.IsDisposed)
            {
                HistogramWnd.SetImageInfos(GetCurrentFileNames(), GetCurrentImages());                           // ヒストグラムウィンドウが開いていたら、ColorInfoを変更して表示する
            }
        }

        // 画像情報を表示される画像と, 連続表示の場合は裏に表示される画像の情報の配列を送る
        public string[] GetCurrentFileNames()
        {
            // Returns one name per LoadNumber slot, so position 0 describes the front image and
            // position 1 the one behind it.
            var dest = new List<string>();

            // The clipboard has no file names, so a fixed label and an empty second slot are
            // returned.
            if (fileList.LoadObject == ImgList.LoadObjects.CLIPBOARD)
            {
                dest.Add("クリップボード");
                dest.Add(String.Empty);
            }
            else
            {
                // Example: with LoadNumber {3, -1} and ten files, the result is {Files[3], ""}.
                // Both -1 and any out-of-range index become an empty string.
                foreach (var i in ImgDatas.LoadNumber)
                {
                    // リストがインデックスの値を持っていない場合はnull.文字列に入れれないので、空でお茶を濁す。
                    if (0 <= i && i < fileList.Count)
                    {
                        dest.Add(fileList.Files[i]);
                        continue;
                    }
                    dest.Add(String.Empty);
                }
            }

            return dest.ToArray();
        }

        public Image[] GetCurrentImages()
        {
            // Returns the shared array itself, so callers see the same images the form displays.
            return ImgDatas.NativeImage;
        }

        // ロードする画像の種類を返す 
        public ImgList.LoadObjects PredictLoadObject(string path_)
        {
            // Classifies a path without loading it. Folders win first. An existing file is then
            // checked by its upper-cased extension, so "a.Zip" gives ".ZIP": the zip extension
            // comes first, then other archive extensions, and anything else counts as an image. A
            // missing path gives NONE, and SOLID_ARCHIVE and CLIPBOARD are never returned here.
            if (Directory.Exists(path_))
            {
                return ImgList.LoadObjects.DIRECTORY;
            }
            else if (System.IO.File.Exists(path_))
            {
                var ext = Path.GetExtension(path_).ToUpper();
                if (ext == FileExt.ZIP_EXT)
                {
                    return ImgList.LoadObjects.ZIP_ARCHIVE;
                }
                if (FileExt.IsArchive(ext))
                {
                    return ImgList.LoadObjects.NORMAL_ARCHIVE;
                }
                else
                {
                    return ImgList.LoadObjects.IMAGE;
                }
            }
            else
            {
                return ImgList.LoadObjects.NONE;
            }
        }

        public bool IsExtImage(string ext_)
        {
            // Upper-cases the extension before looking it up, so ".jpg" and ".JPG" give the same
            // answer. It is true when either SUSIE_EXT or IMG_EXT contains it.
            return (FileExt.SUSIE_EXT.IndexOf(ext_.ToUpper()) >= 0 || (FileExt.IMG_EXT.IndexOf(ext_.ToUpper()) >= 0));
        }

        public void ShowSetWallPaperDialog()
        {
            // Tells the dialog whether either of the first two native image slots holds an image.
            var cDialog = new SetWallDialog(ImgDatas.NativeImage[0] != null || ImgDatas.NativeImage[1] != null);

            // メインフォームの位置に合わせる
            cDialog.TopMost = true;
            cDialog.StartPosition = FormStartPosition.CenterParent;
            cDialog.TopMost = true;
            cDialog.ShowDialog();
        }

        // swD を元に壁紙を作る
        public void CreateWallPaper(SetWallDialog swD)
        {
            // Builds a screen-sized BMP from the native images, cropped to the selection if there
            // is one, and then registers it as the desktop wallpaper.
            Image tmpZoomedImage = null;

            // ConcatImage joins the full-resolution native images, so the wallpaper is not built
            // from the zoomed picture.
            ImageProcess.ConcatImage(ImgDatas.NativeImage, out tmpZoomedImage);

            var path = swD.WallPath;
            Image wallpaper = new Bitmap(tmpZoomedImage);
            // A zero width or zero height in range means no selection, and the whole image is
            // used.
            if (this.range.Width != 0 & this.range.Height != 0)
            {
                // 切り出しを行う

                // zoom前のイメージとzoom済みのイメージの倍率を計算してそれをzoom前のイメージに適用する。
                // （切り出し時にズームしたイメージを再ズームするのはおかしい）
                double dw = (double)tmpZoomedImage.Width / ImgDatas.ZoomedImage.Width;

                int x = (int)(dw * range.X);
                int y = (int)(dw * range.Y);
                int width = (int)(dw * range.Width);
                int height = (int)(dw * range.Height);


                // Keeps the uncropped bitmap so it can be disposed once TrimImage has produced the
                // cropped one into wallpaper.
                var whole = wallpaper;
                ImageProcess.TrimImage(whole, out wallpaper, x, y, width, height);
                whole.Dispose();

            }

            // wallpaperにデータが入っている。

            PositionCalculation.Positions pos = swD.Position;

            // The canvas matches the primary screen and is first filled with the system desktop
            // colour, so the margins around the picture have that colour.
            var bgSize = Screen.PrimaryScreen.Bounds.Size;

            using (var bgColor = new SolidBrush(SystemColors.Desktop))
            {
                using (var newImagePic = new System.Drawing.Bitmap(bgSize.Width, bgSize.Height))
                {
                    // 分割撮りの時の1サイズ
                    var clipSize = new Size(wallpaper.Width, wallpaper.Height);


                    // 背景色をデスクトップ背景色で塗りつぶして、
                    using (var newGraphic = Graphics.FromImage(newImagePic))
                    {
                        // 背景色で塗りつぶす
                        newGraphic.FillRectangle(bgColor, newGraphic.VisibleClipBounds);




                        // サイズが被らないように調整
                        double scrn_aspect_w = (double)(bgSize.Width) / clipSize.Width;
                        // Example on a 1920x1080 screen with an 800x600 image: the width ratio is
                        // 2.4 and the height ratio 1.8. FitAll takes 1.8 and draws 1440x1080.
                        // Otherwise the ratio is capped at 1.0, so the image stays 800x600 and is
                        // only ever shrunk to fit.
                        double scrn_aspect_h = (double)(bgSize.Height) / clipSize.Height;
                        double ratio;
                        if (swD.FitAll)
                        {
                            ratio = Math.Min(scrn_aspect_w, scrn_aspect_h);
                        }
                        else
                        {
                            ratio = Math.Min(scrn_aspect_w, Math.Min(scrn_aspect_h, 1.0));
                        }
                        Size wp_size = new Size((int)(clipSize.Width * ratio), (int)(clipSize.Height * ratio));

                        // H_Align and V_Align place the scaled image on the screen-sized canvas
                        // according to the position chosen in the dialog.
                        var wp_point = new Point(PositionCalculation.H_Align(pos, bgSize, wp_size), PositionCalculation.V_Align(pos, bgSize, wp_size));


                        newGraphic.DrawImage(wallpaper, wp_point.X, wp_point.Y, wp_size.Width, wp_size.Height);

                        // ファイルに出力する。
                        newImagePic.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
            }
            wallpaper.Dispose();
            tmpZoomedImage.Dispose();
            // Registration happens after the file is saved and the bitmaps are released, so
            // Windows reads the finished file.
            RegistWallPaper(swD);
            MessageBox.Show(String.Format(Resources.MSG_CREATED_WALLPAPER, path));
        }


        /// <summary>
        /// Points Windows at WallPath, or passes an empty path when that file does not exist.
        /// </summary>
        public void RegistWallPaper(SetWallDialog swD)
        {
            StringBuilder sb;

            if (File.Exists(swD.WallPath))
            {
                sb = new StringBuilder(swD.WallPath);
            }
            else
            {
                sb = new StringBuilder(string.Empty);
            }
            using (RegistryKey cKey = global::Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Control Panel\\Desktop"))
            {
                // TileWallpaper 0 with WallpaperStyle 0 means centred and untiled, so the
                // screen-sized bitmap appears exactly as it was drawn.
                cKey.SetValue("TileWallpaper", 0);
                cKey.SetValue("WallpaperStyle", 0);

                // 壁紙ファイルを指定して、SystemParametersInfo関数をコールする
                User32.SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, sb, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
            }
        }
        #region private methods

        /// <summary>
        /// Decides per operation whether the current source can be edited. COPY and DELETE_ALL
        /// accept every source except CLIPBOARD, which shows a message, and NONE. MOVE, DELETE and
        /// RENAME accept only IMAGE, DIRECTORY and ZIP_ARCHIVE, and every other source except NONE
        /// gets a message. Any other EDITTYPE is refused.
        /// </summary>
        private bool CheckEditAvailability(EDITTYPE type)
        {
            // ImgDatas.LoadNumber の値に-1以外がない場合、帰る。
            if (ImgDatas.LoadNumber.Where(d => d != -1).Count() == 0)
            {
                return false;

            }

            switch (type)
            {
                case EDITTYPE.COPY:
                case EDITTYPE.DELETE_ALL:
                    switch (fileList.LoadObject)
                    {
                        case ImgList.LoadObjects.CLIPBOARD:
                            MessageBox.Show(Resources.MSG_NOT_SUPPORTED_CLIP);
                            return false;
                        case ImgList.LoadObjects.NONE:
                            return false;
                        default:
                            return true;
                    }

                case EDITTYPE.MOVE:
                case EDITTYPE.DELETE:
                case EDITTYPE.RENAME:
                    switch (fileList.LoadObject)
                    {
                        case ImgList.LoadObjects.IMAGE:
                        case ImgList.LoadObjects.DIRECTORY:
                        case ImgList.LoadObjects.ZIP_ARCHIVE:
                            return true;
                        case ImgList.LoadObjects.NONE:
                            return false;
                        default:
                            MessageBox.Show(Resources.MSG_NOT_SUPPORTED_CLIP_AND_ARCHIVE);
                            return false;
                    }
                default: return false;
            }
        }

        /// <summary>
        /// Deletes the whole current folder or archive file to the recycle bin after moving the
        /// viewer to a neighbouring entry in fileList.Directories.
        /// </summary>
        private void DeleteAll()
        {
            if (!CheckEditAvailability(EDITTYPE.DELETE_ALL))
            {
                return;
            }
            switch (fileList.LoadObject)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    if (MessageBox.Show(Resources.MSG_CONFIRM_TO_DELETE_ALL_FILES ,Resources.STR_COMFIRM, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // サブフォルダがないか調べる。あったら消せない
                    if (System.IO.Directory.GetDirectories(fileList.CurrentDir).Count() > 0)
                    {
                        MessageBox.Show(Resources.MSG_ERROR_SUBDIR_EXISTS);
                        return;
                    }

                    // Sets CacheStop before the list changes folder.
                    fileList.CacheStop = true;
                    var deletedDir = fileList.CurrentDir;
                    var nextDir = string.Empty;

                    // フォルダ移動情報の中から現在のフォルダを消す
                    int index = fileList.Directories.IndexOf(deletedDir);

                    // もし消すフォルダがリストの最後にいたら一個前へいくようにIndexを変更する
                    if (index == fileList.Directories.Count - 1)
                    {
                        index--;
                    }

                    // 次読み込むdirectory名を取得して
                    fileList.Directories.Remove(fileList.CurrentDir);
                    if (index >= 0)
                    {
                        nextDir = fileList.Directories[index];
                    }
                    
                    // ファイルを読み込むための情報をセットしておく（ファイルを削除する前にしておかなければならない）
                    this.GetFilesListAndLoadImage(nextDir, null);

                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(deletedDir, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);

                    // Removes deletedDir again if it is back in Directories after the load and the
                    // delete, so it does not stay as a navigation target.
                    if (fileList.Directories.IndexOf(deletedDir) >= 0)
                    {
                        fileList.Directories.Remove(deletedDir);
                    }


                    break;

                case ImgList.LoadObjects.ZIP_ARCHIVE:
                case ImgList.LoadObjects.NORMAL_ARCHIVE:
                case ImgList.LoadObjects.SOLID_ARCHIVE:
                    if (MessageBox.Show(Resources.MSG_CONFIRM_TO_DELETE_ALL_ARCHIVE, Resources.STR_COMFIRM, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Same neighbour choice as the folder case, but the Directories entry is the
                    // archive's own path.
                    fileList.CacheStop = true;
                    var deletedArchive = fileList.ArcFilePath;
                    // Zipファイルストリーム開放
                    fileList.CloseArchive();
                    var nextDir2 = string.Empty;

                    // フォルダ移動情報の中から現在の.zipフォルダを消す
                    int index2 = fileList.Directories.IndexOf(deletedArchive);

                    // もし消すzipファイルがリストの最後にいたら一個前へいくようにIndexを変更する
                    if (index2 == fileList.Directories.Count - 1)
                    {
                        index2--;
                    }

                    // 次読み込むdirectory名を取得して
                    fileList.Directories.Remove(deletedArchive);
                    if (index2 >= 0)
                    {
                        nextDir2 = fileList.Directories[index2];
                    }

                    // ファイルを読み込むための情報をセットしておく（フォルダは.zipフォルダ以外なので、ファイルを削除する前にしておかなければならない）
                    this.GetFilesListAndLoadImage(nextDir2, null);

                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(deletedArchive, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                    if (fileList.Directories.IndexOf(deletedArchive) >= 0)
                    {
                        fileList.Directories.Remove(deletedArchive);
                    }
                    break;
            }
        }

        // 現在表示している画像のファイルのリストを得る
        private List<string> GetCurrentLoadedFiles(ImgList fileList_, int[] loadNumber_)
        {
            // Maps each LoadNumber slot other than -1 to the name the copy, move and delete steps
            // expect: a full path for files, the entry FileName for zip, and the entry Key for
            // other archives. Out-of-range slots are skipped, and the clipboard or NONE source
            // yields an empty list.
            var dest = new List<string>();

            Func<int, int, bool> inRange = (index, count) =>
            {
                return 0 <= index && index < count;
            };

            foreach (var i in loadNumber_.Where(d => d != -1))
            {
                switch (fileList_.LoadObject)
                {
                    case ImgList.LoadObjects.IMAGE:
                    case ImgList.LoadObjects.DIRECTORY:
                        if (inRange(i, fileList_.Files.Count))
                        {
                            dest.Add(fileList.Files[i]);
                        }
                        break;
                    case ImgList.LoadObjects.ZIP_ARCHIVE:
                        if (inRange(i, fileList_.ZipList.Count))
                        {
                            dest.Add(fileList_.ZipList[i].FileName);
                        }
                        break;
                    case ImgList.LoadObjects.NORMAL_ARCHIVE:
                        if (inRange(i, fileList_.ArcList.Count))
                        {
                            dest.Add(fileList_.ArcList[i].Key);
                        }
                        break;
                    case ImgList.LoadObjects.SOLID_ARCHIVE:
                        if (inRange(i, fileList_.SolidList.Count))
                        {
                            dest.Add(fileList_.SolidList[i].Key);
                        }
                        break;
                }
            }
            return dest;
        }

        // ターゲットウインドウを開いて、操作元を選択する
        private List<string> GetSourceFiles(List<string> files_, ChildForms.TargetWindow.Usages usage_)
        {
            // The TargetWindow is shown only when exactly two files are displayed, so the user can
            // pick which of them to act on. Cancel returns an empty list, and every caller treats
            // that as an abort.
            if (files_.Count == 2)
            {
                // 2ファイル以上のためターゲットウインドウを表示
                var tw = new ChildForms.TargetWindow(files_, usage_);

                // 選択した
                tw.TopMost = true;
                tw.StartPosition = FormStartPosition.CenterParent;
                if (tw.ShowDialog() == DialogResult.Cancel)
                {
                    return new List<string>();
                }
                return tw.SourceFiles;
            }

            // 1ファイルの場合
            return files_;
        }

        // コピー先フォルダを送りフォルダーダイヤログで選択、選択したフォルダと対になるファイルのリストを返す
        private List<string> GetDestinationFiles(List<string> sourceFiles_)
        {
            // Asks for a folder, starting at the last one chosen (kept in previousDest), and
            // returns destination paths in the same order as the sources. Canceling returns an
            // empty list.
            var dest = new List<string>();

            if (sourceFiles_.Count == 0)
            {
                return dest;
            }

            var fb = new FolderBrowserDialog();

            if (previousDest != String.Empty)
            {
                fb.SelectedPath = previousDest;
            }
            if (fb.ShowDialog() == DialogResult.Cancel)
            {
                // キャンセルしたら帰る
                return dest;
            }
            previousDest = fb.SelectedPath;

            foreach (string s in sourceFiles_)
            {
                // Example: source C:\img\a.jpg with folder C:\img maps onto itself, so a message
                // is shown and the whole operation is aborted. Archive entry keys are not full
                // paths, so they only take their file name part from here.
                if (s == System.IO.Path.Combine(fb.SelectedPath, System.IO.Path.GetFileName(s)))
                {
                    MessageBox.Show(Resources.MSG_SRC_AND_DEST_IS_SAME);
                    return new List<string>();
                }
                dest.Add(System.IO.Path.Combine(fb.SelectedPath, System.IO.Path.GetFileName(s)));
            }
            return dest;
        }

        // パス文字列を返す。
        private void ReturnPathStrings(string orgFile, out string dirName_, out string fileName_wo_Ext_, out string ext_)
        {
            // Splits a path into folder, base name and extension, for example C:\img\a.jpg into
            // C:\img, a and .jpg.
            dirName_ = Path.GetDirectoryName(orgFile);
            fileName_wo_Ext_ = Path.GetFileNameWithoutExtension(orgFile);
            ext_ = Path.GetExtension(orgFile);
        }

        /// <summary>
        /// Renames on disk and then puts the new path at the old one's position in Files, so list
        /// order and the selected index stay the same. Any exception shows one message naming both
        /// files.
        /// </summary>
        private void RenameFileProcess(string orgFile, string destFile, int index)
        {
            try
            {
                System.IO.File.Move(orgFile, destFile);
                fileList.Files[fileList.Files.IndexOf(orgFile)] = destFile;
            }
            catch
            {
                MessageBox.Show(String.Format(Resources.MSG_CANNOT_RENAME_FILE, Path.GetFileName(orgFile), Path.GetFileName(destFile)));
            }
        }

        // クリップボードに画像を送る
        private void SaveToClip()
        {
            // ページ消失等の読み込みエラーがあった場合は終了
            if (ImgDatas.ZoomedImage == null)
            {
                return;
            }

            // 脱色するかどうかを決める
            System.Drawing.Imaging.PixelFormat clipPixelFormat;
            bool clipOrgSize_;

            // The ClipConfirm dialog appears until the user ticks Remember. After that, the stored
            // clipDeColor and clipOrgSize are used without asking.
            if (!clipDeColor.HasValue)
            {
                var cConfirm = new ChildForms.ClipConfirm(clipDeColor, clipOrgSize);
                cConfirm.TopMost = true;
                cConfirm.ShowDialog();
                if (cConfirm.Remember == true)
                {
                    clipDeColor = cConfirm.DeColor;
                    clipOrgSize = cConfirm.OrgSize;
                }
                // Choosing decolour selects the 8bpp format, which below sends the image through
                // GetGifImage.
                clipPixelFormat = cConfirm.DeColor ? System.Drawing.Imaging.PixelFormat.Format8bppIndexed : System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                clipOrgSize_ = cConfirm.OrgSize;

            }
            else
            {
                clipPixelFormat = clipDeColor.Value ? System.Drawing.Imaging.PixelFormat.Format8bppIndexed : System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                clipOrgSize_ = clipOrgSize.Value;

            }

            // ページ消失等の読み込みエラーがあった場合は終了
            if (ImgDatas.ZoomedImage == null)
            {
                return;
            }

            // With no selection, either the concatenated full-size image or the zoomed image as
            // displayed goes to the clipboard.
            if (range.Width == 0 | range.Height == 0)
            {
                Image sImg;
                if (clipOrgSize_)
                {
                    ImageProcess.ConcatImage(ImgDatas.NativeImage, out sImg);
                }
                else
                {
                    sImg = ImgDatas.ZoomedImage;
                }
                try
                {
                    // Passing true keeps the data on the clipboard after the program exits. An
                    // ExternalException, raised when the clipboard cannot be opened, ends the
                    // method quietly.
                    Clipboard.SetDataObject(clipPixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed ? ImageProcess.GetGifImage(sImg) : sImg, true);
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                    return;
                }
                finally
                {
                    // 連結した原寸画像は表示中の画像ではないので解放する
                    if (clipOrgSize_) sImg.Dispose();
                }
            }
            else
            {
                Image sImg = null;

                if (clipOrgSize_)
                {
                    Image tmpBitmap;
                    ImageProcess.ConcatImage(ImgDatas.NativeImage, out tmpBitmap);
                    // calc ratio
                    double left, top, width, height;

                    // Same scaling as the wallpaper. Example: a 1200px full image over a 600px
                    // zoomed width gives aspect 2, so the selection (5,5,50,40) becomes
                    // (10,10,100,80).
                    double aspect = (double)tmpBitmap.Width / ImgDatas.ZoomedImage.Width;
                    left = range.X * aspect;
                    top = range.Y * aspect;
                    width = range.Width * aspect;
                    height = range.Height * aspect;


                    ImageProcess.TrimImage(tmpBitmap, out sImg, (int)left, (int)top, (int)width, (int)height);
                    tmpBitmap.Dispose();
                }
                else
                {
                    // Cropping the zoomed image uses range directly, because range is already in
                    // its coordinates.
                    ImageProcess.TrimImage(ImgDatas.ZoomedImage, out sImg, range.X, range.Y, range.Width, range.Height);
                }
                try
                {
                    Clipboard.SetDataObject(clipPixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed ? ImageProcess.GetGifImage(sImg) : sImg, true);
                }
                catch
                {
                    return;
                }
                finally
                {
                    // sImg is always a new cropped image in this branch, so it is always disposed.
                    sImg.Dispose();
                    sImg = null;
                }
            }
        }

        // 画像を保存する
        private void SaveAsImage()
        {
            if (ImgDatas.ZoomedImage == null)
            {
                return;
            }

            // Shows the save dialog first and asks the original-size question only after a file
            // has been chosen.
            var sfDialog = new SaveFileDialog();
            sfDialog.Filter = FileExt.SAVE_FILTER;
            sfDialog.AddExtension = true;
            sfDialog.FilterIndex = 0;
            sfDialog.ShowDialog();

            // FileNames is empty when the dialog was canceled.
            if (sfDialog.FileNames.Count() <= 0)
            {
                return;
            }

            bool saveOrgSize_;

            // オリジナルサイズ表示が未定義なら確認する

            if (!saveOrgSize.HasValue)
            {
                // This overload asks only the original-size question. Remember stores the answer
                // in saveOrgSize for later saves.
                var cConfirm = new ChildForms.ClipConfirm(saveOrgSize);
                cConfirm.TopMost = true;
                cConfirm.ShowDialog();
                if (cConfirm.Remember == true)
                {
                    saveOrgSize = cConfirm.OrgSize;
                }
                saveOrgSize_ = cConfirm.OrgSize;
            }
            else
            {
                saveOrgSize_ = saveOrgSize.Value;
            }


            // With no selection, the whole image is saved. Otherwise the selection is cropped,
            // scaled by the same width ratio as in SaveToClip when full size was chosen.
            if (range.Width == 0 | range.Height == 0)
            {
                Image sImg;
                if (saveOrgSize_)
                {
                    ImageProcess.ConcatImage(ImgDatas.NativeImage, out sImg);
                }
                else
                {
                    sImg = ImgDatas.ZoomedImage;
                }

                saveImage(sfDialog.FileName, sImg);
                // 連結した原寸画像は表示中の画像ではないので解放する
                if (saveOrgSize_) sImg.Dispose();
            }
            else
            {
                Image sImg = null;

                // 表示倍率がオリジナルサイズと異なるので、切り出し範囲も合わせる
                if (saveOrgSize_)
                {

                    Image tmpBitmap;
                    ImageProcess.ConcatImage(ImgDatas.NativeImage, out tmpBitmap);
                    // calc ratio
                    double left, top, width, height;

                    double aspect = (double)tmpBitmap.Width / ImgDatas.ZoomedImage.Width;
                    left = range.X * aspect;
                    top = range.Y * aspect;
                    width = range.Width * aspect;
                    height = range.Height * aspect;

                    ImageProcess.TrimImage(tmpBitmap, out sImg, (int)left, (int)top, (int)width, (int)height);
                    tmpBitmap.Dispose();
                }
                else
                {
                    ImageProcess.TrimImage(ImgDatas.ZoomedImage, out sImg, range.X, range.Y, range.Width, range.Height);
                }
                saveImage(sfDialog.FileName, sImg);

                sImg.Dispose();
            }

            // Picks the encoder from the upper-cased extension. An extension not listed here
            // writes no file.
            void saveImage(string str_, Image pic_)
            {
                switch (Path.GetExtension(str_).ToUpper())
                {
                    case ".JPG":
                        // JPEG goes through WPFIntegrate at quality 95. A FileNotFoundException,
                        // raised when WPF is not present, is turned into a message instead of a
                        // crash.
                        var wpfi1 = new WPFIntegrate();

                        // Adobe Photoshopで作られた遅いjpegファイルに対応するには、System.Drawing.Bitmap.Saveは使えない。こちらを使う。
                        try { wpfi1.SaveImage(str_, pic_, System.Drawing.Imaging.ImageFormat.Jpeg, 95f); } catch (FileNotFoundException) { MessageBox.Show(Resources.MSG_ERROR_CANNOT_SAVE_ZIPPDF); } // no WPF (Mono)
                        break;
                    case ".PNG":
                        // ToArrayだけだと、正常にビューワーに読み込まれない。
                        pic_.Save(str_, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case ".BMP":
                        pic_.Save(str_, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case ".TIF":
                        pic_.Save(str_, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                    case ".WDP":
                    case ".HDP":
                        // WIC形式でディスクに画像ファイルを保存する。
                        var wpfi2 = new WPFIntegrate();
                        // WDP and HDP are written through WIC via WPFIntegrate and have the same
                        // WPF fallback message as JPEG.
                        try { wpfi2.SaveImage(str_, pic_, System.Drawing.Imaging.ImageFormat.MemoryBmp, 1f); } catch (FileNotFoundException) { MessageBox.Show(Resources.MSG_ERROR_CANNOT_SAVE_ZIPPDF); } // no WPF (Mono)
                        break;
                }

            }
        }

        // スクリプトからシェル登録
        private void RegisterShell()
        {
            //管理者権限で実行しているかどうか
            // 以下、ボタン押して管理者権限付きでダイヤログを検知した時だけ、登録処理をする。

            bool isAdministrator =
            new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(
                WindowsBuiltInRole.Administrator);
            // The association dialog opens only in an elevated process. Otherwise the user is told
            // to run the program as administrator.
            if (isAdministrator)
            {
                var relationDialog = new RelationDialog();
                relationDialog.TopMost = true;
                relationDialog.ShowDialog();
            }
            else
            {
                MessageBox.Show(Resources.MSG_RUNAS);
            }

        }

        // フルスクリーンで画像を表示する
        // 現在のウインドウサイズを保存して、ウインドウサイズをフルスクリーンで表示できるサイズに変更する
        private void ChangeFullScreen()
        {

            // ウインドウサイズ変更のイベントを一時削除する

            EventFlags.SizeChange_Disabled = true;

            // Entering full screen stores Location, removes the border, turns off panel scrolling
            // and keeps the form on top. Leaving restores all of these and reapplies the fixed
            // size when that setting is on.
            if (!WindowFull)
            {
                this.PreviousLocation = this.Location;

                WindowFull = !WindowFull;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                panel.AutoScroll = false;
                this.TopMost = true;

                // Opens and closes dummyMenuItem's drop-down right after the switch to full
                // screen.
                dummyMenuItem.ShowDropDown();
                dummyMenuItem.HideDropDown();
            }
            else
            {
                // The location saved on entry is restored before the border returns.
                WindowFull = !WindowFull;
                this.Location = this.PreviousLocation;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                panel.AutoScroll = true;

                if (Setting.WINDOW_FIXED)
                {
                    this.Size = Setting.WINDOW_FIXED_SIZE;
                }

                this.TopMost = false;
            }

            // ウインドウサイズ変更のイベントを付け直す
            EventFlags.SizeChange_Disabled = false;

            // フルスクリーンモード変更時に画像を描画をしなければならない
            LoadSetImage(fileList.SelectedIndex, false, Setting.WINDOW_FIXED);
        }

        
        // スライドショーを実行する
        private void StartStopSlideShow()
        {


            // タイマーがスライドショー実行中だったら、停止して、
            // なかったら、始める。
            if (slideShowMode)
            {
                // Stopping only halts the timer and swaps the menu icon. The timer is kept for
                // reuse.
                this.slideShowTimer.Stop();
                slideShowMode = !slideShowMode;
                this.slideShowMenu.Image = global::FormsApplication.Properties.Resources.slideShow_Start;


            }
            else
            {

                // With an empty list the dialog is not shown and no slideshow starts.
                if (fileList.Count <= 0)
                {
                    return;
                }

                var slideDialog = new SlideShowDialog(slideTime);
                slideDialog.TopMost = true;
                slideDialog.ShowDialog();

                if (!slideDialog.StartSlideShow)
                {
                    return;
                }

                // The interval chosen is kept in slideTime and becomes the dialog's starting value
                // next time.
                slideTime = slideDialog.Value;
                slideDialog.Dispose();
                slideDialog = null;

                // The timer is created and its Tick handler attached only once, so repeated starts
                // never add a second handler.
                if (slideShowTimer == null)
                {

                    this.slideShowTimer = new System.Windows.Forms.Timer();
                    this.slideShowTimer.Tick += new System.EventHandler(this.SlideShow_Tick);
                }

                // Timer.Interval is in milliseconds, so slideTime is taken as milliseconds.
                this.slideShowTimer.Interval = slideTime;
                this.slideShowTimer.Start();
                slideShowMode = !slideShowMode;
                this.slideShowMenu.Image = global::FormsApplication.Properties.Resources.slideShow_Stop;
            }
        }

        // スライドショーのイベント
        private void SlideShow_Tick(object sender, EventArgs e)
        {
            // NextFile reports true once the list has reached its last file. That image is still
            // shown before the slideshow stops.
            var reachedLast = fileList.NextFile();
            LoadSetImage(fileList.SelectedIndex, true, Setting.WINDOW_FIXED);

            // 最後の画像まで行ったらスライドショーを終了
            if (reachedLast == true)
            {
                // Stops through the same menu click handler the user uses, passing null sender and
                // arguments.
                this.SlideShowToolStripMenuItem_Click(null, null);
            }
        }

        #region メインウインドウが等しいサイズのリサイズを行った時の挙動をdisable/enable

        // 等しいサイズのSizeChangeを無視するように変更する

        private void DisableResizeEvent()
        {
            // evHandler doubles as the attached flag, so removing it twice is harmless.
            if (this.evHandler != null)
            {
                this.SizeChanged -= this.evHandler;
                this.evHandler = null;
            }
        }

        private void EnableResizeEvent()
        {
            // Attaches MainForm_SizeChanged only when it is not already attached, which keeps it
            // from firing twice per resize.
            if (this.evHandler == null)
            {
                this.evHandler = new EventHandler(this.MainForm_SizeChanged);
                this.SizeChanged += this.evHandler;
            }
        }

        #endregion        

        private void SetStatusbarText()
        {
            ZoomLabel.Text = TextProcessing.GetZoomRatioText(ZoomString, ImgDatas.ZoomedImage);
            // Both status texts are built from the first two LoadNumber slots, the front image and
            // the one behind it.
            NumberLabel.Text = TextProcessing.GetFileNumberText(fileList, ImgDatas.LoadNumber[0], ImgDatas.LoadNumber[1]);
            FileNameLabel.Text = TextProcessing.GetFileNameText(fileList, ImgDatas.LoadNumber[0], ImgDatas.LoadNumber[1]);
        }

        private void RefreshWindow()
        {
            // In thumbnail view the list scrolls to the selected item, provided it has any items.
            // Otherwise the status area and image panel are repainted.
            if (listViewThum.Visible)
            {
                if (listViewThum.Items.Count > 0)
                {
                    listViewThum.EnsureVisible(fileList.SelectedIndex);
                }
            }
            else
            {

                statusDisplay.Refresh();
                panel.Refresh();
            }
        }

        private void UpdateFileWatcherState()
        {
            // The current watcher is always stopped first, so at most one watcher runs and
            // switching the setting off leaves none.
            FileWatcherService.StopWatcher();

            if (Setting.MONITOR_FILE_CHANGES)
            {
                // Folders are watched by CurrentDir and archives by their file path. The clipboard
                // and NONE sources get no watcher.
                switch (fileList.LoadObject)
                {
                    case ImgList.LoadObjects.IMAGE:
                    case ImgList.LoadObjects.DIRECTORY:
                        FileWatcherService.StartFileWatcher(fileList.CurrentDir);
                        break;
                    case ImgList.LoadObjects.ZIP_ARCHIVE:
                    case ImgList.LoadObjects.SOLID_ARCHIVE:
                    case ImgList.LoadObjects.NORMAL_ARCHIVE:
                        FileWatcherService.StartArchiveWatcher(fileList.ArcFilePath);
                        break;
                }
            }
        }
        #endregion
    }
}
