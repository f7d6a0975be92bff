/*
 * Stand-in for the COM library IWshRuntimeLibrary (Windows Script Host), which Mono lacks. Only what
 * FileUtil.GetLinkPath calls: WshShell.CreateShortcut(path) and IWshShortcut.TargetPath, read from
 * the shortcut file itself (Shell Link binary format, [MS-SHLLINK]): the LinkInfo's local base
 * path and common path suffix, or else the relative path beside the shortcut.
 */
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Only a read-only TargetPath is declared here, while the Windows Script Host IWshShortcut
    /// also lets TargetPath be set and has Arguments, WorkingDirectory, Save and more.
    /// </summary>
    public interface IWshShortcut
    {
        string TargetPath { get; }
    }

    /// <summary>
    /// This WshShell offers CreateShortcut alone; the COM object also has Run, RegRead and other
    /// members.
    /// </summary>
    public class WshShell
    {
        public object CreateShortcut(string pathLink) => new WshShortcut(pathLink);
    }

    internal class WshShortcut : IWshShortcut
    {
        public string TargetPath { get; } = string.Empty;

        public WshShortcut(string path)
        {
            if (!File.Exists(path)) return;
            byte[] b = File.ReadAllBytes(path);
            if (b.Length < 0x4C || BitConverter.ToInt32(b, 0) != 0x4C) return;
            int flags = BitConverter.ToInt32(b, 0x14);
            bool unicode = (flags & 0x80) != 0;
            int pos = 0x4C;
            if ((flags & 0x1) != 0) pos += 2 + BitConverter.ToUInt16(b, pos);   // LinkTargetIDList
            if ((flags & 0x2) != 0)                                               // LinkInfo
            {
                int size = BitConverter.ToInt32(b, pos), headerSize = BitConverter.ToInt32(b, pos + 4);
                if ((BitConverter.ToInt32(b, pos + 8) & 0x1) != 0)
                {
                    TargetPath = headerSize >= 0x24
                        ? WString(b, pos + BitConverter.ToInt32(b, pos + 0x1C)) + WString(b, pos + BitConverter.ToInt32(b, pos + 0x20))
                        : AString(b, pos + BitConverter.ToInt32(b, pos + 0x10)) + AString(b, pos + BitConverter.ToInt32(b, pos + 0x18));
                    return;
                }
                pos += size;
            }
            if ((flags & 0x4) != 0) pos = SkipString(b, pos, unicode);           // NAME_STRING
            if ((flags & 0x8) != 0)                                               // RELATIVE_PATH
            {
                int count = BitConverter.ToUInt16(b, pos);
                string rel = unicode ? Encoding.Unicode.GetString(b, pos + 2, count * 2) : Encoding.Default.GetString(b, pos + 2, count);
                TargetPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), rel));
            }
        }

        private static int SkipString(byte[] b, int pos, bool unicode) => pos + 2 + BitConverter.ToUInt16(b, pos) * (unicode ? 2 : 1);

        private static string AString(byte[] b, int pos)
        {
            int end = Array.IndexOf(b, (byte)0, pos);
            return Encoding.Default.GetString(b, pos, end - pos);
        }

        private static string WString(byte[] b, int pos)
        {
            int end = pos;
            while (b[end] != 0 || b[end + 1] != 0) end += 2;
            return Encoding.Unicode.GetString(b, pos, end - pos);
        }
    }
}
