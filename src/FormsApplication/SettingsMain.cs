/*
 * Holds every user setting and stores it as XML in settings.xml under ConstC.AppDataPath through
 * DataContractSerializer. Defaults come from SetDefaults, which runs both for new objects and
 * before a file is read, so a file lacking a member keeps that member's default. A few values live
 * on MainForm controls while the program runs: LoadSettings pushes them onto the form, and
 * SaveSettings must pull them back before SaveFile for form changes to reach the file. LoadFile
 * returns all defaults when the file is missing or cannot be read.
 */
#region using

using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;

#endregion

namespace FormsApplication
{
    /// <summary>
    /// 環境設定用クラス。全条件をプロパティに持っている。
    /// </summary>
    [DataContract]
    public class SettingsMain
    {
        /// <summary>
        /// 設定ファイル名
        /// </summary>
        public const string SettingFileName = "settings.xml";

        /// <summary>
        /// Enum values are written by member name, so renaming one makes older files fail to read,
        /// and LoadFile then falls back to defaults for every setting.
        /// </summary>
        public enum DisplayModes
        {
            Single = 0,
            LR,
            RL,
            LR_fromOdd,
            RL_fromOdd,
            AUTO_LR,
            AUTO_RL,
            AUTO_LR_fromOdd,
            AUTO_RL_fromOdd,
        }

        /// <summary>
        /// 補間モード
        /// </summary>
        public enum InterpolateModes
        {
            NEAREST_NEIGHBOR = 0,
            BI_LINEAR,
            BI_CUBIC,
            SPLINE36,
            LANCZOS3,
        }

        public enum MouseButtonFunction
        {
            NONE,
            CONTEXT_MENU,
            REGION_SELECT,
            MOUSE_GESTURE,
            SLIDE_SCROLL,
            NEXT_FILE,
            PREV_FILE,
            NEXT_DIR,
            PREV_DIR,
            FULLSCREEN,
            ZOOM_IN,
            ZOOM_OUT,
            WheelUp,
            WheelDown,
            WheelUpShift,
            WheelDownShift,
        }

        /// <summary>
        /// 既定値で作る。フォーム上の値は LoadSettings でフォームに載せ、SaveSettings で取り戻す。
        /// </summary>
        public SettingsMain()
        {
            SetDefaults();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext c) => SetDefaults();

        private void SetDefaults()
        {
            // A value set here survives reading only when the file lacks that member.
            BG_COLOR = Color.Black;
            ZOOM = 18;
            LIMIT_ZOOM = true;
            SHOW_MENUBAR = true;
            SHOW_STATUSBAR = true;
            ENABLE_GIF_ANIME = true;
            WHEEL_SENSIBILITY = 120;
            THUMB_SIZE = new Size(160, 120);
            MOUSE_FUNCTIONS = new MFunc().Buttons;
            INTERPOLATE_MODE = InterpolateModes.BI_CUBIC;
            UPDATE_URL = WebCheck.Url;
        }

        /// <summary>
        /// The Color itself has no DataMember; it is persisted only through BG_COLOR_ARGB below.
        /// </summary>
        public Color BG_COLOR { get; set; }

        // The colour is stored as a full ARGB integer.
        [DataMember(Name = "BG_COLOR")]
        private int BG_COLOR_ARGB
        {
            get { return BG_COLOR.ToArgb(); }
            set { BG_COLOR = Color.FromArgb(value); }
        }

        [DataMember]
        public int ZOOM { get; set; }

        [DataMember]
        public InterpolateModes INTERPOLATE_MODE {
            get;
            set;
        }

        [DataMember]
        public bool LIMIT_ZOOM { get; set; }
        [DataMember]
        public DisplayModes DISP_MODE { get; set; }
        [DataMember]
        public bool SHOW_OSDBUTTON { get; set; }

        [DataMember]
        public bool FORBIT_LOOP { get; set; }

        [DataMember]
        public bool RESUME_LOAD_HISTORY { get; set; }

        [DataMember]
        public int CACHE_SIZE { get; set; }

        [DataMember]
        public bool MOUSE_GESTURE { get; set; }

        [DataMember]
        public bool SHOW_MENUBAR { get; set; }

        [DataMember]
        public bool SHOW_STATUSBAR { get; set; }

        [DataMember]
        public bool WINDOW_FIXED { get; set; }
        [DataMember]
        public Size WINDOW_FIXED_SIZE { get; set; }

        [DataMember]
        public bool MONITOR_FILE_CHANGES { get; set; }

        [DataMember]
        public bool ENABLE_GIF_ANIME { get; set; }

        [DataMember]
        public int WHEEL_SENSIBILITY { get; set; }

        [DataMember]
        public Size THUMB_SIZE { get; set; }

        [DataMember]
        public MouseButtonFunction[] MOUSE_FUNCTIONS { get; set; }

        [DataMember]
        public bool CHECK_UPDATE { get; set; }
        [DataMember]
        public int VERCHECK_LASTDATE { get; set; }

        /// <summary>
        /// 更新確認のページ
        /// </summary>
        [DataMember]
        public string UPDATE_URL { get; set; }

        [DataMember]
        public Size LAST_WINDOW_SIZE { get; set; }

        /// <summary>
        /// フォームが持つ設定（背景色、ズーム、メニューバーとステータスバー、マウス機能）をフォームに載せる
        /// </summary>
        public void LoadSettings(MainForm mf)
        {
            mf.panel.BackColor = BG_COLOR;
            // ZOOM is used as an index into comboZoom's items; ComboBox throws for an index
            // outside the list.
            mf.comboZoom.SelectedIndex = ZOOM;
            mf.menuStrip.Visible = SHOW_MENUBAR;
            mf.statusDisplay.Visible = SHOW_STATUSBAR;
            mf.MouseButtonFunctions.Buttons = MOUSE_FUNCTIONS;
            // An empty size means none was stored, so the form's current size is taken in its
            // place.
            if (LAST_WINDOW_SIZE.IsEmpty)
            {
                LAST_WINDOW_SIZE = mf.Size;
            }
        }

        /// <summary>
        /// フォームが持つ設定を取り戻す
        /// </summary>
        public void SaveSettings(MainForm mf)
        {
            // The reverse of LoadSettings, field for field, except LAST_WINDOW_SIZE, which is not
            // taken from the form here.
            BG_COLOR = mf.panel.BackColor;
            ZOOM = mf.comboZoom.SelectedIndex;
            SHOW_MENUBAR = mf.menuStrip.Visible;
            SHOW_STATUSBAR = mf.statusDisplay.Visible;
            MOUSE_FUNCTIONS = mf.MouseButtonFunctions.Buttons;
        }

        /// <summary>
        /// 設定ファイルから読み込む。無いか壊れていれば既定値
        /// </summary>
        public static SettingsMain LoadFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, SettingFileName);
                var serializer = new DataContractSerializer(typeof(SettingsMain));
                using (FileStream fs = File.OpenRead(settingPath))
                {
                    // Any failure, such as a missing file, malformed XML or an unknown enum name,
                    // lands in the catch below.
                    return (SettingsMain)serializer.ReadObject(fs);
                }
            }
            catch
            {
                return new SettingsMain();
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
                var serializer = new DataContractSerializer(typeof(SettingsMain));
                using (FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write))
                {
                    using (var ms = new MemoryStream())
                    {
                        // Written to memory first and saved again through XDocument, which indents
                        // the XML on disk.
                        serializer.WriteObject(ms, this);
                        ms.Seek(0, SeekOrigin.Begin);
                        var doc = XDocument.Load(ms);
                        doc.Save(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced; nothing reports the failed save to the caller.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }
    }

}
