/*
 * Reads the installed image decoders from HKEY_CLASSES_ROOT and returns two lists: the distinct
 * file extensions they declare, and one open-file filter entry for each decoder that has a
 * description. Each subkey name under the decoder list's Instance key is looked up again under
 * CLSID to read its Description and FileExtensions values. Any exception is logged, and the lists
 * are returned as far as they were built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace FormsApplication
{
    /// <summary>
    /// レジストリを読み込む
    /// </summary>
    public static class RegistryRead
    {
        /// <summary>
        /// WICデコーダーの拡張子とフィルター文字列を取得する
        /// </summary>
        public static void GetWicExt(out List<string> filterString, out List<string> extList)
        {
            // フィルター文字列を保存する
            filterString = new List<string>();

            // 拡張子の文字列を保存する
            extList = new List<string>();
            try
            {
                using (RegistryKey rootKey = Registry.ClassesRoot)
                using (RegistryKey clsid = rootKey.OpenSubKey(@"CLSID"))
                using (RegistryKey decoders = clsid.OpenSubKey(@"{7ED96837-96F0-4812-B211-F13C24117ED3}"))
                using (RegistryKey instance = decoders.OpenSubKey(@"Instance"))
                {
                    // A missing Instance key returns both lists empty.
                    if (instance == null)
                    {
                        return;
                    }

                    foreach (string guid in instance.GetSubKeyNames())
                    {
                        // Names that have no matching CLSID entry are skipped.
                        using (RegistryKey wicDecodes = clsid.OpenSubKey(guid))
                        {
                            if (wicDecodes == null) continue;

                            var desc = (string)wicDecodes.GetValue("Description", string.Empty);
                            var ext = (string)wicDecodes.GetValue("FileExtensions", string.Empty);

                            // For ".jpg,.jpeg" this adds ".jpg" and ".jpeg", and the two
                            // replacements turn the text into the pattern "*.jpg;*.jpeg".
                            extList.AddRange(ext.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                            // 拡張子指定を取得
                            ext = ext.Replace(",", ";");
                            ext = ext.Replace(".", "*.");

                            if (!string.IsNullOrEmpty(desc))
                            {
                                // Each entry has the "Description|pattern" form of a file dialog
                                // filter. Decoders without a description still add their
                                // extensions.
                                filterString.Add(desc + @"|" + ext);
                            }
                        }
                    }
                    // Duplicates across decoders are removed with an exact, case-sensitive string
                    // match.
                    extList = extList.Distinct().ToList();
                    filterString = filterString.Distinct().ToList();
                }
            }
            catch (Exception exception)
            {
                // On this path the lists keep any duplicates collected before the failure.
                LogWriter.WriteError(exception.ToString());
            }
        }
    }
}
