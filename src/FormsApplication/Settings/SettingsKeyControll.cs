using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.IO;
using System.Drawing;
using static FormsApplication.DataClasses.OSDButtons;
using System.Windows.Forms;
using System.Diagnostics;
using FormsApplication.DataClasses;

namespace FormsApplication.Settings
{
    /// <summary>
    /// 基本设定
    /// </summary>
    [DataContract]
    public class SettingBasicKey
    {
        /// <summary>
        /// 基本键位设定文件名
        /// </summary>
        public const string SettingFileName = "basicKey.xml";

        public SettingBasicKey()
        {
            KeyCommands = new Dictionary<int, string> {
                                                                    { 49,"none" },
                                                                    { 50,"none" },
                                                                    { 51,"none" },
                                                                    { 52,"none" },
                                                                    { 53,"none" },
                                                                    { 54,"none" },
                                                                    { 55,"none" },
                                                                    { 56,"none" },
                                                                    { 57,"none" },
                                                                    { 48,"none" },
                                                                    { 97,"none" },
                                                                    { 98,"none" },
                                                                    { 99,"none" },
                                                                    { 100,"none" },
                                                                    { 101,"none" },
                                                                    { 102,"none" },
                                                                    { 103,"none" },
                                                                    { 104,"none" },
                                                                    { 105,"none" },
                                                                    { 96,"none" },
                                                                    { 107,"zoom+" },
                                                                    { 109,"zoom-" },
                                                                    { 106,"none" },
                                                                    { 111,"none" },
                                                                    { 37,"file-" },
                                                                    { 39,"file+" },
                                                                    { 38,"dir-" },
                                                                    { 40,"dir+" },
                                                                    { 33,"dir+" },
                                                                    { 34,"dir-" },
                                                                    { 36,"none" },
                                                                    { 35,"none" },
                                                                    { 13,"full" },
                                                                    { 32,"none" },
                                                                    { 65,"none" },
                                                                    { 66,"none" },
                                                                    { 67,"none" },
                                                                    { 68,"none" },
                                                                    { 69,"none" },
                                                                    { 70,"none" },
                                                                    { 71,"none" },
                                                                    { 72,"none" },
                                                                    { 73,"none" },
                                                                    { 74,"none" },
                                                                    { 75,"none" },
                                                                    { 76,"none" },
                                                                    { 77,"none" },
                                                                    { 78,"none" },
                                                                    { 79,"none" },
                                                                    { 80,"none" },
                                                                    { 81,"none" },
                                                                    { 82,"none" },
                                                                    { 83,"none" },
                                                                    { 84,"none" },
                                                                    { 85,"none" },
                                                                    { 86,"none" },
                                                                    { 87,"none" },
                                                                    { 88,"none" },
                                                                    { 89,"none" },
                                                                    { 90,"none" },
                                                                    { 190,"none" },
                                                                    { 188,"none" },
                                                                    { 226,"none" },
                                                                    { 219,"none" },
                                                                    { 221,"none" },
                };
        }

        [DataMember]
        public Dictionary<int, string> KeyCommands { get; set; }

