/*
 * Appends one line per call to error.log in the settings folder, prefixed with the local time. It
 * creates the folder first. Any exception goes to Trace instead, so a logging failure never
 * reaches the caller.
 */
using System;
using System.IO;

namespace FormsApplication
{
    /// <summary>
    /// エラーを設定フォルダの error.log に追記する
    /// </summary>
    public static class LogWriter
    {
        public const string LogFileName = "error.log";

        public static void WriteError(string message)
        {
            try
            {
                Directory.CreateDirectory(ConstC.AppDataPath);
                File.AppendAllText(Path.Combine(ConstC.AppDataPath, LogFileName), $"{DateTime.Now:yyyy/MM/dd HH:mm:ss} {message}{Environment.NewLine}");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }
    }
}
