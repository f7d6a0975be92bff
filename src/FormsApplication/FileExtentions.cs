/*
 * Lists the file kinds the viewer handles, as upper-case search patterns ("*.EXT"), upper-case
 * extensions (".EXT") and file-dialog filter strings. The Susie lists and filter start empty and
 * can be set. HDP_EXT marks the files that ImageLoader sends straight to WPF. IsArchive and
 * IsImage upper-case the given extension and look it up in these lists, so ".jpg" matches ".JPG".
 * The extension must include the dot and must not be null.
 */
using System.Collections.Generic;

namespace FormsApplication
{
    /// <summary>
    /// 扱うファイルの拡張子とファイルダイアログのフィルター
    /// </summary>
    public class FileExtentions
    {
        /// <summary>
        /// GDI+で読める画像の検索パターン ("*.EXT")
        /// </summary>
        public List<string> IMG_SEARCH { get; set; } = new List<string> { "*.JPG", "*.JPEG", "*.PNG", "*.BMP", "*.GIF", "*.TIF", "*.TIFF", "*.ICO" };
        /// <summary>
        /// GDI+で読める画像の拡張子 (".EXT")
        /// </summary>
        public List<string> IMG_EXT { get; set; } = new List<string> { ".JPG", ".JPEG", ".PNG", ".BMP", ".GIF", ".TIF", ".TIFF", ".ICO" };
        /// <summary>
        /// Susieプラグインで読める画像の検索パターン ("*.EXT")
        /// </summary>
        public List<string> SUSIE_SEARCH { get; set; } = new List<string>();
        /// <summary>
        /// Susieプラグインで読める画像の拡張子 (".EXT")
        /// </summary>
        public List<string> SUSIE_EXT { get; set; } = new List<string>();
        /// <summary>
        /// 書庫の検索パターン
        /// </summary>
        public List<string> ARC_SEARCH { get; set; } = new List<string> { "*.ZIP", "*.RAR", "*.7Z" };
        /// <summary>
        /// WPF(WIC)だけが読み書きできるJPEG XRの拡張子
        /// </summary>
        public List<string> HDP_EXT { get; set; } = new List<string> { ".WDP", ".HDP", ".JXR" };
        public string HDP_FILTER { get; set; } = "JPEG XR (*.wdp;*.hdp;*.jxr)|*.wdp;*.hdp;*.jxr";

        /// <summary>
        /// MainForm.OpenFile appends SUSIE_FILTER to this filter, which is why that filter has to
        /// be empty or begin with "|".
        /// </summary>
        public string OPEN_FILTER { get; set; } = Properties.Resources.EXT_FOR_OPEN_ALLSUPPORTED;
        /// <summary>
        /// Susieプラグインのフィルター (空か"|"で始まる)
        /// </summary>
        public string SUSIE_FILTER { get; set; } = string.Empty;
        public string SAVE_FILTER { get; set; } = Properties.Resources.EXT_FOR_SAVE;

        /// <summary>
        /// Upper-case with the dot, so callers compare them against
        /// Path.GetExtension(...).ToUpper(), as MainForm_Load does for links.
        /// </summary>
        public string ZIP_EXT { get; } = ".ZIP";
        public string LINK_EXT { get; } = ".LNK";

        /// <summary>
        /// 拡張子が書庫ならtrue
        /// </summary>
        public bool IsArchive(string ext) => ARC_SEARCH.IndexOf("*" + ext.ToUpper()) >= 0;

        /// <summary>
        /// 拡張子が読める画像ならtrue
        /// </summary>
        public bool IsImage(string ext) => IMG_EXT.IndexOf(ext.ToUpper()) >= 0 || SUSIE_EXT.IndexOf(ext.ToUpper()) >= 0;
    }
}