        public static SettingBasicKey LoadFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, SettingFileName);
                var serializer = new DataContractSerializer(typeof(SettingBasicKey));
                using (FileStream fs = File.OpenRead(settingPath))
                {
                    return (SettingBasicKey)serializer.ReadObject(fs);
                }
            }
            catch
            {
                return new SettingBasicKey();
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
                var serializer = new DataContractSerializer(typeof(SettingBasicKey));
                using (FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write))
                {
                    using (var ms = new MemoryStream())
                    {
                        serializer.WriteObject(ms, this);
                        ms.Seek(0, SeekOrigin.Begin);
                        var doc = XDocument.Load(ms);
                        doc.Save(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        public void ApplyTo(Dictionary<Keys, KeyConst.FuncPair> keyPair)
        {
            foreach (var kv in KeyCommands)
            {
                Keys key = (Keys)kv.Key;
                if (keyPair.TryGetValue(key, out var func))
                {
                    func.ComName = kv.Value;
                }
            }
        }

        public void LoadFrom(Dictionary<Keys, KeyConst.FuncPair> keyPair)
        {
            KeyCommands = keyPair.ToDictionary(d => (int)d.Key, d => d.Value.ComName);
        }
    }


    /// <summary>
    /// メニューのショートカットキー設定
    /// </summary>
    [DataContract]
    public class SettingMenuKeyBind
    {
        /// <summary>
        /// メニューのショートキー設定ファイル名
        /// </summary>
        public const string SettingFileName = "menukeybind.xml";

        public SettingMenuKeyBind()
        {
            KeyBinds = new Dictionary<string, int>();
        }

        [DataMember]
        public Dictionary<string, int> KeyBinds { get; set; }

        public static SettingMenuKeyBind LoadFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, SettingFileName);
                var serializer = new DataContractSerializer(typeof(SettingMenuKeyBind));
                using (FileStream fs = File.OpenRead(settingPath))
                {
                    return (SettingMenuKeyBind)serializer.ReadObject(fs);
                }
            }
            catch
            {
                return new SettingMenuKeyBind();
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
                var serializer = new DataContractSerializer(typeof(SettingMenuKeyBind));
                using (FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write))
                {
                    using (var ms = new MemoryStream())
                    {
                        serializer.WriteObject(ms, this);
                        ms.Seek(0, SeekOrigin.Begin);
                        var doc = XDocument.Load(ms);
                        doc.Save(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        public void ApplyTo(ToolStripMenuItem mi_)
        {
            if (KeyBinds.TryGetValue(mi_.Name, out var sk))
            {
                mi_.ShortcutKeys = (Keys)sk;
            }
        }

        public void LoadFrom(ToolStripMenuItem mi_)
        {
            // None is kept too: a cleared shortcut must not give way to the default at the next start
            if (KeyBinds.ContainsKey(mi_.Name))
            {
                KeyBinds[mi_.Name] = (int)mi_.ShortcutKeys;
            }
            else
            {
                KeyBinds.Add(mi_.Name, (int)mi_.ShortcutKeys);
            }
        }
    }

    /// <summary>
    /// ボタンの位置座標情報
    /// </summary>
    [DataContract]

    public class SettingOSDbutton
    {
        /// <summary>
        /// ボタンの位置情報設定ファイル名
        /// </summary>
        public const string SettingFileName = "osdbutton.xml";

        public SettingOSDbutton()
        {
            OsdButtons = new Dictionary<string, OsdPositionSetting>();
        }

        [DataMember]
        public Dictionary<string, OsdPositionSetting> OsdButtons { get; set; }

        [DataContract]
        public class OsdPositionSetting
        {
            [DataMember]
            public int Left { get; set; }

            [DataMember]
            public int Top { get; set; }

            [DataMember]
            public int Size { get; set; }

            /// <summary>
            /// アンカー情報
            /// </summary>
            [DataMember]
            public int Anchor { get; set; }
        }

        public static SettingOSDbutton LoadFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, SettingFileName);
                var serializer = new DataContractSerializer(typeof(SettingOSDbutton));
                using (FileStream fs = File.OpenRead(settingPath))
                {
                    return (SettingOSDbutton)serializer.ReadObject(fs);
                }
            }
            catch
            {
                return new SettingOSDbutton();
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
                var serializer = new DataContractSerializer(typeof(SettingOSDbutton));
                using (FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write))
                {
                    using (var ms = new MemoryStream())
                    {
                        serializer.WriteObject(ms, this);
                        ms.Seek(0, SeekOrigin.Begin);
                        var doc = XDocument.Load(ms);
                        doc.Save(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }


        /// <summary>
        /// ユーザー設定をPictureBoxに適用する。
        /// </summary>
        public void ApplyTo(PictureBox pb_, Size wndSize, Size baseSize)
        {
            if (OsdButtons.TryGetValue(pb_.Name, out var setting))
            {
                int left = setting.Left;
                int top = setting.Top;
                switch ((AnchorStyles)setting.Anchor)
                {
                    case AnchorStyles.Right | AnchorStyles.Top:
                        left += wndSize.Width - baseSize.Width;
                        break;
                    case AnchorStyles.Left | AnchorStyles.Bottom:
                        top += wndSize.Height - baseSize.Height;
                        break;
                    case AnchorStyles.Right | AnchorStyles.Bottom:
                        left += wndSize.Width - baseSize.Width;
                        top += wndSize.Height - baseSize.Height;
                        break;
                    default:
                        break;
                }

                pb_.Top = top;
                pb_.Left = left;
                pb_.Size = new Size(setting.Size, setting.Size);
                pb_.Anchor = (AnchorStyles)setting.Anchor;
            }
        }

        /// <summary>
        /// PictureBoxをユーザー設定に反映する
        /// </summary>
        public void LoadFrom(PictureBox pb_, Size wndSize, Size baseSize)
        {
            int left = pb_.Left;
            int top = pb_.Top;
            int size = pb_.Size.Width;
            int anchor = (int)pb_.Anchor;
            switch (pb_.Anchor)
            {
                case AnchorStyles.Right | AnchorStyles.Top:
                    left -= wndSize.Width - baseSize.Width;
                    break;
                case AnchorStyles.Left | AnchorStyles.Bottom:
                    top -= wndSize.Height - baseSize.Height;
                    break;
                case AnchorStyles.Right | AnchorStyles.Bottom:
                    left -= wndSize.Width - baseSize.Width;
                    top -= wndSize.Height - baseSize.Height;
                    break;
                default:
                    break;
            }


            if (OsdButtons.TryGetValue(pb_.Name, out var setting))
            {
                setting.Left = left;
                setting.Top = top;
                setting.Size = size;
                setting.Anchor = anchor;
            }
            else
            {
                OsdButtons.Add(pb_.Name, new OsdPositionSetting()
                {
                    Left = left,
                    Top = top,
                    Size = size,
                    Anchor = anchor
                });
            }
        }
    }
}
