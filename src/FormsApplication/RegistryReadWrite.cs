/*
 * Stores the image viewer's settings in the current user's registry hive and reads them back, and
 * also lists image codec file extensions from HKEY_CLASSES_ROOT. Numeric settings go through
 * GetSetting and SetSetting, which use a REGNAME value's ordinal to look up a value name and a
 * default in RegKeyS. LoadRegistry and SaveRegistry copy the whole set between SettingsMain and
 * the registry through those two methods. The other Get/Set pairs each own one subkey (menu
 * shortcuts, basic keys, mouse gestures, history, OSD buttons), and each setter writes the format
 * its getter later parses. Every call opens or creates its subkey anew, so no registry handle is
 * held between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;
using FormsApplication.DataClasses;
using FormsApplication.ProcessingClasses;
using System.Windows.Forms;

namespace FormsApplication
{
    /// <summary>
    /// Construction reads MainForm.Instance window sizes in a field initializer, so
    /// MainForm.Instance must be usable before an instance of this class is created.
    /// </summary>
    public class RegistryReadWrite
    {
        /// <summary>
        /// The ordinal of each member is the index into RegKeyS, so members and list entries must
        /// keep the same order and the same count (37 each). Inserting a member without a matching
        /// entry shifts every later lookup; for example SMOOTHING_MODE is 36 and reads RegKeyS[36],
        /// the "interporateMode" value.
        /// </summary>
        public enum REGNAME
        {
            BG_COLOR = 0,
            ZOOM,
            LIMIT_ZOOM,
            DISP_MODE,
            DISP_OSDBUTTON,
            FORBID_LOOP,
            CACHE_SIZE,
            MOUSE_GESTURE,
            SHOW_MENUBAR,
            SHOW_STATUSBAR,
            FIX_WINDOW_ONLOAD,
            FIX_WINDOW_WIDTH,
            FIX_WINDOW_HEIGHT,
            MONITOR_FILE_CHANGES,
            LAST_WINDOW_WIDTH,
            LAST_WINDOW_HEIGHT,
            RESUME_LOAD_HISTORY,
            ENABLE_GIF_ANIME,
            WHEEL_SENSIBILITY,
            THUMB_WIDTH,
            THUMB_HEIGHT,
            L_MOUSE_ONLY,
            L_MOUSE_SHIFT,
            R_MOUSE_ONLY,
            R_MOUSE_SHIFT,
            C_MOUSE_ONLY,
            C_MOUSE_SHIFT,
            L_MOUSE_DOUBLE,
            R_MOUSE_DOUBLE,
            C_MOUSE_DOUBLE,
            WHEEL_UP,
            WHEEL_DOWN,
            WHEEL_UP_SHIFT,
            WHEEL_DOWN_SHIFT,
            VERCHECK_LASTDATE,
            CHECK_UPDATE,
            SMOOTHING_MODE,
        }
        /// <summary>
        /// Each pair holds a registry value name and the default returned when that value is
        /// absent. The window-size defaults are taken from MainForm.Instance once, at construction,
        /// not at each read.
        /// </summary>
        public List<RegPair> RegKeyS { get; set; } = new List<RegPair>
        {
            new RegPair("bgcolor",0x00000000),
            new RegPair("zoom",18),
            new RegPair("limitzoom",1),
            new RegPair("displaymode",0),//Single,
            new RegPair("displayOSD",0),
            new RegPair("forbidLoop",0),
            new RegPair("cacheSize",0),
            new RegPair("useMouseGesture",0),
            new RegPair("showMenubar",1),
            new RegPair("shorStatusbar",1),
            new RegPair("fixWindowOnLoad",0),
            new RegPair("fixWindowWidth",MainForm.Instance.ClientSize.Width),
            new RegPair("fixWindowHeight",MainForm.Instance.ClientSize.Height),
            new RegPair("monitorFileChanges",0),
            new RegPair("lastWindowWidth",MainForm.Instance.Width),
            new RegPair("lastWindowHeight",MainForm.Instance.Height),
            new RegPair("resumeFromHistory",0),
            new RegPair("enableGifAnime",0),
            new RegPair("wheelSensibility",120),
            new RegPair("thumbnailWidth",160),
            new RegPair("thumbnailHeight",120),
            new RegPair("leftMouseOnly",(int)SettingsMain.MouseButtonFunction.MOUSE_GESTURE),
            new RegPair("leftMouseShift",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("rightMouseOnly",(int)SettingsMain.MouseButtonFunction.CONTEXT_MENU),
            new RegPair("rightMouseShift",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("centerMouseOnly",(int)SettingsMain.MouseButtonFunction.REGION_SELECT),
            new RegPair("centerMouseShift",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("leftDoubleClick",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("rightDoubleClick",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("centerDoubleClick",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("wheelUp",(int)SettingsMain.MouseButtonFunction.NEXT_FILE),
            new RegPair("wheelDown",(int)SettingsMain.MouseButtonFunction.PREV_FILE),
            new RegPair("wheelUpShift",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("wheelDownShift",(int)SettingsMain.MouseButtonFunction.NONE),
            new RegPair("verCheckLastDate",0),
            new RegPair("checkNewVersion",0),
            new RegPair("interporateMode",(int)SettingsMain.InterpolateModes.BI_CUBIC),
        };

        /// <summary>
        /// All paths are relative to HKEY_CURRENT_USER; the settings key is the parent of the five
        /// subkeys below, and each subkey is used by one Get/Set pair.
        /// </summary>
        private String registryPath = "Software\\ExampleVendor\\IMGViewerSS";
        private String osdbuttonPath = "Software\\ExampleVendor\\IMGViewerSS\\ButtonOSDs";
        private String keyRegistryPath = "Software\\ExampleVendor\\IMGViewerSS\\Keys";
        private String basicKeyRegistryPath = "Software\\ExampleVendor\\IMGViewerSS\\BasicKeys";
        private String mouseGesRegistryPath = "Software\\ExampleVendor\\IMGViewerSS\\MouseGesture";
        private String historyResitryPath = "Software\\ExampleVendor\\IMGViewerSS\\History";
        /// <summary>
        /// Reference window size for OSD button offsets: right- or bottom-anchored positions are
        /// stored as if the window had this size and are shifted by the difference on load.
        /// </summary>
        private Size defWndSize = ConstC.OsdWindowBaseSize;

        /// <summary>
        /// start up with load registry.
        /// </summary>
        public void LoadRegistry(SettingsMain sp)
        {
            // Booleans are stored as integers, and Convert.ToBoolean maps any non-zero value to
            // true, so 1 and 5 both load as true.
            sp.ENABLE_GIF_ANIME = Convert.ToBoolean(GetSetting(REGNAME.ENABLE_GIF_ANIME));
            sp.WHEEL_SENSIBILITY = GetSetting(REGNAME.WHEEL_SENSIBILITY);
            sp.SHOW_MENUBAR = Convert.ToBoolean(GetSetting(REGNAME.SHOW_MENUBAR));
            sp.SHOW_STATUSBAR = Convert.ToBoolean(GetSetting(REGNAME.SHOW_STATUSBAR));
            // The colour is stored as a packed ARGB integer; the default 0 yields alpha 0, a fully
            // transparent black.
            sp.BG_COLOR = Color.FromArgb(GetSetting(REGNAME.BG_COLOR));
            sp.ZOOM = GetSetting(REGNAME.ZOOM);
            sp.LIMIT_ZOOM = Convert.ToBoolean(GetSetting(REGNAME.LIMIT_ZOOM));
            // Enum settings are stored as their underlying integers and cast straight back.
            sp.DISP_MODE = (SettingsMain.DisplayModes)GetSetting(REGNAME.DISP_MODE);
            sp.SHOW_OSDBUTTON = Convert.ToBoolean(GetSetting(REGNAME.DISP_OSDBUTTON));
            sp.FORBIT_LOOP = Convert.ToBoolean(GetSetting(REGNAME.FORBID_LOOP));
            sp.RESUME_LOAD_HISTORY = Convert.ToBoolean(GetSetting(REGNAME.RESUME_LOAD_HISTORY));
            sp.CACHE_SIZE = GetSetting(REGNAME.CACHE_SIZE);
            sp.MOUSE_GESTURE = Convert.ToBoolean(GetSetting(REGNAME.MOUSE_GESTURE));
            sp.WINDOW_FIXED = Convert.ToBoolean(GetSetting(REGNAME.FIX_WINDOW_ONLOAD));
            sp.MONITOR_FILE_CHANGES = Convert.ToBoolean(GetSetting(REGNAME.MONITOR_FILE_CHANGES));
            sp.CHECK_UPDATE = Convert.ToBoolean(GetSetting(REGNAME.CHECK_UPDATE));
            sp.VERCHECK_LASTDATE = GetSetting(REGNAME.VERCHECK_LASTDATE);
            sp.INTERPOLATE_MODE = (SettingsMain.InterpolateModes)GetSetting(REGNAME.SMOOTHING_MODE);
            // Width and height are kept as two separate values and recombined into one Size.
            int sz_x = GetSetting(REGNAME.THUMB_WIDTH);
            int sz_y = GetSetting(REGNAME.THUMB_HEIGHT);
            sp.THUMB_SIZE = new Size(sz_x, sz_y);
            // MOUSE_FUNCTIONS slots run left, right, centre, each as plain, Shift and double
            // click, then wheel up, down, up with Shift and down with Shift. The array therefore
            // needs at least 13 slots, and SaveRegistry writes back from the same indices.
            sp.MOUSE_FUNCTIONS[0] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.L_MOUSE_ONLY);
            sp.MOUSE_FUNCTIONS[1] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.L_MOUSE_SHIFT);
            sp.MOUSE_FUNCTIONS[2] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.L_MOUSE_DOUBLE);
            sp.MOUSE_FUNCTIONS[3] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.R_MOUSE_ONLY);
            sp.MOUSE_FUNCTIONS[4] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.R_MOUSE_SHIFT);
            sp.MOUSE_FUNCTIONS[5] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.R_MOUSE_DOUBLE);
            sp.MOUSE_FUNCTIONS[6] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.C_MOUSE_ONLY);
            sp.MOUSE_FUNCTIONS[7] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.C_MOUSE_SHIFT);
            sp.MOUSE_FUNCTIONS[8] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.C_MOUSE_DOUBLE);
            sp.MOUSE_FUNCTIONS[9] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.WHEEL_UP);
            sp.MOUSE_FUNCTIONS[10] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.WHEEL_DOWN);
            sp.MOUSE_FUNCTIONS[11] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.WHEEL_UP_SHIFT);
            sp.MOUSE_FUNCTIONS[12] = (SettingsMain.MouseButtonFunction)GetSetting(REGNAME.WHEEL_DOWN_SHIFT);
        }

        /// <summary>
        /// Apply、あるいはOKが押されたときに保存する前の確認なしにすべて保存される。
        /// </summary>
        public void SaveRegistry(SettingsMain sp)
        {
            // Each call reopens the settings key; Convert.ToInt32 stores true as 1 and false as 0,
            // which LoadRegistry reads back as booleans.
            SetSetting(REGNAME.ENABLE_GIF_ANIME, Convert.ToInt32(sp.ENABLE_GIF_ANIME));
            SetSetting(REGNAME.WHEEL_SENSIBILITY, sp.WHEEL_SENSIBILITY);
            // ToArgb packs alpha into the high byte, so the value round-trips through
            // Color.FromArgb in LoadRegistry.
            SetSetting(REGNAME.BG_COLOR, sp.BG_COLOR.ToArgb());
            SetSetting(REGNAME.ZOOM, sp.ZOOM);
            SetSetting(REGNAME.LIMIT_ZOOM, Convert.ToInt32(sp.LIMIT_ZOOM));
            SetSetting(REGNAME.DISP_MODE, (int)sp.DISP_MODE);
            SetSetting(REGNAME.DISP_OSDBUTTON, Convert.ToInt32(sp.SHOW_OSDBUTTON));
            SetSetting(REGNAME.FORBID_LOOP, Convert.ToInt32(sp.FORBIT_LOOP));
            SetSetting(REGNAME.RESUME_LOAD_HISTORY, Convert.ToInt32(sp.RESUME_LOAD_HISTORY));
            SetSetting(REGNAME.CACHE_SIZE, sp.CACHE_SIZE);
            SetSetting(REGNAME.MOUSE_GESTURE, Convert.ToInt32(sp.MOUSE_GESTURE));
            SetSetting(REGNAME.SHOW_MENUBAR, Convert.ToInt32(sp.SHOW_MENUBAR));
            SetSetting(REGNAME.SHOW_STATUSBAR, Convert.ToInt32(sp.SHOW_STATUSBAR));
            SetSetting(REGNAME.FIX_WINDOW_ONLOAD, Convert.ToInt32(sp.WINDOW_FIXED));
            SetSetting(REGNAME.MONITOR_FILE_CHANGES, Convert.ToInt32(sp.MONITOR_FILE_CHANGES));
            SetSetting(REGNAME.CHECK_UPDATE, Convert.ToInt32(sp.CHECK_UPDATE));
            SetSetting(REGNAME.SMOOTHING_MODE, (int)sp.INTERPOLATE_MODE);
            SetSetting(REGNAME.THUMB_WIDTH, sp.THUMB_SIZE.Width);
            SetSetting(REGNAME.THUMB_HEIGHT, sp.THUMB_SIZE.Height);
            SetSetting(REGNAME.L_MOUSE_ONLY, (int)sp.MOUSE_FUNCTIONS[0]);
            SetSetting(REGNAME.L_MOUSE_SHIFT, (int)sp.MOUSE_FUNCTIONS[1]);
            // The slot order here differs from the enum order, but each REGNAME is paired with the
            // same slot index that LoadRegistry uses, for example R_MOUSE_ONLY with slot 3.
            SetSetting(REGNAME.R_MOUSE_ONLY, (int)sp.MOUSE_FUNCTIONS[3]);
            SetSetting(REGNAME.R_MOUSE_SHIFT, (int)sp.MOUSE_FUNCTIONS[4]);
            SetSetting(REGNAME.C_MOUSE_ONLY, (int)sp.MOUSE_FUNCTIONS[6]);
            SetSetting(REGNAME.C_MOUSE_SHIFT, (int)sp.MOUSE_FUNCTIONS[7]);
            SetSetting(REGNAME.L_MOUSE_DOUBLE, (int)sp.MOUSE_FUNCTIONS[2]);
            SetSetting(REGNAME.R_MOUSE_DOUBLE, (int)sp.MOUSE_FUNCTIONS[5]);
            SetSetting(REGNAME.C_MOUSE_DOUBLE, (int)sp.MOUSE_FUNCTIONS[8]);
            SetSetting(REGNAME.WHEEL_UP, (int)sp.MOUSE_FUNCTIONS[9]);
            SetSetting(REGNAME.WHEEL_DOWN, (int)sp.MOUSE_FUNCTIONS[10]);
            SetSetting(REGNAME.WHEEL_UP_SHIFT, (int)sp.MOUSE_FUNCTIONS[11]);
            SetSetting(REGNAME.WHEEL_DOWN_SHIFT, (int)sp.MOUSE_FUNCTIONS[12]);
        }

        /// <summary>
        /// 拡張子が登録されたWICを調べ、レジストリをクエリすることで拡張子のリストと、OpenFileDialog用の拡張子を返す。
        /// </summary>
        public void GetWicExt(out List<String> filterString, out List<String> extList)
        {
            // The out lists are assigned before the try, so callers always get lists, empty if the
            // lookup fails early.
            filterString = new List<string>();
            extList = new List<string>();
            try
            {
                // Opens the fixed CLSID entry and its Instance subkey. Each child name under
                // Instance is itself a CLSID whose details live directly under
                // HKEY_CLASSES_ROOT\CLSID, which is why subKey, not subsubsubKey, opens it later.
                // If a key earlier on the path is missing, the next OpenSubKey call throws, and
                // control lands in the catch below.
                using (var key = Microsoft.Win32.Registry.ClassesRoot)
                using (var subKey = key.OpenSubKey("CLSID"))
                using (var subsubKey = subKey.OpenSubKey("{7ED96837-96F0-4812-B211-F13C24117ED3}"))
                using (var subsubsubKey = subsubKey.OpenSubKey("Instance"))
                {
                    // Without an Instance subkey there is nothing to list, and both lists stay
                    // empty.
                    if (subsubsubKey == null) return;
                    foreach (var name in subsubsubKey.GetSubKeyNames())
                    {
                        using (var codec = subKey.OpenSubKey(name))
                        {
                            // Names listed under Instance that have no CLSID entry of their own
                            // are skipped.
                            if (codec == null) continue;
                            string des = (string)codec.GetValue("Description", string.Empty);
                            string ext = (string)codec.GetValue("FileExtensions", string.Empty);
                            // Raw extensions go to extList, while the filter part is rewritten for
                            // OpenFileDialog: ".jpg,.jpeg" becomes "*.jpg;*.jpeg", and with a
                            // description D the entry is "D|*.jpg;*.jpeg".
                            extList.AddRange(ext.Split(','));
                            ext = ext.Replace(",", ";");
                            ext = ext.Replace(".", "*.");
                            // Codecs without a description still add their extensions to extList
                            // but add no filter entry.
                            if (!string.IsNullOrEmpty(des))
                            {
                                filterString.Add(des + "|" + ext);
                            }
                        }
                    }
                    // Distinct keeps the first occurrence of each item in its original order,
                    // removing extensions and filters that several codecs share.
                    extList = extList.Distinct().ToList();
                    filterString = filterString.Distinct().ToList();
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed; the lists keep whatever was collected
                // before it, without deduplication.
                LogWriter.WriteError(e.ToString());
            }
        }

        /// <summary>
        /// 設定項目（数値ベース）を戻す。
        /// </summary>
        public int GetSetting(REGNAME index)
        {
            // CreateSubKey opens the key and creates it on first run, so GetValue then falls back
            // to the RegKeyS default; for example, with no "zoom" value, ZOOM returns 18. The int
            // cast needs the stored value to be a DWORD, which SetSetting writes.
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(registryPath))
            {
                return (int)(subkey.GetValue(RegKeyS[(int)index].KeyName, RegKeyS[(int)index].Value));
            }
        }
        /// <summary>
        /// 環境設定（数値）を保存する。
        /// </summary>
        public void SetSetting(REGNAME index, int value)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(registryPath))
            {
                // Passing an int makes SetValue store a REG_DWORD, which matches the int cast in
                // GetSetting.
                subkey.SetValue(RegKeyS[(int)index].KeyName, value);
            }
        }

                /// <summary>
        /// Win32.Registryからショートカットキーの変更情報を返す。
        /// </summary>
        public void GetBasicKeyResigtry(Dictionary<Keys, KeyConst.FuncPair> kps)
        {
            // FuncPair entries are updated in place. The value name comes from KeyName, and the
            // current ComName serves as the default, so an absent value leaves the entry
            // unchanged. Only the values' members change, never the dictionary itself, so
            // enumeration is not disturbed.
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(basicKeyRegistryPath))
            {
                foreach (var it in kps)
                {
                    String keyName = it.Value.KeyName;
                    String def = it.Value.ComName;
                    it.Value.ComName = (String)subkey.GetValue(keyName, def);
                }
            }
        }

        /// <summary>
        /// Win32.Registryから操作判定操作情報を返す。
        /// </summary>
        public void GetMouseGestureRegistry(Dictionary<String, List<Direction>> dirs)
        {
            // For each gesture, the current directions are serialized as the fallback string, so
            // an absent value parses back to the same directions.
            MouseGesture mg = new MouseGesture();
            foreach (var it in dirs)
            {
                mg.Value = it.Value;
                String str = mg.ToString();
                using (var reg = Microsoft.Win32.Registry.CurrentUser)
                using (var subkey = reg.CreateSubKey(mouseGesRegistryPath))
                {
                    String getV = (String)subkey.GetValue(it.Key, str);
                    // The list is cleared and refilled rather than replaced, so any other
                    // reference to the same List instance sees the loaded gesture.
                    it.Value.Clear();
                    it.Value.AddRange(mg.FromString(getV));
                }
            }
        }

        /// <summary>
        /// Win32.Registryから履歴情報を返す。
        /// </summary>
        public void GetHistoryRegistry(History hist_)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(historyResitryPath))
            {
                // Only the first historyCount slots are read; slots beyond it, which
                // SetHistoryRegistry blanks, are ignored.
                int n = (int)subkey.GetValue("historyCount", 0);
                for (int i = 0; i < n; ++i)
                {
                    // The stored DWORD is cast to int and then to the enum, so a missing value
                    // gives load object 0.
                    var loadObject = (ImgList.LoadObjects)(int)subkey.GetValue(@"historyLoadObject" + i, 0); // load object
                    var name = (string)subkey.GetValue(@"historyPath" + i, string.Empty); // path
                    var target = (string)subkey.GetValue(@"historyTarget" + i, string.Empty);
                    // Entries with an empty path, including blanked slots, are not added.
                    if (!string.IsNullOrEmpty(name))
                    {
                        hist_.Add(loadObject, name, target);
                    }
                }
            }
        }

        /// <summary>
        /// レジストリからキーを操作する。
        /// </summary>
        public void GetKeyRegistry(System.Windows.Forms.ToolStripMenuItem mi_)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(keyRegistryPath))
            {
                // -65535 marks an absent value. Any stored value, including 0 for Keys.None,
                // replaces the menu item's shortcut. The value name is the item's Name, so names
                // must be unique within the key.
                int getV = (int)subkey.GetValue(mi_.Name, -65535);
                Console.WriteLine(mi_.Name);
                if (getV != -65535)
                {
                    mi_.ShortcutKeys = (Keys)getV;
                }
            }
        }

        /// <summary>
        /// レジストリからOSD情報を取得する
        /// </summary>
        public void GetOSDRegistry(PictureBox pb_, Size wndSize)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(osdbuttonPath))
            {

                // Any anchor combination other than the four cases below leaves both at 0, placing
                // the button at the top-left corner.
                int left = 0;
                int top = 0;
                // The stored anchor is applied first, so the position below follows the anchor the
                // button was saved with.
                pb_.Anchor = (AnchorStyles)subkey.GetValue(pb_.Name + "_Anchor", pb_.Anchor);
                switch (pb_.Anchor)
                {
                    case AnchorStyles.Top | AnchorStyles.Left:
                        // Top-left anchored buttons store absolute coordinates, so no window-size
                        // adjustment applies.
                        left = (int)subkey.GetValue(pb_.Name + "_Left", pb_.Left);
                        top = (int)subkey.GetValue(pb_.Name + "_Top", pb_.Top);
                        break;
                    case AnchorStyles.Top | AnchorStyles.Right:
                        // Right-anchored positions are stored relative to defWndSize. For example,
                        // with a base width of 800, a window 1000 wide and a stored Left of 700,
                        // the button lands at 900.
                        left = (int)subkey.GetValue(pb_.Name + "_Left", pb_.Left) + (wndSize.Width - defWndSize.Width);
                        top = (int)subkey.GetValue(pb_.Name + "_Top", pb_.Top);
                        break;
                    case AnchorStyles.Bottom | AnchorStyles.Left:
                        left = (int)subkey.GetValue(pb_.Name + "_Left", pb_.Left);
                        top = (int)subkey.GetValue(pb_.Name + "_Top", pb_.Top) + (wndSize.Height - defWndSize.Height);
                        break;
                    case AnchorStyles.Bottom | AnchorStyles.Right:
                        left = (int)subkey.GetValue(pb_.Name + "_Left", pb_.Left) + (wndSize.Width - defWndSize.Width);
                        top = (int)subkey.GetValue(pb_.Name + "_Top", pb_.Top) + (wndSize.Height - defWndSize.Height);
                        break;
                }
                pb_.Top = top;
                pb_.Left = left;
                // Buttons are square: the one stored size sets both width and height.
                pb_.Width = pb_.Height = (int)subkey.GetValue(pb_.Name + "_Size", pb_.Width);
            }
        }

        /// <summary>
        /// レジストリにOSD情報を保存。
        /// </summary>
        public void SetOSDRegistry(PictureBox pb_, Size wndSize)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(osdbuttonPath))
            {
                // This is the inverse of GetOSDRegistry: the window's growth over defWndSize is
                // subtracted from right- and bottom-anchored positions, so the stored offsets do
                // not depend on the window size at save time.
                switch (pb_.Anchor)
                {
                    case AnchorStyles.Top | AnchorStyles.Left:
                        subkey.SetValue(pb_.Name + "_Left", pb_.Left);
                        subkey.SetValue(pb_.Name + "_Top", pb_.Top);
                        break;
                    case AnchorStyles.Top | AnchorStyles.Right:
                        subkey.SetValue(pb_.Name + "_Left", pb_.Left - (wndSize.Width - defWndSize.Width));
                        subkey.SetValue(pb_.Name + "_Top", pb_.Top);
                        break;
                    case AnchorStyles.Bottom | AnchorStyles.Left:
                        subkey.SetValue(pb_.Name + "_Left", pb_.Left);
                        subkey.SetValue(pb_.Name + "_Top", pb_.Top - (wndSize.Height - defWndSize.Height));
                        break;
                    case AnchorStyles.Bottom | AnchorStyles.Right:
                        subkey.SetValue(pb_.Name + "_Left", pb_.Left - (wndSize.Width - defWndSize.Width));
                        subkey.SetValue(pb_.Name + "_Top", pb_.Top - (wndSize.Height - defWndSize.Height));
                        break;
                }
                // Size and anchor are written for every anchor, including ones that store no
                // position. Only Width is saved, and GetOSDRegistry applies it to both sides.
                subkey.SetValue(pb_.Name + "_Size", pb_.Width);
                subkey.SetValue(pb_.Name + "_Anchor", (int)pb_.Anchor);
            }
        }

        /// <summary>
        /// レジストリにキー情報を保存する。
        /// </summary>
        public void SetKeyRegistry(System.Windows.Forms.ToolStripMenuItem mi_)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(keyRegistryPath))
            {
                // The shortcut is stored as its integer Keys value, which GetKeyRegistry casts
                // back.
                subkey.SetValue(mi_.Name, (int)mi_.ShortcutKeys);
            }
        }

        /// <summary>
        /// Win32.Registryへショートカットキーの変更を保存
        /// </summary>
        public void SetBasicKeyRegistry(Dictionary<Keys, KeyConst.FuncPair> kps)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(basicKeyRegistryPath))
            {
                foreach (var it in kps)
                {
                    String keyName = it.Value.KeyName;
                    // Each command name is stored as a string under its KeyName, and
                    // GetBasicKeyResigtry reads it back.
                    subkey.SetValue(keyName, it.Value.ComName);
                }
            }
        }

        /// <summary>
        /// Win32.Registryへマウスジェスチャー操作判定の変更を保存
        /// </summary>
        public void SetMouseGestureRegistry(Dictionary<String, List<Direction>> dirs)
        {
            MouseGesture mg = new MouseGesture();
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(mouseGesRegistryPath))
            {
                foreach (var it in dirs)
                {
                    string key = it.Key;
                    mg.Value = it.Value;
                    // mg.ToString produces the format that GetMouseGestureRegistry parses with
                    // FromString.
                    subkey.SetValue(key, mg.ToString());
                }
            }
        }

        /// <summary>
        /// Win32.Registryへ履歴情報を保存
        /// </summary>
        public void SetHistoryRegistry(History hist_)
        {
            using (var reg = Microsoft.Win32.Registry.CurrentUser)
            using (var subkey = reg.CreateSubKey(historyResitryPath))
            {
                int n = hist_.Target.Count;
                // The count is written first; GetHistoryRegistry uses it to bound its loop.
                subkey.SetValue("historyCount", n);
                for (int i = 0; i < n; ++i)
                {
                    subkey.SetValue(@"historyLoadObject" + i, (int)hist_.Target[i].LoadObject); // load object
                    subkey.SetValue(@"historyPath" + i, hist_.Target[i].FilePath); // path
                    // A null OpenTarget is written as an empty string.
                    subkey.SetValue(@"historyTarget" + i, string.IsNullOrEmpty(hist_.Target[i].OpenTarget) ? string.Empty : hist_.Target[i].OpenTarget);
                }
                // Slots from the current count up to History_number are overwritten with empty
                // values, so a shorter list leaves no old paths behind. For example, a count of 3
                // with a History_number of 10 blanks slots 3 to 9.
                for (int i = n; i < hist_.History_number; ++i)
                {
                    subkey.SetValue(@"historyLoadObject" + i, 0); // load object
                    subkey.SetValue(@"historyPath" + i, string.Empty); // path
                    subkey.SetValue(@"historyTarget" + i, string.Empty);
                }
            }
        }
    }
}
