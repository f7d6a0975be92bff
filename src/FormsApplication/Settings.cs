#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace FormsApplication
{
    /// <summary>
    /// 環境設定用クラス。全条件をプロパティに持っている。
    /// </summary>
    public class Settings
    {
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
        }
        MainForm mf;

        /// <summary>
        /// Holds the owning form; properties that forward to its controls read and write live UI
        /// state, so a Settings object only has meaning while that form exists.
        /// </summary>
        public Settings(MainForm mf_)
        {
            this.mf = mf_;
        }

        public Color BG_COLOR
        {
            // The background colour is not stored here but read from and written to the panel
            // directly, so setting it repaints at once.
            get { return mf.panel.BackColor; }
            set { mf.panel.BackColor = value; }
        }

        public int ZOOM
        {
            // Zoom is stored as the combo box's selected index, not as a percentage, so the saved
            // value depends on the order of the combo's items.
            get { return mf.comboZoom.SelectedIndex; }
            set { mf.comboZoom.SelectedIndex = value; }
        }

        public InterpolateModes INTERPOLATE_MODE {
            get;
            set;
        }

        public bool LIMIT_ZOOM { get; set; }
        public DisplayModes DISP_MODE { get; set; }
        public bool SHOW_OSDBUTTON { get; set; }

        public bool FORBIT_LOOP { get; set; }

        public bool RESUME_LOAD_HISTORY { get; set; }

        public int CACHE_SIZE { get; set; }

        public bool MOUSE_GESTURE { get; set; }

        public bool SHOW_MENUBAR
        {
            get { return mf.menuStrip.Visible; }
            set
            {
                mf.menuStrip.Visible = value;
            }
        }

        public bool SHOW_STATUSBAR
        {
            get { return mf.statusDisplay.Visible; }
            set
            {
                mf.statusDisplay.Visible = value;
            }
        }

        public bool WINDOW_FIXED { get; set; }
        public Size WINDOW_FIXED_SIZE { get; set; }

        public bool MONITOR_FILE_CHANGES { get; set; }

        public bool ENABLE_GIF_ANIME { get; set; }

        public int WHEEL_SENSIBILITY { get; set; }

        public Size THUMB_SIZE { get; set; }

        public MouseButtonFunction[] MOUSE_FUNCTIONS {
            // Returns the array held by mf.mbs itself, so writing an element through this property
            // changes the live bindings.
            get { return mf.mbs.Buttons; }
            set { mf.mbs.Buttons = value; }
             }

        public bool CHECK_UPDATE { get; set; }
        public int VERCHECK_LASTDATE { get; set; }

    }

}
