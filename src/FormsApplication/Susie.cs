/*
 * Host for Susie image plug-ins (*.spi): finds the plug-ins beside the program, loads each through
 * kernel32 and asks it with GetPluginInfo which files it reads. Their patterns extend the folder
 * scan and the open dialog's filter. Dispose frees the plug-ins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace FormsApplication
{
    public class Susie : IDisposable
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr module);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate int GetPluginInfoHandler(int infono, StringBuilder buf, int buflen);

        private readonly List<IntPtr> modules = new List<IntPtr>();

        /// <summary>
        /// 読める拡張子 ("*.EXT")
        /// </summary>
        public List<string> Extentions { get; } = new List<string>();

        /// <summary>
        /// 読める拡張子 (".EXT")
        /// </summary>
        public List<string> ExtentionsWithoutAsterisk { get; } = new List<string>();

        /// <summary>
        /// ファイルを開くダイアログのフィルター ("|説明|*.ext;..." または空)
        /// </summary>
        public string Filter { get; private set; } = string.Empty;

        public Susie() : this(AppDomain.CurrentDomain.BaseDirectory)
        {
        }

        public Susie(string pluginDirectory)
        {
            string[] plugins;
            try
            {
                plugins = Directory.GetFiles(pluginDirectory, "*.spi");
            }
            catch (Exception exception)
            {
                LogWriter.WriteError(exception.ToString());
                return;
            }

            foreach (var plugin in plugins)
            {
                try
                {
                    Load(plugin);
                }
                catch (Exception exception)
                {
                    // A plug-in that cannot be loaded is left out
                    LogWriter.WriteError(exception.ToString());
                }
            }
        }

        private void Load(string plugin)
        {
            var module = LoadLibrary(plugin);
            if (module == IntPtr.Zero)
            {
                return;
            }

            var proc = GetProcAddress(module, "GetPluginInfo");
            if (proc == IntPtr.Zero)
            {
                FreeLibrary(module);
                return;
            }
            var getPluginInfo = Marshal.GetDelegateForFunctionPointer<GetPluginInfoHandler>(proc);

            // 0番はAPIバージョン。画像プラグイン ("00IN") だけを使う
            if (Info(getPluginInfo, 0) != "00IN")
            {
                FreeLibrary(module);
                return;
            }
            modules.Add(module);

            // 2n+2番が拡張子 ("*.jpg;*.jpeg")、2n+3番がその説明
            for (int n = 2; ; n += 2)
            {
                var patterns = Info(getPluginInfo, n);
                if (string.IsNullOrEmpty(patterns))
                {
                    break;
                }
                var description = Info(getPluginInfo, n + 1);

                foreach (var pattern in patterns.Split(';').Select(d => d.Trim().ToUpper()).Where(d => d.StartsWith("*.")))
                {
                    if (Extentions.IndexOf(pattern) < 0)
                    {
                        Extentions.Add(pattern);
                        ExtentionsWithoutAsterisk.Add(pattern.Substring(1));
                    }
                }
                Filter += "|" + (string.IsNullOrEmpty(description) ? patterns : description) + "|" + patterns;
            }
        }

        private static string Info(GetPluginInfoHandler getPluginInfo, int infono)
        {
            var buf = new StringBuilder(256);
            return getPluginInfo(infono, buf, buf.Capacity) > 0 ? buf.ToString() : null;
        }

        public void Dispose()
        {
            foreach (var module in modules)
            {
                FreeLibrary(module);
            }
            modules.Clear();
        }
    }
}
