/*
 * Builds and maintains the ordered list of displayable images for whatever is loaded: a single
 * image's folder, a directory, a ZIP file, a non-solid archive or a solid archive. It also tracks
 * the selected index, the sibling folders or archives used for folder navigation, and a background
 * read-ahead cache. ListLoad is the entry point. It sets loadObject and CurrentDir, then
 * dispatches to a LoadListFrom* method. That method fills files, resets the cache through NewCache
 * and selects a start item through SetCurrentFile, which calls SetCache to start a thread that
 * fills CacheDatas via CacheProcess. NextFile, PrevFile and JumpFile move the selection according
 * to the display mode and restart caching. All of these read settings and update the track bar and
 * status label through the MainForm.Instance singleton.
 */
using Ionic.Zip;
using Microsoft.VisualBasic.Devices;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using static FormsApplication.MainForm;
namespace FormsApplication
{
    /// <summary>
    /// 画像ファイルリストのクラス
    /// </summary>
    public class ImgList : IDisposable
    {
        /// <summary>
        /// リストのソートモード
        /// </summary>
        public enum SortModes
        {
            /// <summary>
            /// 名前順
            /// </summary>
            NAME = 0,
            /// <summary>
            /// 日付順
            /// </summary>
            DATE = 1,
            /// <summary>
            /// サイズ
            /// </summary>
            SIZE = 2,
            /// <summary>
            /// 種類
            /// </summary>
            KIND = 3,
        }

        /// <summary>
        /// 現在読み込まれてるもの
        /// </summary>
        public enum LoadObjects
        {
            /// <summary>
            /// ファイル
            /// </summary>
            IMAGE = 0,
            /// <summary>
            /// ディレクトリ
            /// </summary>
            DIRECTORY = 1,
            /// <summary>
            /// 書庫（ソリッドではない）
            /// </summary>
            NORMAL_ARCHIVE = 2,
            /// <summary>
            /// ZIP書庫
            /// </summary>
            ZIP_ARCHIVE = 3,
            /// <summary>
            /// ソリッド書庫
            /// </summary>
            SOLID_ARCHIVE = 4,
            /// <summary>
            /// クリップボード
            /// </summary>
            CLIPBOARD = 5,
            /// <summary>
            /// 読み込まれていない
            /// </summary>
            NONE = 6,
        }

        #region 自然順ソートWindows API
        /// <summary>
        /// 文字列を数値順にソートするWindows APIを呼び出す
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int StrCmpLogicalW(string str1, string str2);
        #endregion

        #region 名前順ソート
        /// <summary>
        /// 名前順ソートのためのメソッドに渡す
        /// </summary>
        /// <param name="a">比較対象a</param>
        /// <param name="b">比較対象b</param>
        /// <returns>昇順（小さい順）はマイナス　降順（大きい順）はプラス</returns>
        public static int SortByNaturalName(string a, string b) =>
            // 自然順ソート
            StrCmpLogicalW(a, b);
        #endregion

        #region サイズ順ソート
        /// <summary>
        /// ファイルサイズ順ソートのためのメソッドに渡す
        /// </summary>
        /// <param name="a">比較対象a</param>
        /// <param name="b">比較対象b</param>
        /// <returns>昇順（小さい順）はマイナス　降順（大きい順）はプラス</returns>
        public static int SortBySize(string a,string b)
        {
            // Each comparison reads both files' metadata from disk, so sorting n paths queries the
            // file system many times. If a file is missing, Length throws, and the surrounding
            // Sort call reports that as an InvalidOperationException.
            FileInfo aInfo = new FileInfo(a);
            FileInfo bInfo = new FileInfo(b);

            // Gives ascending byte order: a 100-byte file against a 2048-byte file returns a
            // negative value, so the smaller file comes first.
            return aInfo.Length.CompareTo(bInfo.Length);
        }
        #endregion

        #region 日付順ソート
        /// <summary>
        /// 日付順ソートのためのメソッドに渡す。
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns>昇順（小さい順）はマイナス　降順（大きい順）はプラス</returns>
        public static int SortByDate(string a,string b)
        {
            FileInfo aInfo = new FileInfo(a);
            FileInfo bInfo = new FileInfo(b);

            // Compares file creation time, whereas the archive loaders sort entries by their
            // last-modified time.
            return aInfo.CreationTime.CompareTo(bInfo.CreationTime);
        }
        #endregion

        #region 日付順ソート（null許容）
        /// <summary>
        /// 日付順のソート（圧縮書庫用）
        /// </summary>
        /// <param name="a">時間a</param>
        /// <param name="b">時間b</param>
        /// <returns>昇順（小さい順）はマイナス　降順（大きい順）はプラス</returns>
        public static int SortByDateWithNull(DateTime? a, DateTime? b)
        {
            // Entries without a timestamp sort before dated ones and two undated entries compare
            // equal. For example, (null, 1 Jan) returns -1 and (1 Jan, null) returns 1.
            if (a.HasValue)
            {
                if (b.HasValue) return a.Value.CompareTo(b.Value);
                else return 1;
            }
            else
            {
                if (b.HasValue) return -1;
                else return 0;
            }
        }
        #endregion

