/*
 * Holds, per command name, the mouse gesture string that triggers it, and reads and writes that
 * map as XML in mousegesture.xml under ConstC.AppDataPath. LoadFile falls back to the
 * constructor's defaults on any error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace FormsApplication
{
    /// <summary>
    /// マウスジェスチャー設定（コマンド名 → テンキー文字列）
    /// </summary>
    [DataContract]
    public class SettingMouseGesture
    {
        /// <summary>
        /// マウスジェスチャー設定ファイル名
        /// </summary>
        public const string SettingFileName = "mousegesture.xml";

        public SettingMouseGesture()
        {
            // 全コマンドを未設定で並べ、ファイル・フォルダ移動だけ矢印キーと同じ向きにする
            GestureData = new KeyConst().FuncP.Where(f => f.KeyName != "none").ToDictionary(f => f.KeyName, f => "");
            GestureData["file-"] = "4";
            GestureData["file+"] = "6";
            GestureData["dir-"] = "8";
            GestureData["dir+"] = "2";
        }

        [DataMember]
        public Dictionary<string, string> GestureData { get; set; }

        public static SettingMouseGesture LoadFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, SettingFileName);
                var serializer = new DataContractSerializer(typeof(SettingMouseGesture));
                using (FileStream fs = File.OpenRead(settingPath))
                {
                    // DataContractSerializer does not run the constructor and this class has no
                    // OnDeserializing hook, so the loaded map holds only the entries in the file;
                    // defaults for commands missing from it are not added.
                    return (SettingMouseGesture)serializer.ReadObject(fs);
                }
            }
            catch
            {
                return new SettingMouseGesture();
            }
        }

        /// <summary>
        /// ファイルに保存する
        /// </summary>
        public void SaveFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, SettingFileName);
                Directory.CreateDirectory(ConstC.AppDataPath);
                var serializer = new DataContractSerializer(typeof(SettingMouseGesture));
                using (FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write))
                {
                    using (var ms = new MemoryStream())
                    {
                        serializer.WriteObject(ms, this);
                        ms.Seek(0, SeekOrigin.Begin);
                        // Serializing to memory and saving again through XDocument writes the file
                        // as indented XML instead of the serializer's single line.
                        var doc = XDocument.Load(ms);
                        doc.Save(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only traced; the caller is not told that the save did not happen.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }
    }
}
