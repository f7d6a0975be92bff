/*
 * Gets icons from the shell: an icon by index from a DLL (ExtractIconEx) and the icon associated
 * with a file extension (SHGetFileInfo). Where the shell or the icon is missing (as on Mono), a
 * blank placeholder icon of the requested size is returned instead, never null.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace FormsApplication.ProcessingClasses
{
    public static class IconExtractor
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern uint ExtractIconEx(string file, int index, IntPtr[] large, IntPtr[] small, uint count);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string path, uint attributes, ref SHFILEINFO info, uint size, uint flags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr icon);

        /// <summary>
        /// Field order and the 260 and 80 character buffers must match the native Unicode
        /// SHFILEINFO, since the size passed to SHGetFileInfo comes from Marshal.SizeOf.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
        }

        /// <summary>
        /// SHGFI_USEFILEATTRIBUTES makes the shell answer from the extension and the given
        /// attributes alone, so the path passed need not exist.
        /// </summary>
        private const uint SHGFI_ICON = 0x100, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        /// <summary>
        /// DLLの指定番号のアイコンを得る
        /// </summary>
        public static Icon Extract(string dllPath, int index, bool large)
        {
            try
            {
                var largeIcons = new IntPtr[1];
                var smallIcons = new IntPtr[1];
                // Both sizes are requested; the return value counts the icons extracted, so zero
                // means nothing was found at that index.
                if (ExtractIconEx(dllPath, index, largeIcons, smallIcons, 1) > 0)
                {
                    var icon = FromHandle(large ? largeIcons[0] : smallIcons[0]);
                    // The size not asked for is destroyed here; the chosen one is destroyed by
                    // FromHandle after it is copied.
                    DestroyIcon(large ? smallIcons[0] : largeIcons[0]);
                    if (icon != null) return icon;
                }
            }
            catch (Exception) { }
            return Blank(large ? 32 : 16);
        }

        /// <summary>
        /// 拡張子に関連付けられたアイコン (小) を得る
        /// </summary>
        public static Icon GetAssociatedIcon(string ext)
        {
            try
            {
                var info = new SHFILEINFO();
                // TrimStart accepts the extension with or without its dot: jpg and .jpg both
                // become .jpg.
                SHGetFileInfo("." + ext.TrimStart('.'), FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info),
                    SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES);
                var icon = FromHandle(info.hIcon);
                if (icon != null) return icon;
            }
            catch (Exception) { }
            // Associated icons are always fetched small, so the placeholder is 16 pixels.
            return Blank(16);
        }

        // ハンドルのアイコンを複製してハンドルを解放する
        private static Icon FromHandle(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            // Icon.FromHandle does not take ownership of the handle, so a clone is kept and the
            // native icon is freed at once.
            var icon = (Icon)Icon.FromHandle(handle).Clone();
            DestroyIcon(handle);
            return icon;
        }

        // 透明な空のアイコン
        private static Icon Blank(int size)
        {
            using (var bmp = new Bitmap(size, size))
            {
                // A new Bitmap starts fully transparent, so the icon shows nothing.
                return Icon.FromHandle(bmp.GetHicon());
            }
        }
    }
}
