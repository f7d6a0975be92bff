/*
 * Defines three settings objects, each stored as an XML file in the application data folder:
 * command names per key, shortcut keys per menu item, and position, size and anchor per on-screen
 * button. Every one has a static LoadFile that deserializes its file or returns a new default
 * object on any error, and a SaveFile that writes it back, indented, only tracing errors. ApplyTo
 * pushes the stored values onto live objects, which are a key table, menu items and PictureBoxes.
 * LoadFrom captures the live state back, and SaveFile must follow it for the change to persist.
 * Button positions are stored against a base window size and shifted according to their anchor.
 */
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

        /// <summary>
        /// The default key table is keyed by the integer value of each Keys member. Most keys map
        /// to "none"; only the keypad plus and minus keys, the arrow keys, Page Up, Page Down and
        /// Enter get commands.
        /// </summary>
        public SettingBasicKey()
        {
            KeyCommands = new Dictionary<int, string> {
                                                                    { (int)Keys.D1,"none" },
                                                                    { (int)Keys.D2,"none" },
                                                                    { (int)Keys.D3,"none" },
                                                                    { (int)Keys.D4,"none" },
                                                                    { (int)Keys.D5,"none" },
                                                                    { (int)Keys.D6,"none" },
                                                                    { (int)Keys.D7,"none" },
                                                                    { (int)Keys.D8,"none" },
                                                                    { (int)Keys.D9,"none" },
                                                                    { (int)Keys.D0,"none" },
                                                                    { (int)Keys.NumPad1,"none" },
                                                                    { (int)Keys.NumPad2,"none" },
                                                                    { (int)Keys.NumPad3,"none" },
                                                                    { (int)Keys.NumPad4,"none" },
                                                                    { (int)Keys.NumPad5,"none" },
                                                                    { (int)Keys.NumPad6,"none" },
                                                                    { (int)Keys.NumPad7,"none" },
                                                                    { (int)Keys.NumPad8,"none" },
                                                                    { (int)Keys.NumPad9,"none" },
                                                                    { (int)Keys.NumPad0,"none" },
                                                                    { (int)Keys.Add,"zoom+" },
                                                                    { (int)Keys.Subtract,"zoom-" },
                                                                    { (int)Keys.Multiply,"none" },
                                                                    { (int)Keys.Divide,"none" },
                                                                    { (int)Keys.Left,"file-" },
                                                                    { (int)Keys.Right,"file+" },
                                                                    { (int)Keys.Up,"dir-" },
                                                                    { (int)Keys.Down,"dir+" },
                                                                    { (int)Keys.Prior,"dir+" },
                                                                    { (int)Keys.Next,"dir-" },
                                                                    { (int)Keys.Home,"none" },
                                                                    { (int)Keys.End,"none" },
                                                                    { (int)Keys.Return,"full" },
                                                                    { (int)Keys.Space,"none" },
                                                                    { (int)Keys.A,"none" },
                                                                    { (int)Keys.B,"none" },
                                                                    { (int)Keys.C,"none" },
                                                                    { (int)Keys.D,"none" },
                                                                    { (int)Keys.E,"none" },
                                                                    { (int)Keys.F,"none" },
                                                                    { (int)Keys.G,"none" },
                                                                    { (int)Keys.H,"none" },
                                                                    { (int)Keys.I,"none" },
                                                                    { (int)Keys.J,"none" },
                                                                    { (int)Keys.K,"none" },
                                                                    { (int)Keys.L,"none" },
                                                                    { (int)Keys.M,"none" },
                                                                    { (int)Keys.N,"none" },
                                                                    { (int)Keys.O,"none" },
                                                                    { (int)Keys.P,"none" },
                                                                    { (int)Keys.Q,"none" },
                                                                    { (int)Keys.R,"none" },
                                                                    { (int)Keys.S,"none" },
                                                                    { (int)Keys.T,"none" },
                                                                    { (int)Keys.U,"none" },
                                                                    { (int)Keys.V,"none" },
                                                                    { (int)Keys.W,"none" },
                                                                    { (int)Keys.X,"none" },
                                                                    { (int)Keys.Y,"none" },
                                                                    { (int)Keys.Z,"none" },
                                                                    { (int)Keys.OemPeriod,"none" },
                                                                    { (int)Keys.Oemcomma,"none" },
                                                                    { (int)Keys.OemBackslash,"none" },
                                                                    { (int)Keys.OemOpenBrackets,"none" },
                                                                    { (int)Keys.OemCloseBrackets,"none" },
                };
        }

        /// <summary>
        /// Keys are kept as int and cast back to Keys in ApplyTo. A loaded file replaces this whole
        /// table, because deserialization does not run the constructor, so keys absent from the
        /// file are not filled in from the defaults.
        /// </summary>
        [DataMember]
        public Dictionary<int, string> KeyCommands { get; set; }

        public static SettingBasicKey LoadFile()
        {
            try
            {
                // Any read or parse failure, including a file that does not exist yet, falls back
                // to the default key table.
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
                        // The object is serialized to memory and then saved through XDocument so
                        // that the file is written indented.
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
        /// For each stored key that keyPair also contains, the stored command name is written into
        /// that key's FuncPair. Stored keys missing from keyPair are skipped, and keys in keyPair
        /// with no stored entry keep their current command.
        /// </summary>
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
            // Replaces the whole table with a snapshot of keyPair, so any key not present in
            // keyPair is dropped from the settings.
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
            // The table starts empty, so menu items without an entry keep the shortcut they
            // already have when ApplyTo runs.
            KeyBinds = new Dictionary<string, int>();
        }

        /// <summary>
        /// Keyed by ToolStripMenuItem.Name with the Keys value stored as int, so items that share a
        /// Name also share one entry.
        /// </summary>
        [DataMember]
        public Dictionary<string, int> KeyBinds { get; set; }

        public static SettingMenuKeyBind LoadFile()
        {
            try
            {
                // A missing or unreadable file gives an empty binding table.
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
                        // Serialized to memory and then saved through XDocument so the file is
                        // written indented.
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
            // Only items with a stored entry are changed; a stored 0 (Keys.None) clears that
            // item's shortcut.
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
                // Updating in place keeps a single entry per menu item name.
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
            // Keyed by PictureBox.Name; buttons without an entry are left as they are by ApplyTo.
            OsdButtons = new Dictionary<string, OsdPositionSetting>();
        }

        [DataMember]
        public Dictionary<string, OsdPositionSetting> OsdButtons { get; set; }

        /// <summary>
        /// Holds the saved position and square size of one button, with coordinates given against
        /// the base window size rather than the window size at save time.
        /// </summary>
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
                // A missing or unreadable file gives an empty table.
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
                        // Serialized to memory and then saved through XDocument so the file is
                        // written indented.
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
                // Right-anchored buttons move by the width difference between the current window
                // and baseSize, and bottom-anchored ones by the height difference. For example, a
                // stored Left of 700 with base width 800 and window width 1000 gives Left 900. Any
                // other anchor value, including Left|Top or a combination of three sides, uses the
                // stored coordinates unchanged.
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
                // The stored size is used for both the width and the height.
                pb_.Size = new Size(setting.Size, setting.Size);
                pb_.Anchor = (AnchorStyles)setting.Anchor;
            }
        }

        /// <summary>
        /// PictureBoxをユーザー設定に反映する
        /// </summary>
        public void LoadFrom(PictureBox pb_, Size wndSize, Size baseSize)
        {
            // Reverses ApplyTo by subtracting the window-size offset for right and bottom anchors.
            // A button at Left 900 in a 1000-wide window with base width 800 is stored as 700, and
            // ApplyTo with the same sizes puts it back at 900.
            int left = pb_.Left;
            int top = pb_.Top;
            // Only the width is saved, because ApplyTo restores the button as a square.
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


            // An existing entry is updated in place; otherwise a new entry is added under the
            // button's name.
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