        #region 拡張子順ソート
        /// <summary>
        /// 拡張子順ソートのためのメソッドに渡す。
        /// </summary>
        /// <param name="a">比較対象a</param>
        /// <param name="b">比較対象b</param>
        /// <returns>昇順（小さい順）はマイナス　降順（大きい順）はプラス</returns>
        public static int SortByExt(string a, string b)
        {
            // Path.GetExtension keeps the leading dot and returns an empty string when there is no
            // extension, so extensionless names sort first. The comparison is culture-sensitive
            // and not case-folded, so ".JPG" and ".jpg" count as different kinds.
            string extA = Path.GetExtension(a);
            string extB = Path.GetExtension(b);

            // Only when the extensions are identical does the order fall back to natural name
            // order. For example, "b.png" and "a.png" compare as "a.png" first.
            if (extA != extB) return extA.CompareTo(extB);
            else return SortByNaturalName(a,b);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ValidIndex stays null until a loader calls NewCache. SetCache and CacheProcess index
        /// into it, so navigation assumes a list has been loaded first.
        /// </summary>
        public ImgList()
        {
            files = new List<string>();
            Cache = new CacheDatas();
        }
        #endregion

        #region プロパティ
        #region ファイル関係
        /// <summary>
        /// 画像ファイルのリスト
        /// </summary>
        public List<string> Files { get { return files; } }
        /// <summary>
        /// ディレクトリのリスト
        /// </summary>
        public List<string> Directories { get { return directories; } }
        /// <summary>
        /// キャッシュが成功したindexリスト
        /// </summary>
        public List<int> ValidIndex { get; set; }
        /// <summary>
        /// ZIPファイルのリスト
        /// </summary>
        public List<ZipEntry> ZipList { get { return zList; } }
        /// <summary>
        /// 圧縮ファイルのリスト
        /// </summary>
        public List<IArchiveEntry> ArcList { get { return arcList; } }
        /// <summary>
        /// ソリッドファイルのリスト
        /// </summary>
        public List<IEntry> SolidList { get { return solidList; } }
        /// <summary>
        /// 読み込んでいる圧縮ファイルのパス
        /// </summary>
        public string ArcFilePath { get { return this.arcFilePath; } }
        /// <summary>
        /// ファイルストリーム
        /// </summary>
        public FileStream ArcStream { get { return this.arcStream; } }
        #endregion

        #region キャッシュ
        /// <summary>
        /// キャッシュを停止する
        /// </summary>
        public bool CacheStop { get; set; } = false;
        /// <summary>
        /// カレントディレクトリ
        /// </summary>
        public string CurrentDir { get; set; }
        /// <summary>
        /// キャッシュのスレッド
        /// </summary>
        public Thread CacheThread { get; set; }
        /// <summary>
        /// キャッシュリスト
        /// </summary>
        public CacheDatas Cache { get; set; }
        #endregion

        #region 書庫関係
        /// <summary>
        /// Zipファイル
        /// </summary>
        public ZipFile Zip { get { return this.zip; } }
        /// <summary>
        /// ソリッド書庫のリーダー
        /// </summary>
        public IReader SolidReader { get { return this.solidReader; } }
        #endregion

        /// <summary>
        /// 現在の読み込んでいるものを表す
        /// </summary>
        public LoadObjects LoadObject { get { return this.loadObject; } }
        /// <summary>
        /// 現在のソートモードを表す
        /// </summary>
        public SortModes SortMode { get { return this.sortMode; } set { this.sortMode = value; } }
        /// <summary>
        /// 現在の画像の数を表す
        /// </summary>
        public int Count { get { return this.files.Count; } }
        /// <summary>
        /// 現在選択されているファイルのインデックスを表す
        /// </summary>
        public int SelectedIndex { get { return this.selectedIndex_; } }
        /// <summary>
        /// 現在選択されているファイル名を表すを表す
        /// </summary>
        public string SelectedName { get { return this.selectedName_; } }
        #endregion

        #region 非公開フィールド
        /// <summary>
        /// ソートモード
        /// </summary>
        private SortModes sortMode = SortModes.NAME;
        /// <summary>
        /// 圧縮ファイルのリスト
        /// </summary>
        private List<IArchiveEntry> arcList;
        /// <summary>
        /// solid圧縮ファイルのリスト
        /// </summary>
        private List<IEntry> solidList;
        /// <summary>
        /// solid圧縮ファイルの参照オブジェクト
        /// </summary>
        private IReader solidReader;
        #endregion

        #region 非公開プロパティ
        #region ファイル関係
        /// <summary>
        /// 表示されているファイルのリスト
        /// </summary>
        private List<string> files = new List<string>();
        /// <summary>
        /// 表示されているディレクトリのリスト
        /// </summary>
        private List<string> directories = new List<string>();
        /// <summary>
        /// 書庫ファイルの場所
        /// </summary>
        private string arcFilePath;
        /// <summary>
        /// 書庫ファイルのストリーム
        /// </summary>
        private FileStream arcStream;
        /// <summary>
        /// zipファイルの参照オブジェクト
        /// </summary>
        private ZipFile zip;
        /// <summary>
        /// zipファイルのリスト
        /// </summary>
        private List<ZipEntry> zList;
        #endregion

        #region イメージ関係
        /// <summary>
        /// InageSourceを取得する
        /// </summary>
        private ImageStreamSource imageStreamSource = new ImageStreamSource();
        /// <summary>
        /// 現在読み込んでる
        /// </summary>
        private LoadObjects loadObject = LoadObjects.NONE;
        #endregion

        #region リスト関係
        /// <summary>
        /// A value of -1 means nothing is selected. Every navigation method writes this field and
        /// then calls SetCache with it.
        /// </summary>
        private int selectedIndex_ = -1;
        private string selectedName_ = string.Empty;
        /// <summary>
        /// Copied from the CACHE_SIZE setting at the start of every ListLoad. NewCache sizes
        /// ValidIndex as 2 * cacheSize + 1 slots, and a value of 0 turns background caching off.
        /// </summary>
        private int cacheSize = 0;
        #endregion
        #endregion

        #region 公開メソッド
        #region クリーンアップ
        /// <summary>
        /// リソースを廃棄する
        /// </summary>
        public void Dispose()
        {
            // The collections are only emptied, not replaced. The null-conditional calls cover
            // lists that are never created before an archive load, such as arcList and solidList.
            if (this.zip != null)
            {
                this.zip.Dispose();
                this.zip = null;
            }

            this.arcStream?.Dispose();
            this.files?.Clear();
            this.directories?.Clear();
            this.ValidIndex?.Clear();
            this.arcList?.Clear();
            this.solidList?.Clear();
            this.Cache?.Caches?.Clear();
        }
        #endregion

        #region プロパティセッター
        /// <summary>
        /// Changes only the mode flag. Nothing is reloaded, so the existing lists must already
        /// match the new mode.
        /// </summary>
        public void SetLoadObject(LoadObjects loadObject_) => loadObject = loadObject_;
        #endregion

        #region 間接的プロパティメソッド
        #region 書庫系
        /// <summary>
        /// 圧縮ファイルストリームリソースを開放する
        /// </summary>
        public void CloseArchive()
        {
            // Afterwards the three entry lists exist and are empty rather than null, so code that
            // reads their counts keeps working after an archive is closed.
            if (this.solidList == null) { this.solidList = new List<IEntry>(); }
            else { this.solidList.Clear(); }
            if (this.arcList == null) { this.arcList = new List<IArchiveEntry>(); }
            else { this.arcList.Clear(); }
            if (this.zList == null) { this.zList = new List<ZipEntry>(); }
            else { this.zList.Clear(); }
            if (arcStream != null) {
                this.arcStream.Close();
                arcStream = null;
            }
            if (this.solidReader != null)
            {
                this.solidReader.Dispose();
                this.solidReader = null;
            }
            if (this.zip != null)
            {
                this.zip.Dispose();
                this.zip = null;
            }
            // Resetting the path means a later Directories.IndexOf(ArcFilePath) in NextDirectory
            // or PrevDirecotry returns -1.
            arcFilePath = string.Empty;
        }
        #endregion

        /// <summary>
        /// 現在読んでいるリストをクリアする
        /// </summary>
        public void ClearImageList()
        {
            this.directories.Clear();
            this.files.Clear();
            // selectedIndex_ is left unchanged here; only the name is reset.
            selectedName_ = string.Empty;

            // Raising CacheStop makes a running cache loop leave at its next check. There is no
            // Join here, so the thread may still finish its current item while Caches is being
            // cleared.
            CacheStop = true;
            Cache.Caches.Clear();

            CloseArchive();
            // Setting NONE also makes a following GetDirecotories call empty the directory list.
            loadObject = LoadObjects.NONE;
            MainForm.Instance.SetTrackBar(0,0,0);
        }

        /// <summary>
        /// ファイルリストに画像を追加する
        /// </summary>
        /// <param name="path_"></param>
        public void AddImageList(string path_)
        {
            // The whole list is re-sorted after each append, so adding k files one at a time costs
            // k full sorts. For the SIZE and DATE modes, each sort also reads file metadata from
            // disk.
            files.Add(path_);
            switch (this.sortMode)
            {
                case SortModes.NAME:
                    this.files.Sort(SortByNaturalName);
                    break;
                case SortModes.SIZE:
                    this.files.Sort(SortBySize);
                    break;
                case SortModes.KIND:
                    this.files.Sort(SortByExt);
                    break;
                case SortModes.DATE:
                    this.files.Sort(SortByDate);
                    break;
            }

            // Keeps the selection on the same file when the new path sorts at or before it. For
            // example, with the selection at 3 and the new file landing at 1 (or at 3), the
            // selection becomes 4. With no selection (-1), nothing moves.
            if (files.IndexOf(path_) <= SelectedIndex) {
                selectedIndex_ += 1;
            }

            // Passes Count - 1 as the upper bound so the track bar range follows the grown list.
            MainForm.Instance.SetTrackBar(SelectedIndex,Count-1,-1);
        }

        /// <summary>
        /// ファイルリストから指定したパスのファイルを削除する。
        /// 削除したリストより大きい場合はリストの最後の画像に移行する
        /// 削除してカレントファイルが読み込み不可の場合は指定したindexに移る。
        /// </summary>
        /// <param name="path_">パス</param>
        public void DeleteList(string path_)
        {
            // Removes one path while keeping the selection on the same file where possible. With
            // files [a,b,c] and c selected at 2, deleting a moves the selection to 1, still c.
            // Deleting c instead clamps the selection to 1, so b is selected. Emptying the list
            // gives -1 and an empty name.
            void delList(string pt)
            {
                if (this.files.IndexOf(pt) is int idx && 0 <= idx && idx < selectedIndex_) {
                    selectedIndex_--;
                }
                this.files.Remove(pt);
                if (selectedIndex_ >= Count) {
                    selectedIndex_ = Count - 1;
                }
                selectedName_ = (selectedIndex_ == -1) ? string.Empty : this.files[selectedIndex_];
            }

            delList(path_);
            // For disk-backed lists, this keeps dropping the newly selected entry while it no
            // longer exists on disk, for example after several files were deleted outside the
            // program. Archive entry names are not disk paths, so archive modes skip this loop.
            while ((loadObject == LoadObjects.IMAGE || loadObject == LoadObjects.DIRECTORY) && File.Exists(selectedName_) == false && this.files.Count > 0)
            {
                delList(selectedName_);
            }

            MainForm.Instance.SetTrackBar(SelectedIndex, Count-1, -1);
        }

        /// <summary>
        /// ファイルまたはディレクトリを読み込んでリスト化する
        /// </summary>
        /// <param name="context">パス、表示する対象、読み込む対象の種類</param>
        public void ListLoad((string path, string target, LoadObjects lo) context)
        {
            // Reorders the tuple fields into the positional overload, whose parameter order is
            // path, kind, target.
            ListLoad(context.path, context.lo, context.target);
        }

        /// <summary>
        /// ファイルまたはディレクトリを読み込んでリスト化する
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="lo">読み込む対象の種類</param>
        public void ListLoad(string path, LoadObjects lo = LoadObjects.IMAGE, string target_ = null)
        {
            // Read before anything else because every loader calls NewCache, which sizes
            // ValidIndex from cacheSize.
            cacheSize = MainForm.Instance.Setting.CACHE_SIZE;
            SortModes sort = this.SortMode;

            // An empty or null path clears everything and returns early, so GetDirecotories does
            // not run and the directory list is left as ClearImageList leaves it.
            if (string.IsNullOrEmpty(path)) {
                ClearImageList();
                return;
            }

            // A new list instance replaces the old one, so a reference obtained earlier from Files
            // keeps the old contents. The directories list is only replaced at the end by
            // GetDirecotories.
            files = new List<string>();
            loadObject = lo;
            if (loadObject != LoadObjects.NONE && loadObject != LoadObjects.CLIPBOARD)
            {
                // A directory is used as given. For an image or archive, its containing folder is
                // used: "C:\pics\a.zip" gives "C:\pics". The full path is stored so it can be
                // matched against the full paths that GetDirecotories produces.
                CurrentDir = (lo == LoadObjects.DIRECTORY) ?
                    Path.GetFullPath(path) : Path.GetFullPath(Path.GetDirectoryName(path));
            }

            switch (lo)
            {
                case LoadObjects.IMAGE:
                case LoadObjects.DIRECTORY:
                    LoadListFromFile(path, lo, sort);
                    break;
                case LoadObjects.ZIP_ARCHIVE:
                    MainForm.Instance.LoadStatusLabel.Text = string.Empty;
                    // Any previous ZipFile is released first. Entry names are decoded as
                    // Shift-JIS.
                    if (zip != null) { zip.Dispose(); zip = null; }
                    try {
                        zip = new ZipFile(path, Encoding.GetEncoding("shift-jis"));
                        LoadListFromZipArchive(path, target_, sort);
                    } catch {
                        // If opening or listing the ZIP throws, the same path is retried through
                        // the generic archive code below. At that point loadObject still says
                        // ZIP_ARCHIVE until the NORMAL_ARCHIVE branch overwrites it.
                        goto case LoadObjects.NORMAL_ARCHIVE;
                    }
                    break;
                case LoadObjects.NORMAL_ARCHIVE:
                    MainForm.Instance.LoadStatusLabel.Text = string.Empty;
                    if (arcStream != null) 
                    { 
                        arcStream.Close(); 
                        arcStream = null;
                    }
                    // IsSolid already returns true when the archive cannot be parsed, so this
                    // catch only sees failures to open the file itself. The break then leaves
                    // files empty and loadObject at the requested kind.
                    bool solid;
                    try
                    {
                        solid = IsSolid(path);
                    }
                    catch (Exception) { break; }
                    // A solid archive can only be decoded in order, so it gets the sequential
                    // reader path. A non-solid archive gets random access through arcList and a
                    // stream that stays open.
                    if (solid) { 
                        loadObject = LoadObjects.SOLID_ARCHIVE;
                        LoadListFromSolidArchive(path, target_, sort);
                    } else {
                        loadObject = LoadObjects.NORMAL_ARCHIVE;
                        LoadListFromNormalArchive(path, target_, sort);
                    }
                    break;
                // CurrentDir is not updated for these kinds. ClearImageList sets loadObject to
                // NONE, so the GetDirecotories call that follows empties directories.
                case LoadObjects.CLIPBOARD:
                case LoadObjects.NONE:
                    this.directories.Clear();
                    this.files.Clear();
                    ClearImageList();
                    break;
            }
            // Runs after every branch, using this.LoadObject rather than lo, because the archive
            // branch may have changed the kind to SOLID_ARCHIVE or NORMAL_ARCHIVE.
            GetDirecotories(CurrentDir, this.LoadObject);
        }

        /// <summary>
        /// ディレクトリリストをゲットする
        /// </summary>
        /// <param name="path"></param>
        /// <param name="lo"></param>
        public void GetDirecotories(string path, LoadObjects lo = LoadObjects.IMAGE)
        {
            //ディレクトリのリストファイルを取得する
            string[] dir = new string[0];
            // An empty path returns before touching the directory list, so the previous list is
            // kept.
            if (path == string.Empty) return;
            switch (lo)
            {
                case LoadObjects.IMAGE:
                case LoadObjects.DIRECTORY:
             
                    // Folder modes list the subfolders of CurrentDir's parent, which include
                    // CurrentDir itself. For CurrentDir "C:\pics\b" this yields "C:\pics\a",
                    // "C:\pics\b" and "C:\pics\c", so Next/Prev can find the current position. At
                    // a drive root GetDirectoryName returns null and the list ends up empty.
                    if(Path.GetDirectoryName(path) is not null)
                    {
                        dir = Directory.GetDirectories(Path.GetDirectoryName(path));
                        for (int i = 0; i < dir.Length; i++)
                        {
                            dir[i] = Path.GetFullPath(dir[i]);
                        }
                    }
                    break;
                case LoadObjects.NORMAL_ARCHIVE:
                case LoadObjects.ZIP_ARCHIVE:
                case LoadObjects.SOLID_ARCHIVE:
                    // Archive modes list the archive files inside CurrentDir itself, so Next/Prev
                    // step between archives in the same folder. The first character of each search
                    // pattern is dropped and the rest is matched as a case-insensitive suffix. A
                    // file that matches more than one pattern is added once per match.
                    foreach (var ext in MainForm.Instance.FileExt.ARC_SEARCH)
                    {
                        dir = dir.Concat(Directory.GetFiles(path, "*").Where(d => d.EndsWith(ext.Substring(1), StringComparison.InvariantCultureIgnoreCase))).ToArray();
                    }
                    break;
                case LoadObjects.NONE:
                default:
                    directories = new List<string>();
                    return;
            }
            // Natural order puts "2" before "10", matching the order the image lists use for
            // names.
            Array.Sort(dir,SortByNaturalName);
            directories = dir.ToList<string>();
        }

        /// <summary>
        /// 指定したIndexのデータを得る
        /// </summary>
        /// <param name="primaryIndex_">現在のIndex</param>
        /// <returns></returns>
        public Dests GetDest(int primaryIndex_)
        {
            // Chooses the side for a page from the parity of its index. In LR and RL_fromOdd, odd
            // indices go right and even ones left, so index 3 is RIGHT. In RL and LR_fromOdd, even
            // indices go right, so index 0 is RIGHT. The AUTO modes always return a fixed side.
            switch (MainForm.Instance.Setting.DISP_MODE)
            {
                case SettingsMain.DisplayModes.LR:
                case SettingsMain.DisplayModes.RL_fromOdd:
                    if (primaryIndex_ % 2 != 0)
                        return Dests.RIGHT;
                    return Dests.LEFT;
                case SettingsMain.DisplayModes.RL:
                case SettingsMain.DisplayModes.LR_fromOdd:
                    if ((primaryIndex_ + 1) % 2 != 0)
                        return Dests.RIGHT;
                    return Dests.LEFT;
                case SettingsMain.DisplayModes.AUTO_LR:
                case SettingsMain.DisplayModes.AUTO_LR_fromOdd:
                    return Dests.LEFT;
                case SettingsMain.DisplayModes.AUTO_RL:
                case SettingsMain.DisplayModes.AUTO_RL_fromOdd:
                    return Dests.RIGHT;
                default:
                    return Dests.LEFT;
            }
        }

        /// <summary>
        /// 2個目を表示する場合のindexを得る
        /// </summary>
        /// <param name="index_">現在のIndex</param>
        /// <param name="dest_">現在のDest</param>
        /// <returns></returns>
        public int GetSecondarySelectedIndex(int index_, Dests dest_)
        {
            // An input of -1 (no selection) passes straight through as -1.
            int sIndex_ = -1;
            if (index_ == -1) return sIndex_;

            switch (MainForm.Instance.Setting.DISP_MODE)
            {
                // The fromOdd modes show index 0 alone, with no partner. Otherwise the page on the
                // leading side pairs with the next index and the other side pairs with the
                // previous one. For example, in LR_fromOdd, index 3 on LEFT gives 4.
                case SettingsMain.DisplayModes.LR_fromOdd:
                    if (index_ == 0) sIndex_ = -1;
                    else if (dest_ == Dests.LEFT) sIndex_ = (index_ + 1);
                    else sIndex_ = (index_ - 1);
                    break;
                case SettingsMain.DisplayModes.RL_fromOdd:
                    if (index_ == 0) sIndex_ = -1;
                    else if (dest_ == Dests.RIGHT) sIndex_ = (index_ + 1);
                    else sIndex_ = (index_ - 1);
                    break;
                case SettingsMain.DisplayModes.LR:
                    // In LR, a LEFT page at 4 pairs with 5 and a RIGHT page at 5 pairs with 4. At
                    // index 0 with RIGHT, the result is -1, which also means no partner.
                    if (dest_ == Dests.LEFT) sIndex_ = (index_ + 1);
                    else sIndex_ = (index_ - 1);
                    break;
                case SettingsMain.DisplayModes.RL:
                    if (dest_ == Dests.RIGHT) sIndex_ = (index_ + 1);
                    else sIndex_ = (index_ - 1);
                    break;
                case SettingsMain.DisplayModes.AUTO_LR:
                case SettingsMain.DisplayModes.AUTO_RL:
                    sIndex_ = index_ + 1;
                    break;
                case SettingsMain.DisplayModes.AUTO_LR_fromOdd:
                case SettingsMain.DisplayModes.AUTO_RL_fromOdd:
                    sIndex_ = (index_ == 0) ? -1 : index_ + 1;
                    break;
                default:
                    sIndex_ = -1;
                    break;
            }
            // A partner past the end counts as none. For example, with 5 files, index 4 on LEFT
            // would give 5, which becomes -1.
            if (sIndex_ >= files.Count) { sIndex_ = -1; }
            return sIndex_;
        }

        /// <summary>
        /// 次のフォルダの画像リストを得る
        /// </summary>
        public void NextDirectory()
        {
            // An empty sibling list means there is nothing to move to, so the method returns
            // silently without a beep.
            if (this.Directories.Count <= 0) return;

            // In archive modes the position is found by the archive's path among the sibling
            // archives; otherwise it is found by the current folder. If the item is not found,
            // IndexOf returns -1, and the increment turns that into 0, the first sibling.
            int dirIndex = (this.LoadObject == LoadObjects.NORMAL_ARCHIVE || this.LoadObject == LoadObjects.SOLID_ARCHIVE || loadObject == LoadObjects.ZIP_ARCHIVE) ?
                this.Directories.IndexOf(this.ArcFilePath) :
                this.Directories.IndexOf(this.CurrentDir);
            dirIndex++;
            // When looping is allowed, stepping past the last sibling wraps to 0. When FORBIT_LOOP
            // is set, the index stays equal to Count and the check below beeps instead.
            if (!MainForm.Instance.Setting.FORBIT_LOOP & (dirIndex == Directories.Count))
            {
                dirIndex = 0;
            }

            if (dirIndex < this.Directories.Count)
            {
                // The running cache thread is stopped and awaited before MainForm reloads, so the
                // thread is not reading the lists while they are replaced.
                if (CacheThread != null)
                {
                    CacheStop = true;
                    CacheThread.Join();
                }
                MainForm.Instance.GetFilesListAndLoadImage(this.Directories[dirIndex],null);
            }
            else System.Media.SystemSounds.Beep.Play();

        }

        /// <summary>
        /// 前のフォルダの画像リストを得る
        /// </summary>
        public void PrevDirecotry()
        {
            if (this.Directories.Count <= 0) return;
            int dirIndex = (this.LoadObject == LoadObjects.NORMAL_ARCHIVE || this.LoadObject == LoadObjects.SOLID_ARCHIVE || loadObject == LoadObjects.ZIP_ARCHIVE) ?
                this.Directories.IndexOf(this.ArcFilePath) :
                this.Directories.IndexOf(this.CurrentDir);
            // If the current item is not found, the index goes from -1 to -2. With looping
            // allowed, any negative index wraps to the last sibling; with FORBIT_LOOP set, it
            // beeps.
            dirIndex--;
            if (!MainForm.Instance.Setting.FORBIT_LOOP & (dirIndex < 0))
            {
                dirIndex = Directories.Count-1;
            }

            if (dirIndex >= 0)
            {
                if (CacheThread != null)
                {
                    CacheStop = true;
                    CacheThread.Join();
                }
                MainForm.Instance.GetFilesListAndLoadImage(Directories[dirIndex],null);
            }
            else System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>
        /// ファイルリストを次の画像に移行する
        /// </summary>
        public bool NextFile()
        {
            // maxFlag is never changed, so this returns false after a normal step and true
            // whenever the end was reached, whether or not it wrapped.
            bool maxFlag = false;
            // 最後の画像を読み込んでいるか
            if (MainForm.Instance.LoadDatas.LoadNumber.Max() == Count - 1)
            {
                System.Media.SystemSounds.Beep.Play();
                // When looping is allowed, the selection wraps to the first file and returns
                // early. With FORBIT_LOOP set, the selection stays where it is.
                if (!MainForm.Instance.Setting.FORBIT_LOOP) {
                    selectedIndex_ = 0;
                    selectedName_ = this.files[selectedIndex_];
                    SetCache(selectedIndex_);
                    return true;
                }
                return true;
            }
            else
            {
                switch (MainForm.Instance.Setting.DISP_MODE)
                {
                    // Single mode moves by one. The AUTO modes move by one when the image slot
                    // named in the check is null and by two otherwise. The remaining two-page
                    // modes move by two.
                    case SettingsMain.DisplayModes.Single:
                        this.selectedIndex_ += 1;
                        break;
                    case SettingsMain.DisplayModes.AUTO_LR:
                    case SettingsMain.DisplayModes.AUTO_LR_fromOdd:
                        if (MainForm.Instance.LoadDatas.NativeImage[1] == null)
                        {
                            this.selectedIndex_ += 1;
                        }
                        else this.selectedIndex_ = (selectedIndex_ + 2 < Count) ? selectedIndex_ + 2 : Count - 1;
                        break;
                    case SettingsMain.DisplayModes.AUTO_RL:
                    case SettingsMain.DisplayModes.AUTO_RL_fromOdd:
                        if (MainForm.Instance.LoadDatas.NativeImage[0] == null)
                        {
                            this.selectedIndex_ += 1;
                        }
                        else this.selectedIndex_ = (selectedIndex_ + 2 < Count) ? selectedIndex_ + 2 : Count - 1;
                        break;
                    default:
                        this.selectedIndex_ = (selectedIndex_ + 2 < Count) ? selectedIndex_ + 2 : Count - 1;
                        break;
                }

            }
            // The name and the cache window are refreshed from the new index. SetCache restarts
            // the read-ahead around this index.
            this.selectedName_ = this.files[this.selectedIndex_];
            SetCache(selectedIndex_);
            return maxFlag;
        }

        /// <summary>
        /// ファイルリストを前の画像に移行する
        /// </summary>
        public bool PrevFile()
        {
            bool maxFlag = false;
            // 先頭の画像を読み込んでいるか
            if (Array.IndexOf(MainForm.Instance.LoadDatas.LoadNumber, 0) >= 0)
            {
                System.Media.SystemSounds.Beep.Play();
                if (!MainForm.Instance.Setting.FORBIT_LOOP) {
                    selectedIndex_ = Count-1;
                    selectedName_ = this.files[selectedIndex_];
                    SetCache(selectedIndex_);
                    return true;
                }
                return true;
            }
            else
            {
                // １枚表示とAutoモード（１枚表示表示モード）
                if (
                    MainForm.Instance.Setting.DISP_MODE == SettingsMain.DisplayModes.Single ||
                    MainForm.Instance.Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_LR ||
                    MainForm.Instance.Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_LR_fromOdd ||
                    MainForm.Instance.Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_RL ||
                    MainForm.Instance.Setting.DISP_MODE == SettingsMain.DisplayModes.AUTO_RL_fromOdd
                    )
                {
                    // Single and AUTO modes step back by one.
                    this.selectedIndex_ -= 1;
                }
                else
                {
                    // Two-page modes step back by two, floored at 0. For example, from 3 the
                    // selection goes to 1, and from 2 or 1 it goes to 0.
                    this.selectedIndex_ = (selectedIndex_ - 2 > 0) ? selectedIndex_ - 2 : 0;
                }
            }
            this.selectedName_ = this.files[this.selectedIndex_];
            SetCache(selectedIndex_);
            return maxFlag;
        }

        /// <summary>
        /// 特定のファイルにジャンプする
        /// </summary>
        /// <param name="num">ジャンプ先</param>
        public void JumpFile(int num)
        {
            // num is used as given, so it must lie in 0..Count-1 or the files lookup below throws.
            if (Count <= 0) return;
            if (MainForm.Instance.Setting.DISP_MODE == SettingsMain.DisplayModes.Single) { this.selectedIndex_ = num; }
            else
            {
                // Both branches end with the selection set to num; the partner index computed here
                // does not change what is selected.
                GetSecondarySelectedIndex(num, this.GetDest(num));
                this.selectedIndex_ = num;
            }
            this.selectedName_ = this.files[this.selectedIndex_];
            SetCache(selectedIndex_);
        }

        /// <summary>
        /// 指定したファイルを抜き出して返す
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Stream ExtractStream(int index)
        {
            // Every branch that returns this MemoryStream leaves its Position at the end of the
            // written data, so a reader has to seek back to 0. The caller owns and disposes
            // whichever stream is returned.
            MemoryStream ms = new System.IO.MemoryStream();
            switch (this.loadObject)
            {
                case LoadObjects.IMAGE:
                case LoadObjects.DIRECTORY:
                    ms.Dispose();
                    // Disk-backed lists return an open read-only FileStream on the file itself,
                    // and the MemoryStream is disposed since it is not needed.
                    return new FileStream(this.files[index], FileMode.Open, FileAccess.Read);
                case LoadObjects.ZIP_ARCHIVE:
                    // A fresh ZipFile is opened on ArcFilePath rather than reusing this.zip, and
                    // the entry is matched by the FileName stored in ZipList at the same index. If
                    // no entry matches, an empty MemoryStream is returned.
                    using (var zip = new ZipFile(ArcFilePath, Encoding.GetEncoding("shift-jis")))
                    {
                        var entry = zip.Entries.Where(d => d.FileName == this.ZipList[index].FileName).FirstOrDefault();
                        //圧縮ファイルが見つかったら展開して保存する
                        if (entry != null) entry.Extract(ms);
                        else break;
                    }
                    break;
                case LoadObjects.NORMAL_ARCHIVE:
                    // Depends on arcStream, opened by LoadListFromNormalArchive, still being open.
                    // After CloseArchive this entry can no longer be read.
                    arcList[index].WriteTo(ms);
                    break;
                case LoadObjects.SOLID_ARCHIVE:
                    // The archive is reopened and every entry is decoded in order until the end.
                    // The entry whose Key matches solidList[index] is copied, so the cost grows
                    // with the archive's size and the entry's position.
                    using (var fs = new FileStream(arcFilePath,
                        FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (IReader reader = ArchiveFactory.OpenArchive(fs).ExtractAllEntries())
                    {
                        while (reader.MoveToNextEntry())
                        {
                            if (reader.Entry.Key == this.solidList[index].Key)
                            {
                                reader.WriteEntryTo(ms);
                            }
                        }
                    }
                    break;
                case LoadObjects.CLIPBOARD:
                case LoadObjects.NONE:
                default:
                    ms.Dispose();
                    // Clipboard content and an empty state have no list-backed data, so the method
                    // returns null.
                    return null;
            }
            return ms;
        }

        /// <summary>
        /// 指定したファイル名のindexを返す
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public int GetIndex(string filePath)
        {
            // Each stored path is expanded to a full path and compared exactly and
            // case-sensitively with filePath. filePath must therefore already be a full,
            // identically cased path. The first match wins, and -1 is returned if none matches.
            var result = files.Select((data, index) => new { data, index }).Where(dat => Path.GetFullPath(dat.data) == filePath).ToList();
            if (result.Count > 0) { 
                return result.First().index;
            }
            return -1;
        }


        #endregion
        #endregion

        /// <summary>
        /// キャッシュしていない画像を解放する
        /// </summary>
        public void DeleteExtraCache()
        {
            // Releases every cached stream whose index is not listed in ValidIndex, that is,
            // entries outside the current read-ahead window.
            this.Cache.RemoveExtraItem(this.ValidIndex);
        }

        /// <summary>
        /// Holds the in-memory image streams, each looked up by list index or by path. It is
        /// written by the cache thread and read and cleared from other calls, and only
        /// RemoveExtraItem takes a lock on Caches.
        /// </summary>
        public class CacheDatas : IDisposable
        {
            /// <summary>
            /// キャッシュリスト
            /// </summary>
            public List<CacheData> Caches { get; set; }
            /// <summary>
            /// A separate ImageStreamSource instance from the one ImgList keeps. AddCache uses it
            /// to turn a path or entry name into a stream.
            /// </summary>
            private ImageStreamSource imageStreamSource = new ImageStreamSource();

            #region コンストラクタ
            /// <summary>
            /// Disposeなしで削除される可能性があるため、デストラクタを定義。Dispose()を呼び出してオブジェクトのリソースを解放する。
            /// </summary>
            ~CacheDatas() => Dispose();
            /// <summary>
            /// Caches always starts as an empty list.
            /// </summary>
            public CacheDatas() => Caches = new List<CacheData>();
            #endregion

            /// <summary>
            /// After Dispose, Caches is null. Clear tolerates that, but GetCache, AddCache and
            /// RemoveCache then throw NullReferenceException.
            /// </summary>
            public void Dispose()
            {
                if (Caches != null)
                {
                    foreach (var datum in Caches)
                    {
                        datum.Dispose();
                    }
                    Caches.Clear();
                    Caches = null;
                }
            }

            public CacheData GetCache(int index_)
            {
                // Linear search that returns the first match or null. AddCache does not reject
                // duplicates; CacheProcess avoids them by calling GetCache first.
                return Caches.Where(d => d.Index == index_).FirstOrDefault();
            }

            public CacheData GetCache(string path_)
            {
                return Caches.Where(d => d.Path == path_).FirstOrDefault();
            }

            /// <summary>
            /// キャッシュリストをクリアする
            /// </summary>
            public void Clear()
            {
                // Unlike Dispose, this disposes each stream but keeps the same list instance for
                // reuse.
                if (Caches != null)
                {
                    foreach (var datum in Caches) { datum.Dispose(); }
                    Caches.Clear();
                }

            }

            public bool AddCache(int index_, string path_, ImgList.LoadObjects loadObject_ = LoadObjects.IMAGE, string arcPath_ = null)
            {

                // For disk-backed kinds, a missing file returns false without trying to read it.
                // Archive kinds pass the entry name, and arcPath_ locates the archive.
                if ((loadObject_ == LoadObjects.IMAGE || loadObject_ == LoadObjects.DIRECTORY) && !File.Exists(path_)) return false;
                try
                {
                    // Any exception while building the stream results in false, so a failed item
                    // is simply not added.
                    var ms = imageStreamSource.GetStream(path_, loadObject_, arcPath_);
                    Caches.Add(new CacheData(index_, path_, ms));
                    return true;
                }
                catch { return false; }
            }

            public bool RemoveCache(int index_)
            {
                CacheData data = GetCache(index_);
                if (data != null)
                {
                    // Removed from the list before disposal, so no lookup can return an entry
                    // whose stream is being closed.
                    Caches.Remove(data);
                    data.Dispose();
                    return true;
                }
                return false;

            }

            public bool RemoveCache(string path_)
            {
                CacheData data = GetCache(path_);
                if (data != null)
                {
                    Caches.Remove(data);
                    data.Dispose();
                    return true;
                }
                return false;

            }

            public void RemoveExtraItem(List<int> validIndex_)
            {
                // Locks on the list object itself, which only guards against other code that also
                // locks Caches.
                lock (Caches)
                {
                    foreach (var item in Caches)
                    {
                        // Disposing an item sets its Ms to null, which marks it for removal. Items
                        // are not removed inside the foreach, because changing a List during
                        // enumeration throws.
                        if (validIndex_.IndexOf(item.Index) < 0)
                        {
                            item.Dispose();
                        }
                    }
                    // The second pass removes every entry whose Ms is null, including any that
                    // were already null before this call.
                    Caches.RemoveAll(d => d.Ms == null);
                }
                return;
            }
            /// <summary>
            /// Dispose is safe to repeat: the null check and the reset of Ms make later calls do
            /// nothing, including the call from the finalizer.
            /// </summary>
            public class CacheData : IDisposable
            {
                #region コンストラクタ
                /// <summary>
                /// Disposeなしで削除される可能性があるため、デストラクタを定義。Dispose()を呼び出してオブジェクトのリソースを解放する。
                /// </summary>
                ~CacheData() => Dispose();
                public CacheData(int index_, string path_, MemoryStream ms_)
                {
                    Index = index_;
                    Path = path_;
                    Ms = ms_;
                }
                #endregion
                /// <summary>
                /// Null after Dispose. RemoveExtraItem treats a null stream as an entry ready to be
                /// removed.
                /// </summary>
                public MemoryStream Ms { get; set; }
                public int Index { get; set; }

                public string Path { get; set; }

                public void Dispose()
                {
                    if (Ms is not null)
                    {
                        Ms.Close();
                        Ms.Dispose();
                        Ms = null;
                    }

                }
            }
        }

        #region プライベートメソッド
        #region ブール系メソッド
        /// <summary>
        /// <paramref name="dat"/>が-1かどうかを返す。
        /// </summary>
        /// <param name="dat">チェックする値</param>
        /// <returns></returns>
        private static bool Checked(int dat) => dat == -1;

        #endregion

        #region サイクリックな値を得るためのメソッド
        /// <summary>
        /// Maps an index onto 0..cycleValue-1 for inputs from -cycleValue upward. For example, with
        /// 10 files, -1 gives 9 and 12 gives 2, while -11 would stay -1. An empty list (cycleValue
        /// 0) gives 0.
        /// </summary>
        private static int GetCycledValue(int value_, int cycleValue) => (cycleValue is 0) ? 0 : (value_ + cycleValue) % cycleValue;

        #endregion


        /// <summary>
        /// キャッシュ用の関数
        /// </summary>
        /// <param name="index_"></param>
        /// <param name="vIndex_"></param>
        private void CacheProcess(int index_, int vIndex_)
        {
            // If the item is already cached, only the slot is recorded. Otherwise the lookup name
            // depends on the loaded kind: the entry Key for NORMAL and SOLID archives, the
            // FileName for ZIP, and the disk path otherwise. Each of these lists is aligned with
            // files by index.
            if (Cache.GetCache(index_) != null)
            {
                ValidIndex[vIndex_] = index_;
            }
            else
            {
                try
                {
                    switch (LoadObject)
                    {
                        case LoadObjects.NORMAL_ARCHIVE:
                            Cache.AddCache(index_, arcList[index_].Key,LoadObjects.NORMAL_ARCHIVE,arcFilePath);
                            break;
                        case LoadObjects.SOLID_ARCHIVE:
                            Cache.AddCache(index_,solidList[index_].Key, LoadObjects.SOLID_ARCHIVE, arcFilePath);
                            break;
                        case LoadObjects.ZIP_ARCHIVE:
                            Cache.AddCache(index_,ZipList[index_].FileName, LoadObjects.ZIP_ARCHIVE, arcFilePath);
                            break;
                        default:
                            Cache.AddCache(index_,Files[index_]);
                            break;
                    }
                    // The slot vIndex_ in ValidIndex records which list index is wanted.
                    // RemoveExtraItem later keeps only the cached items named in these slots.
                    ValidIndex[vIndex_] = index_;
                }
                catch (Exception)
                {
                    // If the list lookup throws, for example because the list shrank while the
                    // thread was running, the slot is marked as empty with -1.
                    ValidIndex[vIndex_] = -1;
                }
            }
        }

        /// <summary>
        /// 画像ファイルのリストを読み込む
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private void LoadListFromFile(string path, LoadObjects lo, SortModes sortMode_)
        {
            // Results accumulate in temp and reach files only after sorting. If listing or sorting
            // throws, files stays as the empty list that ListLoad created.
            string[] temp = new string[0];

            MainForm.Instance.LoadStatusLabel.Text = string.Empty;
            try
            {
                // CurrentDir is listed once for each image pattern and each plugin pattern.
                // Matching is a case-insensitive suffix check on the pattern minus its first
                // character, so a file that matches two patterns is listed twice.
                foreach (var ext in MainForm.Instance.FileExt.IMG_SEARCH)
                {
                    string[] arr = Directory.GetFiles(CurrentDir, "*")
                    .Where
                    (d => d.EndsWith
                        (ext.Substring(1), StringComparison.InvariantCultureIgnoreCase)).ToArray();
                    temp = temp.Concat(arr).ToArray();
                }
                foreach (var susieExt in MainForm.Instance.FileExt.SUSIE_SEARCH)
                {
                    string[] arr = Directory.GetFiles(CurrentDir, "*").Where
                    (d => d.EndsWith
                        (susieExt.Substring(1), StringComparison.InvariantCultureIgnoreCase)).ToArray();
                    temp = temp.Concat(arr).ToArray();
                }
                switch (sortMode_)
                {
                    case SortModes.NAME:
                        Array.Sort(temp,SortByNaturalName);
                        break;
                    case SortModes.SIZE:
                        Array.Sort(temp,SortBySize);
                        break;
                    case SortModes.KIND:
                        Array.Sort(temp,SortByExt);
                        break;
                    case SortModes.DATE:
                        Array.Sort(temp,SortByDate);
                        break;
                }
                files.AddRange(temp);
            }
            catch (Exception) { }
            // Math.Max keeps the maximum at 0 for an empty list instead of -1. It is set before
            // SetCurrentFile, which assigns the track bar's Value.
            MainForm.Instance.TrackBarPage.Maximum = Math.Max(0,this.files.Count - 1);

            #region キャッシュの初期化
            // Must come before SetCurrentFile, because SetCache reads ValidIndex to choose its
            // caching strategy.
            NewCache();
            #endregion

            int index_;
            // When an image was opened, it is selected. If GetIndex does not find it, for example
            // because its extension matches no pattern or its path is not full, it is appended at
            // the end so it still opens.
            if (lo == LoadObjects.IMAGE)
            {
                index_ = GetIndex(path);
                if (index_ < 0) 
                {
                    files.Add(path);
                    index_ = files.Count-1;
                }
            }
            else
            {
                // A directory load starts at its first file, or has no selection when the folder
                // has no matching images.
                index_ = (files.Count > 0) ? 0 : -1;
            }
            if (index_ >= 0) SetCurrentFile(files[index_]);
        }

        /// <summary>
        /// 指定の書庫ファイルから画像のリストを作成する
        /// </summary>
        /// <param name="path"></param>
        private void LoadListFromZipArchive(string path, string target, SortModes sortMode_)
        {
            // The archive path is set before the try, so it is recorded even when reading fails,
            // and NextDirectory can still locate this archive.
            arcFilePath = path;
            try
            {
                // Only entries whose extension MainForm accepts as an image are kept. zList stays
                // index-aligned with files, and CacheProcess and ExtractStream depend on that.
                this.zList = this.zip.Entries.Where(dat => MainForm.Instance.IsExtImage(Path.GetExtension(dat.FileName))).ToList();

                switch (sortMode_)
                {
                    case SortModes.NAME:
                        //ファイル順で並び替える
                        this.zList.Sort((a, b) => SortByNaturalName(a.FileName, b.FileName));
                        break;
                    case SortModes.DATE:
                        //作成日順で並び替える
                        this.zList.Sort((a, b) => SortByDateWithNull(a.LastModified, b.LastModified) );
                        break;
                    case SortModes.SIZE:
                        //サイズ順で並び替える
                        this.zList.Sort((a, b) => a.UncompressedSize.CompareTo(b.UncompressedSize));
                        break;
                    case SortModes.KIND:
                        //拡張子順で並び替える
                        this.zList.Sort((a, b) => SortByExt(a.FileName, b.FileName));
                        break;
                }
                foreach (ZipEntry entry in this.zList)
                {
                    this.files.Add(entry.FileName);
                }
                MainForm.Instance.LoadStatusLabel.Text = string.Empty;

            }
            catch
            {
                // The return still runs the finally block, so the track bar and cache are reset
                // even when listing fails.
                MainForm.Instance.LoadStatusLabel.Text = Properties.Resources.MSG_READERROR;
                return;
            }
            finally
            {
                MainForm.Instance.TrackBarPage.Maximum = Math.Max(0, this.files.Count - 1);
                NewCache();

                // The target entry is selected by its exact name; a missing or unknown target
                // falls back to index 0. For example, IndexOf returns -1 and Math.Max turns that
                // into 0.
                if (files.Count > 0)
                {
                    int ind_ = (string.IsNullOrEmpty(target)) ? 0 : files.IndexOf(target);
                    ind_ = Math.Max(0,ind_);
                    SetCurrentFile(files[ind_]);
                }
            }
            

        }

        /// <summary>
        /// 書庫から画像のリストを作成する
        /// </summary>
        /// <param name="path"></param>
        private void LoadListFromNormalArchive(string path, string target, SortModes sortMode_)
        {
            arcFilePath = path;
            try
            {
                arcList = new List<IArchiveEntry>();
                //書庫ファイルを開いて解凍する
                arcStream = new FileStream(path,FileMode.Open,FileAccess.Read,FileShare.Read);
                var temp_ = SharpCompress.Archives.ArchiveFactory.OpenArchive(arcStream)
                    .Entries
                    .Where(dat => MainForm.Instance.IsExtImage(Path.GetExtension(dat.Key)))
                    .ToList();

                switch (sortMode_)
                {
                    case SortModes.NAME:
                        //ファイル順で並び替える

                        temp_.Sort((a, b) => SortByNaturalName(a.Key, b.Key));
                        break;
                    case SortModes.DATE:
                        //作成日順で並び替える
                        temp_.Sort((a, b) => SortByDateWithNull(a.LastModifiedTime, b.LastModifiedTime) );
                        break;
                    case SortModes.SIZE:
                        //サイズ順で並び替える
                        temp_.Sort((a, b) => a.Size.CompareTo(b.Size));
                        break;
                    case SortModes.KIND:
                        //拡張子順で並び替える
                        temp_.Sort((a, b) => SortByExt(a.Key, b.Key));
                        break;
                }
                // arcList and files are filled from the same sorted list, so they stay
                // index-aligned.
                arcList.AddRange(temp_);
                foreach (IArchiveEntry entry in this.arcList)
                {
                    this.files.Add(entry.Key);
                }
                MainForm.Instance.LoadStatusLabel.Text = string.Empty;
            }
            catch
            {
                MainForm.Instance.LoadStatusLabel.Text = Properties.Resources.MSG_READERROR;
                return;
            }
            finally
            {
                MainForm.Instance.TrackBarPage.Maximum = Math.Max(0, this.files.Count - 1);
                NewCache();
                if (files.Count > 0)
                {
                    int ind_ = (string.IsNullOrEmpty(target)) ? 0 : files.IndexOf(target);
                    ind_ = Math.Max(0, ind_);
                    SetCurrentFile(files[ind_]);
                }
            }
            
        }

        /// <summary>
        /// 指定の書庫ファイルから画像のリストを作成する
        /// </summary>
        /// <param name="path"></param>
        private void LoadListFromSolidArchive(string path, string target, SortModes sortMode_)
        {
            arcFilePath = path;
            try
            {
                solidList = new List<IEntry>();
                //書庫ファイルを開いて読み込む

                using (FileStream stream = new FileStream(path,
                    FileMode.Open, FileAccess.Read, FileShare.Read))
                using(solidReader = ArchiveFactory.OpenArchive(stream).ExtractAllEntries())
                {
                    // Entries are read one by one in archive order. Only the metadata of each
                    // IEntry (Key, Size and time) is used afterwards; the data is extracted later
                    // by reopening the file.
                    while (solidReader.MoveToNextEntry())
                    {
                        // Directory entries and entries with non-image extensions are skipped. The
                        // non-short-circuit & evaluates both sides, which has no side effects
                        // here.
                        if (!solidReader.Entry.IsDirectory & MainForm.Instance.IsExtImage(Path.GetExtension(solidReader.Entry.Key)))
                        {
                            solidList.Add(solidReader.Entry);
                        }
                    }

                    switch (sortMode_)
                    {
                        case SortModes.NAME:
                            //ファイル順で並び替える
                            solidList.Sort((a, b) => SortByNaturalName(a.Key, b.Key));
                            break;
                        case SortModes.DATE:
                            //作成日順で並び替える
                            solidList.Sort((a, b) => SortByDateWithNull(a.LastModifiedTime, b.LastModifiedTime));
                            break;
                        case SortModes.SIZE:
                            //サイズ順で並び替える
                            solidList.Sort((a, b) => a.Size.CompareTo(b.Size));
                            break;
                        case SortModes.KIND:
                            //拡張子順で並び替える
                            solidList.Sort((a, b) => SortByExt(a.Key, b.Key));
                            break;
                    }
                    foreach (IEntry entry in this.solidList)
                    {
                        this.files.Add(entry.Key);
                    }
                }
            }
            catch (Exception) { return; }
            finally
            {
                MainForm.Instance.TrackBarPage.Maximum = Math.Max(0, this.files.Count - 1);
                NewCache();
                if (files.Count > 0)
                {
                    int ind_ = (string.IsNullOrEmpty(target)) ? 0 : files.IndexOf(target);
                    ind_ = Math.Max(0, ind_);
                    SetCurrentFile(files[ind_]);
                }
            }

        }

        /// <summary>
        /// 新しいキャッシュを作る
        /// </summary>
        private void NewCache()
        {
            // Creates one slot for the center plus cacheSize on each side, all set to -1. For
            // example, a cacheSize of 3 gives 7 slots. All cached streams are then disposed.
            ValidIndex = Enumerable.Repeat(-1, this.cacheSize * 2 + 1).ToList();
            this.Cache.Clear();
        }

        /// <summary>
        /// 指定のアーカイブがソリッドならTrue
        /// </summary>
        /// <param name="path">アーカイブのパス</param>
        /// <returns></returns>
        private bool IsSolid(string path)
        {
            using FileStream stream = new(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            // If the archive cannot be parsed, true is returned, so the sequential reader path
            // gets a try. Failure to open the file is not caught here and reaches ListLoad.
            try { return SharpCompress.Archives.ArchiveFactory.OpenArchive(stream).IsSolid; }
            catch (Exception) { return true; }
        }

        private void SetCache(int centerIndex)
        {
            // 前のキャッシュスレッドを止めてから始める
            if (CacheThread != null)
            {
                // Waits for the previous thread to exit before clearing the flag. Otherwise the
                // new thread could start while the old one is still writing to ValidIndex.
                CacheStop = true;
                CacheThread.Join();
            }
            CacheStop = false;
            // Moves the track bar to the new center. The loaders set Maximum before they call
            // SetCurrentFile.
            MainForm.Instance.TrackBarPage.Value = centerIndex;
            if (this.cacheSize > 0)
            {
                ComputerInfo info = new ComputerInfo();

                // If the whole list fits in the window (Count is at most 2 * cacheSize + 1), every
                // index i is cached into slot i. This happens only while more than 524288000 bytes
                // of physical memory are free, and no trimming follows.
                if (files.Count <= ValidIndex.Count())
                {
                    CacheThread = new Thread(() => {
                        for (int i = 0; i < this.files.Count; i++)
                        {
                            if (CacheStop) { return; }
                            if (info.AvailablePhysicalMemory > 524288000)
                            {
                                CacheProcess(i,i);
                            }
                        }
                        return;
                    });

                }
                else
                {
                    // Otherwise, a window around centerIndex is cached in alternating order. i = 0
                    // is the center and is skipped; odd i gives center + (i+1)/2 and even i gives
                    // center - i/2. With cacheSize 2 and center 10, the order is 11, 9, 12, 8.
                    // Items are cached only while more than 53248000 bytes are free.
                    CacheThread = new Thread(() =>
                    {
                        for (int i = 0; i < 2 * (cacheSize) + 1; i++)
                        {
                            if (CacheStop) { break; }
                            if (i == 0) continue;
                            if (info.AvailablePhysicalMemory > 53248000)
                            {
                                int index_ = (i % 2 == 1) ? centerIndex + (i + 1) / 2 : centerIndex - (i / 2);
                                // Wraps the window around the list ends. For example, with center
                                // 0 and 20 files, i = 2 targets -1, which maps to 19.
                                index_ = GetCycledValue(index_, files.Count);
                                CacheProcess(index_,i);
                            }
                        }

                        // Once more streams than cacheSize are held, those not named in ValidIndex
                        // are released, leaving just the current window.
                        if (Cache.Caches.Count > cacheSize)
                        {
                            DeleteExtraCache();
                        }
                        return;
                    });

                }
                // The thread captures centerIndex and info. A later SetCache stops it through
                // CacheStop and Join before starting a new one.
                CacheThread.Start();
            }
        }

        /// <summary>
        /// Exact, case-sensitive name match. If the name is not found, the selection becomes -1 and
        /// the old name is kept, and SetCache still runs with -1.
        /// </summary>
        private int SetCurrentFile(string fileName)
        {
            selectedIndex_ = files.IndexOf(fileName);
            if (selectedIndex_ >= 0) selectedName_ = files[selectedIndex_];
            SetCache(selectedIndex_);
            return selectedIndex_;
        }

        #endregion

    }
}
