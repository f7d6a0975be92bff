/*
 * Handles mouse input on the main picture box and loads and lays out the displayed images. Mouse
 * input covers region selection, gestures, slide scrolling and the context menu. MouseDown,
 * MouseMove and MouseUp share drag state through range, point and nearestIndex, and each maps the
 * pressed button plus Shift to a configured function. GetFilesListAndLoadImage resolves a path
 * into a file list and then calls LoadSetImage, which rebuilds ImgDatas step by step. ImgDatas
 * holds two native image slots (0 left, 1 right) and one zoomed image, and the zoomed image is
 * what picBox1 shows. The order matters throughout: native images are loaded before the zoomed
 * image is built, and the window is sized before the panel and picture box are positioned inside
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using FormsApplication.DataClasses;
using FormsApplication.ProcessingClasses;
// ReSharper disable RedundantNameQualifier

namespace FormsApplication{
    public partial class MainForm : Form{

		#region フィールド

		#endregion

		#region プロパティ+α

		/// <summary>
		/// Set to true only inside LoadImageProcess, and cleared in its finally block even when
		/// decoding throws.
		/// </summary>
		public bool IsLoading { get; set; }

		#endregion
		#region フォームの状態

		public static MainForm Instance{
			get{ return instance; }
			set{ instance = value; }
		}

		public SettingsMain Setting { get; set; }
		public Settings.SettingMenuKeyBind MenuKeyBind { get; set; }

		/// <summary>
		/// The ratio is truncated toward zero, so a zoomRatioActual of 1.256 gives "125%".
		/// </summary>
		public string ZoomString{
			get{ return ((int)(zoomRatioActual * 100)) + "%"; }
		}
		public bool WindowFull { get; set; }

		public Point PreviousLocation { get; set; }
		/// <summary>
		/// Applied in place to every image that LoadImageProcess returns.
		/// </summary>
		public RotateFlipType RotateInfo { get; set; }
		public string TempDirectory { get; set; }
		/// <summary>
		/// Written by GetImagesFromFile from the list's answer for the requested index.
		/// </summary>
		public Dests Dest { get; set; }

		/// <summary>
		/// Returns the same ImgDatas object every method here reads, so assigning it replaces the
		/// images the whole pipeline works on.
		/// </summary>
		public ImageDatas LoadDatas {
			get{ return ImgDatas; }
			set{ ImgDatas = value; }
		}

		public ImgList FileList {
			get{ return fileList; }
			set{ fileList = value; }
		}

		public History History{
			get{ return history; }
			set{ history = value; }
		}
		public DataClasses.OSDButtons OsdButtons { get; set; }

		#endregion
		#region フォームの持ち物

		public string VERSION { get; set; }

		/// <summary>
		/// Source for clipboard mode; GetImagesFromClip clones it, so disposing native images never
		/// disposes this image.
		/// </summary>
		public Image ClipImage { get; set; }
		public bool ResizeInProgress { get; set; }

		public FakeTrackBar TrackBarPage{
			get{ return trackBarPage; }
			set{ trackBarPage = value; }
		}
		public ToolStripStatusLabel LoadStatusLabel {
			get { return loadStatusLabel; }
			set { loadStatusLabel = value; }
		}

		/// <summary>
		/// Subtracted from the screen working area in GetMainFormAvailableDisplaySize when no fixed
		/// size applies.
		/// </summary>
		public Size ExtraAreaSize { get; set; }
		public int MenuBarHeight => menuStrip.Height;
		public int StatusBarHeight => statusDisplay.Height;

		private HistogramWnd HistogramWnd { get; set; }
		private FolderSelectWnd FolderSelectWnd { get; set; }

		#endregion

		#region フォームイベント

		/// <summary>
		/// Returns the squared distance with no square root, each axis term truncated to int: (0,0)
		/// and (3,4) give 25, not 5.
		/// </summary>
		private int GetEucridDistance(Point pt1, Point pt2){
			return (int) (Math.Pow((pt1.X - pt2.X), 2)) + (int) (Math.Pow((pt1.Y - pt2.Y), 2));
		}

		/// <summary>
		/// Button plus Shift selects one of six MFunc.BTs indices, and MouseButtonFunctions.Buttons
		/// maps that index to the configured action; any other button returns at once.
		/// </summary>
		private void pictBox_MouseDown(object sender, MouseEventArgs e){
			int buttonType = 0;
			switch (e.Button){
				case MouseButtons.Left:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.L_SHIFT : (int)MFunc.BTs.L_ONLY;
					break;
				case MouseButtons.Right:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.R_SHIFT : (int)MFunc.BTs.R_ONLY;
					break;
				case MouseButtons.Middle:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.C_SHIFT : (int)MFunc.BTs.C_ONLY;
					break;
				default:
					return;
			}

			switch (MouseButtonFunctions.Buttons[buttonType]){
				case SettingsMain.MouseButtonFunction.REGION_SELECT:{
										// Selection is ignored while the animated GIF overlay is
										// shown, because AdjustPictureBoxLocation places it over
										// picBox1 with the same bounds.
										if (picBoxGifAni.Visible) return;

					// A press inside the existing rectangle starts a move; point stores the anchor
					// so MouseMove can compute deltas from it.
					if (range.IsInRange(e.Location)){
						range.RectDragMode = true;
						point = e.Location;
					}
					else{
						range.RectDragMode = false;
						// With no selection active, both corners collapse onto the press point to
						// start a zero-size rectangle; otherwise the nearest corner jumps to the
						// cursor and nearestIndex remembers which corner MouseMove keeps moving.
						if (!range.IsDragging){
							range.U1V1 = range.U2V2 = e.Location;
						}
						else{
							nearestIndex = range.GetNearestPoint(e.Location);
							switch (nearestIndex){
								case RectRange.RECTPOINT.U1V1:
									range.U1V1 = e.Location;
									break;
								case RectRange.RECTPOINT.U2V1:
									range.U2V1 = e.Location;
									break;
								case RectRange.RECTPOINT.U1V2:
									range.U1V2 = e.Location;
									break;
								case RectRange.RECTPOINT.U2V2:
									range.U2V2 = e.Location;
									break;
							}
						}

						RangeLabel.Text = string.Empty;
					}
					// IsDragging stays true after MouseUp for region selection, which is why a
					// later press outside the rectangle takes the corner-adjust branch above.
					range.IsDragging = true;
					DrawRect(picBox1, ImgDatas.ZoomedImage, this.range);
				}
					break;
				case SettingsMain.MouseButtonFunction.CONTEXT_MENU:
					break;
				case SettingsMain.MouseButtonFunction.MOUSE_GESTURE:{
										// Clears any selection and restores the clean image before
										// recording; the gesture recorder runs only when
										// MOUSE_GESTURE is enabled.
										ResetRange();
					if (Setting.MOUSE_GESTURE) mg.Start();
				}
					break;
				case SettingsMain.MouseButtonFunction.SLIDE_SCROLL:
					// Slide scrolling reuses range.IsDragging as its "scrolling active" flag,
					// which MouseUp clears.
					range.IsDragging = true;
					break;
				default:
					ResetRange();
					break;
			}
		}

		/// <summary>
		/// During a move e.Button holds the buttons still pressed, so a plain hover (no button)
		/// returns at once.
		/// </summary>
		private void picBox_MouseMove(object sender, MouseEventArgs e){
			int buttonType = 0;
			switch (e.Button){
				case MouseButtons.Left:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.L_SHIFT : (int)MFunc.BTs.L_ONLY;
					break;
				case MouseButtons.Right:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.R_SHIFT : (int)MFunc.BTs.R_ONLY;
					break;
				case MouseButtons.Middle:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.C_SHIFT : (int)MFunc.BTs.C_ONLY;
					break;
				default:
					return;
			}

			SettingsMain.MouseButtonFunction mouseFunc = MouseButtonFunctions.Buttons[buttonType];
			switch (mouseFunc){
				case SettingsMain.MouseButtonFunction.REGION_SELECT:
					if (picBoxGifAni.Visible) return;
					if (!range.IsDragging) return;

					if (range.RectDragMode){
						// Deltas are incremental because point is updated each time: moving from
						// (10,10) to (14,12) shifts the rectangle by (4,2).
						range.MoveRect(e.Location.X - point.X, e.Location.Y - point.Y);
						point = e.Location;
					}
					else{
						switch (nearestIndex){
							case RectRange.RECTPOINT.U1V1:
								range.U1V1 = e.Location;
								break;
							case RectRange.RECTPOINT.U2V1:
								range.U2V1 = e.Location;
								break;
							case RectRange.RECTPOINT.U1V2:
								range.U1V2 = e.Location;
								break;
							case RectRange.RECTPOINT.U2V2:
								range.U2V2 = e.Location;
								break;
						}
					}

					if (ImgDatas.ZoomedImage == null) return;
					DrawRect(picBox1, ImgDatas.ZoomedImage, range);
					break;
				case SettingsMain.MouseButtonFunction.CONTEXT_MENU:
					break;
				case SettingsMain.MouseButtonFunction.MOUSE_GESTURE:
					range.ClearRange();
					range.IsDragging = false;
					// The gesture recorder receives screen coordinates, not coordinates relative
					// to the control.
					if (Setting.MOUSE_GESTURE) mg.Moving(panel.PointToScreen(e.Location));
					break;
				case SettingsMain.MouseButtonFunction.SLIDE_SCROLL:
					if (!range.IsDragging) return;
					// Speed grows with the cursor's distance from a point at a quarter of the
					// panel size: in an 800x600 panel a cursor at (400,300) gives
					// vx=(400-200)/20=10 and vy=(300-150)/20=7. AutoScrollPosition reads back
					// negative, so it is negated to get the current offset before the velocity is
					// added.
					Point pt = panel.PointToClient(Cursor.Position);
					int vx = (pt.X - panel.Size.Width / 4) / 20;
					int vy = (pt.Y - panel.Size.Height / 4) / 20;
					panel.AutoScrollPosition = new Point(0 - (panel.AutoScrollPosition.X) + vx,
					                                     0 - (panel.AutoScrollPosition.Y) + vy);
					break;
				case SettingsMain.MouseButtonFunction.FULLSCREEN:
				case SettingsMain.MouseButtonFunction.ZOOM_IN:
				case SettingsMain.MouseButtonFunction.ZOOM_OUT:
					break;
				default:
					// Unlisted functions drop the selection but, unlike ResetRange, leave the
					// picture box image as it is.
					range.ClearRange();
					range.IsDragging = false;
					break;
			}
		}

		private void picBox_MouseUp(object sender, MouseEventArgs e){
			int buttonType = 0;
			switch (e.Button){
				case MouseButtons.Left:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.L_SHIFT : (int)MFunc.BTs.L_ONLY;
					break;
				case MouseButtons.Right:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.R_SHIFT : (int)MFunc.BTs.R_ONLY;
					break;
				case MouseButtons.Middle:
					buttonType = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ? (int)MFunc.BTs.C_SHIFT : (int)MFunc.BTs.C_ONLY;
					break;
				default:
					return;
			}

			switch (MouseButtonFunctions.Buttons[buttonType]){
				case SettingsMain.MouseButtonFunction.REGION_SELECT:
					break;
				case SettingsMain.MouseButtonFunction.CONTEXT_MENU:
					// The context menu opens on release, at the cursor's screen position.
					formContextMenu.Show(picBox1.PointToScreen(e.Location));
					break;
				case SettingsMain.MouseButtonFunction.MOUSE_GESTURE:{
										ResetRange();
					// Commands run only when the recorder captured at least one stroke.
					if (Setting.MOUSE_GESTURE && mg.Value.Count > 0)
						ProcessMouseCommand(mg.Value);
				}
					break;
				case SettingsMain.MouseButtonFunction.SLIDE_SCROLL:
					range.IsDragging = false;
					break;
				case SettingsMain.MouseButtonFunction.FULLSCREEN:
				case SettingsMain.MouseButtonFunction.ZOOM_IN:
				case SettingsMain.MouseButtonFunction.ZOOM_OUT:
					break;
				default:
					ResetRange();
					break;
			}
		}

		/// <summary>
		/// Draws the selection frame on a clone, so baseImage is never drawn on. A 3px white
		/// rectangle goes under a 1px black one so the frame shows on both light and dark images,
		/// and the label shows X, Y, width and height.
		/// </summary>
		private void DrawRect
			(PictureBox target, Image baseImage, RectRange rect){
			if (baseImage == null) return;
			Image gripped = (Image)baseImage.Clone();

			RangeLabel.Text = string.Format("({0:D}, {1:D})-({2:D}, {3:D})"
											   , rect.X, rect.Y, rect.Width, rect.Height);

			using (Pen pen = new Pen(Color.Black, 1))
			using (Pen whitePen = new Pen(Color.White, 3))
			using (Graphics g = Graphics.FromImage(gripped)){
				g.DrawRectangle(whitePen,
										rect.X, rect.Y,
										rect.Width, rect.Height);
				g.DrawRectangle(pen,
										rect.X, rect.Y,
										rect.Width, rect.Height);
			}

			var old = target.Image;
			target.Image = gripped;
			// 前に描いた枠付きの複製を解放する（表示中の画像そのものは残す）
			if (old != baseImage) old?.Dispose();
		}

		/// <summary>
		/// Restores a fresh clone of the zoomed image so any drawn frame disappears; if cloning
		/// throws ArgumentException, a blank bitmap of the picture box size is shown instead.
		/// </summary>
		private void ResetRange(){
			range.ClearRange();
			range.IsDragging = false;
			RangeLabel.Text = string.Empty;
			if (ImgDatas.ZoomedImage != null){
				try{
					picBox1.Image = (Image)ImgDatas.ZoomedImage.Clone();
				}
				catch (ArgumentException){
					picBox1.Image = new Bitmap(picBox1.Width, picBox1.Height);
				}
			}
		}

		private void UpdateTitlebarText()
		{
			// Folder and single-image loads show the current directory, archives show the archive
			// path, clipboard mode shows a fixed message, and anything else shows an empty title.
			switch (fileList.LoadObject)
			{
				case ImgList.LoadObjects.IMAGE:
				case ImgList.LoadObjects.DIRECTORY:
					SetTitleBarText(fileList.CurrentDir);
					break;
				case ImgList.LoadObjects.NORMAL_ARCHIVE:
				case ImgList.LoadObjects.ZIP_ARCHIVE:
				case ImgList.LoadObjects.SOLID_ARCHIVE:
					SetTitleBarText(fileList.ArcFilePath);
					break;
				case ImgList.LoadObjects.CLIPBOARD:
					SetTitleBarText(Properties.Resources.MSG_CLIPBOARD_MODE);
					break;
				default:
					SetTitleBarText(string.Empty);
					break;
			}
		}

		private void StopCacheThread() {
			// Aborts any running cache thread and drops the reference, so the next list load
			// starts without a thread working on the old list.
			if (fileList.CacheThread != null) {
				fileList.CacheThread.Abort();
			}

			fileList.CacheThread = null;
		}

		private (string path, string target, ImgList.LoadObjects resolvedType) ResolveLoadContext(
			string path_,
			string target_) {
			var target = target_;
			var path = path_;
			// The load type is predicted from the path alone; history only changes the result when
			// RESUME_LOAD_HISTORY is on.
			var resolvedType = this.PredictLoadObject(path);

			if (Setting.RESUME_LOAD_HISTORY) {
				switch (resolvedType) {
					case ImgList.LoadObjects.DIRECTORY: {
						// For a folder, the first history entry for an existing file directly
						// inside that folder turns the load into an IMAGE load of that file. Both
						// sides go through GetFullPath so relative and absolute spellings match,
						// though the string comparison is case-sensitive.
						var targetC = this.history.Target.Where(d =>
							(d.LoadObject == ImgList.LoadObjects.IMAGE || d.LoadObject == ImgList.LoadObjects.DIRECTORY) &&
							Path.GetDirectoryName(Path.GetFullPath(d.FilePath)) == Path.GetFullPath(path) &&
							File.Exists(d.FilePath)).FirstOrDefault();
						if (targetC != null) {
							path = targetC.FilePath;
							resolvedType = ImgList.LoadObjects.IMAGE;
						}

						break;
					}

					case ImgList.LoadObjects.NORMAL_ARCHIVE:
					case ImgList.LoadObjects.ZIP_ARCHIVE:
					case ImgList.LoadObjects.SOLID_ARCHIVE: {
						// For an archive the path is kept, and only the entry to reopen
						// (OpenTarget) comes from the first history entry with the same full path.
						var targetC = this.history.Target.Where(d =>
							!string.IsNullOrEmpty(d.FilePath) && Path.GetFullPath(d.FilePath) == Path.GetFullPath(path))
							.FirstOrDefault();
						if (targetC != null) {
							target = targetC.OpenTarget;
						}

						break;
					}
				}
			}

			return (path, target, resolvedType);
		}

		private void LoadFileList((string path, string target, ImgList.LoadObjects resolvedType) context) {
			fileList.ListLoad(context);
		}

		/// <summary>
		/// Releasing native images first closes the streams that keep files open. AddHistory then
		/// runs while the old list is still loaded, and the thumbnails and cache thread are stopped
		/// before the list is replaced.
		/// </summary>
		private void PrepareLoad() {
			ClearNativeImages(LoadDatas);
			AddHistory();
			ThumbClear();
			StopCacheThread();
		}

		/// <summary>
		/// ファイルリストを取得し画像読み込みを行います
		/// </summary>
		/// <param name="path_">ファイル/フォルダ/書庫のパス</param>
		/// <param name="target_">書庫ファイルを開いていた場合の書庫内ファイル名</param>
		public void GetFilesListAndLoadImage(string path_, string target_ = null)
		{
			// The list must be loaded before LoadCurrentImage reads SelectedIndex; the title, file
			// watcher and thumbnails all read the new list afterwards.
			this.PrepareLoad();
			var context = this.ResolveLoadContext(path_, target_);
			this.LoadFileList(context);
			this.LoadCurrentImage();
			this.UpdateTitlebarText();
			this.UpdateFileWatcherState();
			this.UpdateThumbnail();
		}

		public void LoadCurrentImage() {
			// Always reloads from the source; the fixed-window behaviour follows the WINDOW_FIXED
			// setting.
			this.LoadSetImage(fileList.SelectedIndex, true, this.Setting.WINDOW_FIXED);
		}

		public void LoadSetImage(int loadNum, bool reload = true, bool windowFixed = false) {
			// The previous zoomed image is disposed first because GetImages assigns a new one.
			// Layout runs after ShowImage because AdjustWindow and AdjustPanel size themselves
			// from picBox1.
			this.ClearZoomedImage();
			this.GetImages(loadNum, reload, windowFixed);
			this.ShowImage();
			this.UpdateAnimationGIFState(reload);
			this.UpdateWindowLayout(windowFixed);
			this.SetStatusbarText();
			this.ShowImageInfo();
			this.RefreshWindow();
		}

		public void ClearZoomedImage() {
			this.ImgDatas.ZoomedImage?.Dispose();
			this.ImgDatas.ZoomedImage = null;
		}

		public void GetImages(int loadNum, bool reload = true, bool windowFixed = false) {
			// Clipboard mode has a single image; every other mode goes through the two-slot file
			// path.
			if (fileList.LoadObject == ImgList.LoadObjects.CLIPBOARD) {
				this.GetImagesFromClip(reload, windowFixed);
			} else {
				this.GetImagesFromFile(loadNum, reload, windowFixed);
			}
		}

		public void ShowImage() {
			this.picBox1.WaitOnLoad = false;
			// Assigns ZoomedImage itself rather than a clone, which is why DrawRect must not
			// dispose an old image equal to its base image.
			this.picBox1.Image = this.LoadDatas.ZoomedImage;
		}

		public void UpdateAnimationGIFState(bool reload) {
			// The overlay is rebuilt or torn down on every image change, so turning the setting
			// off hides it on the next load.
			if (this.Setting.ENABLE_GIF_ANIME) {
				this.ShowAnimeGif(reload);
			} else {
				this.DisposeAnimeGif();
			}
		}

		public void UpdateWindowLayout(bool windowFixed) {
			// Suppresses the form's size-change handling while the window is resized by code, and
			// re-enables it at the end.
			this.EventFlags.SizeChange_Disabled = true;
			if (this.WindowFull) {
				this.AdjustWindow();
			} else if (!windowFixed || this.Setting.WINDOW_FIXED_SIZE == new Size(0, 0)) {
				this.AdjustWindow();
			}

			this.AdjustPanel();
			this.AdjustPictureBoxLocation();

			// In fixed mode, the size reached after the first loaded image is stored and reused by
			// later loads.
			if (this.Setting.WINDOW_FIXED && !this.WindowFull && this.ImgDatas.ZoomedImage != null) {
				this.Setting.WINDOW_FIXED_SIZE = this.Size;
			}

			this.EventFlags.SizeChange_Disabled = false;
		}
		/// <summary>
		/// クリップボードの画像を取得します
		/// </summary>
		/// <returns>画像</returns>
		public System.Drawing.Image GetClipBoardImage(){
			// Returns null when the clipboard is empty or holds neither PNG data nor a bitmap; a
			// PNG stream is preferred, and either result is converted to a non-indexed image.
			IDataObject data = Clipboard.GetDataObject();
			if (data == null) return null;
			Image image;
			MemoryStream png = (MemoryStream) data.GetData("PNG");
			if (png != null){
				image = Image.FromStream(png);
			}
			else{
				image = data.GetDataPresent(DataFormats.Bitmap)
				        	?
				        		(Bitmap)
				        		data.GetData(DataFormats.Bitmap)
				        	: null;
			}
			if (image == null) return null;
			return ImageProcess.ToNonIndexedImage(image, false);
		}

		public bool LoadImage(int index, int left_right = 0, bool reload = true) {
			// slot is given by left_right, 0 or 1. With reload set, the old image is disposed
			// first; an invalid index then leaves the slot null rather than holding a disposed
			// object.
			this.range.ClearRange();
			// 先に可読ストリームをクローズしないとファイル使用中になり削除できないので、削除前に行う
			if (reload && this.ImgDatas.NativeImage[left_right] != null) {
				this.ImgDatas.NativeImage[left_right].Dispose();
			}
			// インデックスが不正な場合、画像をnullにする
			if (index < 0 | this.fileList.Count <= index) {
				this.ImgDatas.NativeImage[left_right] = null;
				return false;
			}
			// インデックスが正しいが、画像ファイルの読み込みが不要な場合
			if (!reload) {
				// Without reload, nothing is read, and the result only says whether the slot still
				// holds an image.
				return this.ImgDatas.NativeImage[left_right] != null;
			}

			// インデックスが正しい場合、画像の読み込みを行う
			return this.LoadImageProcess(index, out this.ImgDatas.NativeImage[left_right]);
		}

		public bool LoadImageProcess(int index, out Image outImage) {
			try {
				// Checks the bounds again because this public method can be called directly with
				// any index.
				if (index < 0 || this.fileList.Count <= index) {
					outImage = null;
					return false;
				}

				this.IsLoading = true;
				outImage = this.LoadImageCore(index);
				// A null from the loader passes through, and the method then returns false.
				outImage = this.ApplyRotate(outImage, this.RotateInfo);
				return outImage != null;
			} finally {
				this.IsLoading = false;
			}
		}

		private Image LoadImageCore(int index) {
			// The stream source reads either a plain file or an archive entry, depending on
			// LoadObject and ArcFilePath; the loader decodes that stream.
			var file = this.fileList.Files[index];
			var stream = this.imageStreamSource.GetStream(
				file,
				this.fileList.LoadObject,
				this.fileList.ArcFilePath);
			return this.imageLoader.Load(stream, null);
		}

		private Image ApplyRotate(Image image, RotateFlipType rotate) {
			// RotateFlip changes the image in place and the same reference is returned; a null
			// image passes through untouched.
			image?.RotateFlip(rotate);
			return image;
		}

		private void ReloadList(string target_ = "") {
			// Uses the current directory unless a target is given. Invoke runs the full reload
			// synchronously on the form's thread.
			var path = string.IsNullOrEmpty(target_) ? this.fileList.CurrentDir : target_;
			// 表示中のファイルが消えた直後（外部での名前変更など）は、続く削除の通知で再読込する
			if (this.fileList.LoadObject is ImgList.LoadObjects.IMAGE or ImgList.LoadObjects.DIRECTORY && !File.Exists(path) && !Directory.Exists(path)) return;

			switch (this.fileList.LoadObject) {
				case ImgList.LoadObjects.DIRECTORY:
					this.Invoke(new D_updateList(this.GetFilesListAndLoadImage), path, null);
					break;
				case ImgList.LoadObjects.IMAGE:
					this.Invoke(new D_updateList(this.GetFilesListAndLoadImage), path, null);
					break;
				case ImgList.LoadObjects.NORMAL_ARCHIVE:
				case ImgList.LoadObjects.ZIP_ARCHIVE:
				case ImgList.LoadObjects.SOLID_ARCHIVE:
					// For archives the archive itself is reopened, and target_ names the entry to
					// select in it.
					this.Invoke(new D_updateList(this.GetFilesListAndLoadImage), this.fileList.ArcFilePath, target_);
					break;
			}
		}

		/// <summary>
		/// GIFアニメーション表示を行います
		/// </summary>
		/// <param name="reload_">表示状態のリロード処理実行判定</param>
		private void ShowAnimeGif(bool reload_) {
			// The overlay is used only in single-page mode, and not for clipboard or empty loads.
			if (Setting.DISP_MODE != SettingsMain.DisplayModes.Single) {
				this.DisposeAnimeGif();
				return;
			}

			if (fileList.LoadObject == ImgList.LoadObjects.CLIPBOARD ||
				fileList.LoadObject == ImgList.LoadObjects.NONE) {
				// クリップボード画像苦手
				DisposeAnimeGif();
				return;
			}

			// Only .gif and .png qualify, compared in upper case; a name without an extension
			// yields an empty string and disables the overlay.
			if (new List<string> { ".GIF", ".PNG" }.IndexOf(Path.GetExtension(this.fileList.SelectedName).ToUpper()) < 0) {
				// その他の画像形式苦手
				this.DisposeAnimeGif();
				return;
			}

			// Without reload, the existing aniMs stream is kept and only the image is rebuilt from
			// it.
			if (reload_) {
				// 初期化
				DisposeAnimeGif();

				// The stream is stored in aniMs and kept open because an image created with
				// Image.FromStream needs its source stream for its whole lifetime. Any failure
				// opening it leaves no stream, and ShowAnimeGifStream then hides the overlay.
				try {
					switch (fileList.LoadObject) {
						case ImgList.LoadObjects.IMAGE:
						case ImgList.LoadObjects.DIRECTORY: {
							aniMs = imageStreamSource.GetStream(this.fileList.SelectedName,
								ImgList.LoadObjects.IMAGE, null);
						}
							break;
						case ImgList.LoadObjects.ZIP_ARCHIVE: {
							aniMs = imageStreamSource.GetStream(this.fileList.SelectedName,
								ImgList.LoadObjects.ZIP_ARCHIVE,
								this.fileList.ArcFilePath);
						}
							break;
						case ImgList.LoadObjects.NORMAL_ARCHIVE: {
							aniMs = imageStreamSource.GetStream(this.fileList.SelectedName,
								ImgList.LoadObjects.NORMAL_ARCHIVE,
								this.fileList.ArcFilePath);
						}
							break;
						case ImgList.LoadObjects.SOLID_ARCHIVE: {
							aniMs = imageStreamSource.GetStream(this.fileList.SelectedName,
								ImgList.LoadObjects.SOLID_ARCHIVE,
								this.fileList.ArcFilePath);
						}
							break;
						default: {
							DisposeAnimeGif();
							return;
						}
					}
				} catch {
					DisposeAnimeGif();
				}
			}

			ShowAnimeGifStream();
		}

		private void ShowAnimeGifStream() {
			// A missing stream or a decode failure hides the overlay instead of showing a broken
			// image.
			if (aniMs != null) {
				try {
					picBoxGifAni.Image = Image.FromStream(aniMs);
					picBoxGifAni.Visible = true;
				}
				catch {
					DisposeAnimeGif();
				}
			}
			else
				DisposeAnimeGif();
		}

		private void DisposeAnimeGif() {
			// The image is detached from the control before it is disposed, and the stream is
			// closed after the image that depends on it; nulling aniMs tells later calls there is
			// no stream.
			var aniImage = picBoxGifAni.Image;
			picBoxGifAni.Image = null;
			aniImage?.Dispose();
			picBoxGifAni.Visible = false;
			if (aniMs != null) {
				aniMs.Dispose();
				aniMs = null;
			}
		}

		/// <summary>
		/// 読み込んだオリジナルの画像を解放して保持してるストリームを解放します
		/// </summary>
		private void ClearNativeImages(ImageDatas imgs) {
			// Each slot is set to null after disposal, so the null checks in LoadImage never touch
			// a disposed image.
			for (var i = 0; i < imgs.NativeImage.Count(); i++) {
				if (imgs.NativeImage[i] != null) {
					imgs.NativeImage[i].Dispose();
					imgs.NativeImage[i] = null;
				}
			}
		}

		private void GetImagesFromClip(bool reload, bool windowFixed) {
			// On reload, slot 0 receives a clone of ClipImage and slot 1 is not used in this mode.
			// If ClipImage is null, ZoomedImage stays null, since LoadSetImage already cleared it.
			if (reload) {
				this.range.ClearRange();
				this.ClearNativeImages(this.ImgDatas);
				this.ImgDatas.NativeImage[0] =
					this.ClipImage != null ? (Image) this.ClipImage.Clone() : null;
			}

			if (this.ImgDatas.NativeImage[0] != null) {
				var availableDisplaySize = this.GetMainFormAvailableDisplaySize(this, windowFixed);

				this.zoomRatioActual =
					ImageProcess.GetActualZoomRatio(this.ImgDatas.NativeImage[0].Size,
						this.zoomRatioSetting,
						availableDisplaySize,
						this.Setting.LIMIT_ZOOM);
				this.ImgDatas.ZoomedImage = ImageProcess.ZoomImage(this.ImgDatas.NativeImage[0], this.zoomRatioActual);
			}
		}

		private void GetImagesFromFile(int loadNum, bool reload, bool windowFixed) {
			(var dest, var loadNumbers) = this.ResolveLoadTargets(loadNum);
			this.Dest = dest;
			this.ImgDatas.LoadNumber = loadNumbers;

			this.LoadImages(reload);
			this.ApplyAutoDisplayMode();
			var availableDisplaySize = this.GetMainFormAvailableDisplaySize(this, windowFixed);
			this.ImgDatas.ZoomedImage = ImageProcess.GetConcatedZoomImage(this.ImgDatas.NativeImage,
				this.zoomRatioSetting,
				out this.zoomRatioActual,
				this.Setting.LIMIT_ZOOM,
				availableDisplaySize);
		}

		/// <summary>
		/// loadNum goes to the side named by dest and the other side gets the secondary index: dest
		/// RIGHT, loadNum 5, secondary 6 gives [6,5]. For any other Dests value, both slots get the
		/// secondary index.
		/// </summary>
		private (Dests dest, int[] loadNumbers) ResolveLoadTargets(int loadNum) {
			var dest = this.fileList.GetDest(loadNum);
			var secondaryIndex = this.fileList.GetSecondarySelectedIndex(loadNum, dest);
			var loadNumbers = new int[2];
			loadNumbers[0] = dest == Dests.LEFT ? loadNum : secondaryIndex;
			loadNumbers[1] = dest == Dests.RIGHT ? loadNum : secondaryIndex;
			return (dest, loadNumbers);
		}

		private void LoadImages(bool reload) {
			// Slot 0 loads before slot 1, and a false result from one slot does not stop the
			// other.
			for (var left_right = 0; left_right < 2; left_right++) {
				this.LoadImage(this.ImgDatas.LoadNumber[left_right], left_right, reload);
			}
		}

		/// <summary>
		/// In the AUTO modes, a landscape image among the loaded pair drops one side to show a
		/// single page: slot 1 in the LR modes, slot 0 in the RL modes. A LoadNumber of -1 marks
		/// the dropped slot.
		/// </summary>
		private void ApplyAutoDisplayMode() {
			switch (this.Setting.DISP_MODE) {
				case SettingsMain.DisplayModes.AUTO_LR:
				case SettingsMain.DisplayModes.AUTO_LR_fromOdd:
					if (Util.IncludeLandScape(this.ImgDatas.NativeImage)) {
						this.ImgDatas.NativeImage[1]?.Dispose();
						this.ImgDatas.NativeImage[1] = null;
						this.ImgDatas.LoadNumber[1] = -1;
					}
					break;
				case SettingsMain.DisplayModes.AUTO_RL:
				case SettingsMain.DisplayModes.AUTO_RL_fromOdd:
					if (Util.IncludeLandScape(this.ImgDatas.NativeImage)) {
						this.ImgDatas.NativeImage[0]?.Dispose();
						this.ImgDatas.NativeImage[0] = null;
						this.ImgDatas.LoadNumber[0] = -1;
					}
					break;
			}
		}

		/// <summary>
		/// 表示領域のアドレスを調整します
		/// </summary>
		private void AdjustPictureBoxLocation()
		{
			// Centers the picture when it is smaller than the panel (panel 800 wide, picture 600
			// gives X=100) and pins it to 0 when larger, so scrolling starts at the edge. The GIF
			// overlay copies these bounds to sit exactly on top.
			picBox1.Location = new Point
				(picBox1.Width > panel.Width ? 0 : (panel.Width - picBox1.Width) / 2,
				 picBox1.Height > panel.Height ? 0 : (panel.Height - picBox1.Height) / 2);

			picBoxGifAni.Location = picBox1.Location;
			picBoxGifAni.Size = picBox1.Size;
		}

		/// <summary>
		/// 表示領域を調整します
		/// </summary>
		private void AdjustPanel()
		{
			// Thumbnail list and splitter widths count only while the list is visible.
			int thumWidth = listViewThum.Visible ? listViewThum.Width + splitterListView.Width : 0;

			int menuHeight = menuStrip.Visible ? menuStrip.Height : 0;
			int statusHeight = statusDisplay.Visible ? statusDisplay.Height : 0;

			// basePanel fills the client area between the menu and status bars, and panel is that
			// height minus the thumbnail width.
			basePanel.Location = new Point(0, menuHeight);
			basePanel.Size = new Size(ClientSize.Width, ClientSize.Height - menuHeight - statusHeight);

			panel.Size = new Size(ClientSize.Width - thumWidth, basePanel.Height);
			panel.Top = 0;

			// Scrollbars appear only when the picture exceeds the panel and LIMIT_ZOOM is off; the
			// scroll position is reset so a new image starts at its top-left.
			bool isScrollable = (panel.Width < picBox1.Width || panel.Height < picBox1.Height) &&
			                    !Setting.LIMIT_ZOOM;
			panel.AutoScroll = isScrollable;

			panel.AutoScrollPosition = new Point(0, 0);
		}

		/// <summary>
		/// メインウインドウのサイズを調整します
		/// </summary>
		private void AdjustWindow()
		{
			int menuHeight = menuStrip.Visible ? menuStrip.Height : 0;
			int statusHeight = statusDisplay.Visible ? statusDisplay.Height : 0;
			// The window frame plus the visible bars are added to the picture size: a 1000x700
			// picture with a 16x39 frame, a 24 menu and a 22 status bar needs 1016x785.
			var aroundWindowSize = new Size(
				this.Width - ClientSize.Width,
				this.Height - ClientSize.Height + menuHeight + statusHeight);
			var screenRect = WindowFull
				             ? Screen.GetBounds(this).Size
				             : Screen.GetWorkingArea(this).Size;

			var imageFitSize = picBox1.Size + aroundWindowSize;

			if (WindowFull) {
				this.Location = new Point(Screen.GetBounds(this).Left, Screen.GetBounds(this).Top);
				this.Size = screenRect;
			}
			else {
				// The size is capped by the working area (whole screen bounds when full screen),
				// and the thumbnail width is added after the cap.
				this.Size = new Size(Math.Min(screenRect.Width, imageFitSize.Width),
					Math.Min(screenRect.Height, imageFitSize.Height));

				if (listViewThum != null && listViewThum.Visible) {
					this.Size = new Size(this.Width + listViewThum.Width, this.Height);
				}

				// 作業領域の右端・下端は画面の原点からの位置で比べる（原点が0でない画面もある）
				var workingArea = Screen.GetWorkingArea(this);
				// Only the right and bottom edges are pulled back inside the working area by
				// moving the window.
				if (this.Left + this.Width > workingArea.Right) {
					this.Left = workingArea.Right - this.Width;
				}

				if (this.Top + this.Height > workingArea.Bottom) {
					this.Top = workingArea.Bottom - this.Height;
				}
			}
		}
		/// <summary>
		/// アプリ内で使用可能な描画領域のサイズを取得します
		/// </summary>
		/// <param name="fm">メインウインドウ</param>
		/// <param name="windowFixed">サイズ調整抑止判定</param>
		/// <returns>アプリ内で使用可能な描画領域のサイズ</returns>
		/// <remarks>FormsApplication.MainForm.ExtraAreaSizeを参照する都合でメインウインドウを要求しています</remarks>
		private Size GetMainFormAvailableDisplaySize(MainForm fm, bool windowFixed){
			// Full screen uses screen bounds minus the bars and thumbnails. A fixed window with a
			// recorded size uses its current client area. Otherwise the working area minus
			// ExtraAreaSize, the bars and the thumbnails is used, so 1920x1040 with ExtraAreaSize
			// 16x39, 46px of bars and hidden thumbnails gives 1904x955.
			int menuHeight = fm.menuStrip.Visible ? fm.menuStrip.Height : 0;
			int statusHeight = fm.statusDisplay.Visible ? fm.statusDisplay.Height : 0;
			int extraAreaHeight = menuHeight + statusHeight;
			if (fm.WindowFull){
				var extra = new Size(0, extraAreaHeight);
				Size area = Screen.GetBounds(fm).Size - extra;
				if (fm.listViewThum != null && fm.listViewThum.Visible){
					area = new Size(area.Width - fm.listViewThum.Width, area.Height);
				}
				return area;
			}

			Size availableSize;
			if (windowFixed && fm.Setting.WINDOW_FIXED_SIZE != Size.Empty){
				availableSize = fm.ClientSize;
				availableSize.Width -= fm.listViewThum.Visible ? fm.listViewThum.Width : 0;
				availableSize.Height -= (fm.menuStrip.Visible ? fm.menuStrip.Height : 0) +
				                        (fm.statusDisplay.Visible ? fm.statusDisplay.Height : 0);
				return availableSize;
			}

			var fmExtraSize = new Size(fm.ExtraAreaSize.Width, fm.ExtraAreaSize.Height + extraAreaHeight);
			Size areaSize = Screen.GetWorkingArea(fm).Size - fmExtraSize;
			if (fm.listViewThum.Visible){
				areaSize = new Size(areaSize.Width - fm.listViewThum.Width, areaSize.Height);
			}

			return areaSize;
		}
		#endregion
	}
}
