/*
 * Builds and wires up the main window that displays images, keeping the viewer's shared state in
 * fields along with a table that maps keys to named actions. The constructor runs a fixed
 * sequence: designer controls, version and title text, a new SettingsMain, control layout, UI
 * strings, timers, event hooks, extension filters and then the file watchers, which receive the
 * FileExt lists the filter step has just filled. Three members share the wheel state (wheelMoves
 * and processingWheel): a one-shot timer, the Idle event and Form_MouseWheel. Watcher events lead
 * to ReloadList, FileDeleted or FileRenamed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Win32;

using FormsApplication.DataClasses;
using FormsApplication.ProcessingClasses;
using System.Linq;
using System.ComponentModel;

namespace FormsApplication
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        public FormEventFlag EventFlags { get; set; } = new FormEventFlag();
        public ToolTip Tips { get; private set; } = new ToolTip();

        public ImageDatas ImgDatas { get; set; } = new ImageDatas();
        /// <summary>
        /// InitializeFilter edits these lists in place and then the watcher service is given them,
        /// so they must be complete before InitializeFileWatcherService runs.
        /// </summary>
        public FileExtentions FileExt { get; set; } = new FileExtentions();
        public FileSystemWatcherService FileWatcherService { get; set; } = new FileSystemWatcherService();
        public MFunc MouseButtonFunctions { get; set; } = new MFunc();
        public KeyConst KeyConst { get; private set; } = new KeyConst();
        /// <summary>
        /// Maps each handled key to a FuncPair of display label and action name; "none" marks a key
        /// with no action, while the arrows, PageUp/PageDown, numpad +/- and Enter carry file,
        /// directory, zoom and "full" actions. PageUp maps to "dir+" and PageDown to "dir-", the
        /// reverse of Up ("dir-") and Down ("dir+"). The setter is public, so the whole table can
        /// be replaced; a repeated key in this initializer would make Dictionary throw
        /// ArgumentException while the form is being constructed.
        /// </summary>
        public Dictionary<Keys, KeyConst.FuncPair> KeyPair { get; set; } = new Dictionary<Keys, KeyConst.FuncPair>
        {
            {Keys.D1,           new KeyConst.FuncPair("1"               , "none")},
            {Keys.D2,           new KeyConst.FuncPair("2"               , "none")},
            {Keys.D3,           new KeyConst.FuncPair("3"               , "none")},
            {Keys.D4,           new KeyConst.FuncPair("4"               , "none")},
            {Keys.D5,           new KeyConst.FuncPair("5"               , "none")},
            {Keys.D6,           new KeyConst.FuncPair("6"               , "none")},
            {Keys.D7,           new KeyConst.FuncPair("7"               , "none")},
            {Keys.D8,           new KeyConst.FuncPair("8"               , "none")},
            {Keys.D9,           new KeyConst.FuncPair("9"               , "none")},
            {Keys.D0,           new KeyConst.FuncPair("0"               , "none")},

            {Keys.NumPad1,      new KeyConst.FuncPair("1(Num key)"      , "none")},
            {Keys.NumPad2,      new KeyConst.FuncPair("2(Num key)"      , "none")},
            {Keys.NumPad3,      new KeyConst.FuncPair("3(Num key)"      , "none")},
            {Keys.NumPad4,      new KeyConst.FuncPair("4(Num key)"      , "none")},
            {Keys.NumPad5,      new KeyConst.FuncPair("5(Num key)"      , "none")},
            {Keys.NumPad6,      new KeyConst.FuncPair("6(Num key)"      , "none")},
            {Keys.NumPad7,      new KeyConst.FuncPair("7(Num key)"      , "none")},
            {Keys.NumPad8,      new KeyConst.FuncPair("8(Num key)"      , "none")},
            {Keys.NumPad9,      new KeyConst.FuncPair("9(Num key)"      , "none")},
            {Keys.NumPad0,      new KeyConst.FuncPair("0(Num key)"      , "none")},

            {Keys.Add,          new KeyConst.FuncPair("+(Num key)"      , "zoom+")},
            {Keys.Subtract,     new KeyConst.FuncPair("-(Num key)"      , "zoom-")},
            {Keys.Multiply,     new KeyConst.FuncPair("*(Num key)"      , "none")},
            {Keys.Divide,       new KeyConst.FuncPair("/(Num key)"      , "none")},

            {Keys.Left,         new KeyConst.FuncPair("←"               , "file-")},
            {Keys.Right,        new KeyConst.FuncPair("→"               , "file+")},
            {Keys.Up,           new KeyConst.FuncPair("↑"               , "dir-")},
            {Keys.Down,         new KeyConst.FuncPair("↓"               , "dir+")},
            {Keys.Prior,        new KeyConst.FuncPair("PageUp"          , "dir+")},
            {Keys.Next,         new KeyConst.FuncPair("PageDown"        , "dir-")},
            {Keys.Home,         new KeyConst.FuncPair("Home"            , "none")},
            {Keys.End,          new KeyConst.FuncPair("End"             , "none")},
            {Keys.Return,       new KeyConst.FuncPair("Enter"           , "full")},
            {Keys.Space,        new KeyConst.FuncPair("Space"           , "none")},

            {Keys.A,            new KeyConst.FuncPair("A"               , "none")},
            {Keys.B,            new KeyConst.FuncPair("B"               , "none")},
            {Keys.C,            new KeyConst.FuncPair("C"               , "none")},
            {Keys.D,            new KeyConst.FuncPair("D"               , "none")},
            {Keys.E,            new KeyConst.FuncPair("E"               , "none")},
            {Keys.F,            new KeyConst.FuncPair("F"               , "none")},
            {Keys.G,            new KeyConst.FuncPair("G"               , "none")},
            {Keys.H,            new KeyConst.FuncPair("H"               , "none")},
            {Keys.I,            new KeyConst.FuncPair("I"               , "none")},
            {Keys.J,            new KeyConst.FuncPair("J"               , "none")},
            {Keys.K,            new KeyConst.FuncPair("K"               , "none")},
            {Keys.L,            new KeyConst.FuncPair("L"               , "none")},
            {Keys.M,            new KeyConst.FuncPair("M"               , "none")},
            {Keys.N,            new KeyConst.FuncPair("N"               , "none")},
            {Keys.O,            new KeyConst.FuncPair("O"               , "none")},
            {Keys.P,            new KeyConst.FuncPair("P"               , "none")},
            {Keys.Q,            new KeyConst.FuncPair("Q"               , "none")},
            {Keys.R,            new KeyConst.FuncPair("R"               , "none")},
            {Keys.S,            new KeyConst.FuncPair("S"               , "none")},
            {Keys.T,            new KeyConst.FuncPair("T"               , "none")},
            {Keys.U,            new KeyConst.FuncPair("U"               , "none")},
            {Keys.V,            new KeyConst.FuncPair("V"               , "none")},
            {Keys.W,            new KeyConst.FuncPair("W"               , "none")},
            {Keys.X,            new KeyConst.FuncPair("X"               , "none")},
            {Keys.Y,            new KeyConst.FuncPair("Y"               , "none")},
            {Keys.Z,            new KeyConst.FuncPair("Z"               , "none")},

            //もしかしたらキーボード毎の差異にぶつかるかもしれない
            {Keys.OemPeriod,    new KeyConst.FuncPair("."               , "none")},
            {Keys.Oemcomma,     new KeyConst.FuncPair(","               , "none")},
            {Keys.OemBackslash, new KeyConst.FuncPair("\\"              , "none")},
            {Keys.OemOpenBrackets, new KeyConst.FuncPair("["            , "none")},
            {Keys.OemCloseBrackets, new KeyConst.FuncPair("]"           , "none")},
        };
        public SettingMouseGesture MouseGes { get; set; } = new SettingMouseGesture();

        private readonly ImageLoader imageLoader = new ImageLoader();
        private readonly ImageStreamSource imageStreamSource = new ImageStreamSource();
        /// <summary>
        /// A Windows Forms timer, so PanelTimer_Tick runs on the UI thread; InitializeTimer sets it
        /// to tick every 3000 ms.
        /// </summary>
        private readonly System.Windows.Forms.Timer osdButtonTimer = new System.Windows.Forms.Timer();
        private readonly WPFIntegrate wpf = new WPFIntegrate();

        private RectRange range = new RectRange();
        private RectRange.RECTPOINT nearestIndex = RectRange.RECTPOINT.U2V2;

        private List<FileAtt> files = new List<FileAtt>();

        /// <summary>
        /// Action code and flag bits named after the Win32 SystemParametersInfo call; the two SPIF
        /// values are separate bits and can be combined with a bitwise OR.
        /// </summary>
        private const uint SPI_SETDESKWALLPAPER = 0x0014;
        private const uint SPIF_UPDATEINIFILE = 0x01;
        private const uint SPIF_SENDWININICHANGE = 0x02;

        private Susie susie = new Susie();

        private int maxThumNumber = 2000;

        private ImgList fileList = new ImgList();

        private BackgroundWorker bgWorker = new BackgroundWorker();

        private BackgroundWorker currentBgWorker = new BackgroundWorker();

        private FormsApplication.DataClasses.History history = new FormsApplication.DataClasses.History();

        private List<int> stackList = new List<int>();

        /// <summary>
        /// Both start at 1.0; the float literal 1.0f converts to exactly 1.0 as a double.
        /// </summary>
        private double zoomRatioSetting = 1.0f;
        private double zoomRatioActual = 1.0f;

        private string previousDest;

        private Nullable<bool> clipDeColor = null;
        private Nullable<bool> clipOrgSize = null;
        private Nullable<bool> saveOrgSize = null;

        private MouseGesture mg = new MouseGesture();

        private EventHandler evHandler = null;

        /// <summary>
        /// Set by every constructor call, so it refers to the most recently constructed MainForm.
        /// </summary>
        private static MainForm instance = null;
        /// <summary>
        /// Assigned only in the constructor; it joins the app name, the version text and the
        /// process bitness, e.g. "&lt;name&gt;  ver.2.13 (64Bit)".
        /// </summary>
        private readonly string defaultTitlebarText;

        private System.IO.MemoryStream aniMs = null;

        /// <summary>
        /// Raises Elapsed on a thread-pool thread because no SynchronizingObject is set, and with
        /// AutoReset off it fires once per Start.
        /// </summary>
        private System.Timers.Timer wheelTimer = new System.Timers.Timer();
        /// <summary>
        /// Set back to 0 by wheelTimer 500 ms after that timer is started.
        /// </summary>
        private int wheelMoves = 0;
        /// <summary>
        /// Set back to false by the Application.Idle handler in RegisterEvent once the message
        /// queue empties.
        /// </summary>
        private bool processingWheel = false;

        private bool slideShowMode = false;
        /// <summary>
        /// Stays null until a slideshow timer is assigned.
        /// </summary>
        private System.Windows.Forms.Timer slideShowTimer = null;
        private int slideTime = 5000;
        private Point point = new Point();
        private ThumData thum = new ThumData();
        private ListView.ListViewItemCollection lvItemCollection = null;
        private ListView.SelectedIndexCollection lvItemSelection = null;

        private bool resetThumb = false;
        private Image nullImg;
        private bool isThumThread = false, thumErrorOccure = false;
        private bool mouseClicked = false;

        private OSDButtonControl osdButtonAnchor;
        private int processingButtonCount;
        private bool buttonDragging;
        private EventHandler mouseHoverEv;
        private Size beforePanelSize;
        private int listViewWidth;
        private SettingsMain.InterpolateModes interpolateBeforeResize;

        /// <summary>
        /// The setup steps run in an order that matters: SettingsMain must exist before
        /// InitializeUI writes ENABLE_GIF_ANIME, and InitializeFilter must come before
        /// InitializeFileWatcherService because watcher registration reads the FileExt lists that
        /// the filter step edits.
        /// </summary>
        public MainForm()
        {
			// ウィンドウコントロールのサポートに必要です
			InitializeComponent();

            // Overwritten by each new MainForm, so with several windows it holds the last one
            // created.
            instance = this;
            string[] ver = Application.ProductVersion.Split('.');
            VERSION = "ver." + ver[0] + "." + ver[1] + ver[2];

            // Environment.Is64BitProcess reports the bitness of the running process, not of the
            // operating system.
            defaultTitlebarText = Properties.Resources.APP_NAME + "  " + VERSION +
                                                            (Environment.Is64BitProcess ? " (64Bit)" : " (32Bit)");
            // Must be assigned before InitializeUI, which writes Setting.ENABLE_GIF_ANIME.
            Setting = new SettingsMain();

            this.InitializeUI();

            this.InitializeUIString();

            this.InitializeTimer();

            this.RegisterEvent();

            this.InitializeFilter();

            // Runs last, once the extension lists are final; it attaches the watcher handlers and
            // registers the file and archive watchers.
            this.InitializeFileWatcherService();
        }
        /// <summary>
        /// Sets the OSD button timer to 3 seconds and makes wheelTimer a one-shot 500 ms timer
        /// whose Elapsed clears the wheel step count; neither timer is started here.
        /// </summary>
        private void InitializeTimer()
        {
            osdButtonTimer.Interval = 3000;
            osdButtonTimer.Tick += new EventHandler(this.PanelTimer_Tick);

            // This lambda runs on a thread-pool thread, so wheelMoves is written off the UI
            // thread.
            wheelTimer.Elapsed += (s, ea) => { wheelMoves = 0; }; 
            wheelTimer.Interval = 500; //500msec
            // With AutoReset false, Elapsed fires once, 500 ms after each Start, rather than
            // repeating every 500 ms.
            wheelTimer.AutoReset = false;
        }
        /// <summary>
        /// Hooks the form's wheel handler and a reset of processingWheel; Application.Idle is
        /// raised whenever the message queue empties, so the flag lasts only until the messages
        /// pending with the current wheel event have been processed.
        /// </summary>
        private void RegisterEvent()
        {
            this.MouseWheel += this.Form_MouseWheel;

            // ホイール回転時に何かしらの理由でMouseWheelイベントが重複して発行されてしまうことがあり
            // これを防ぐためにアイドル時にフラグを寝かせるようにしてる
            Application.Idle += (s, e) => { processingWheel = false; };
        }
        /// <summary>
        /// Lays picBoxGifAni exactly over picBox1, builds the OSD button group, hosts the page
        /// track bar and zoom combo in the status strip, fills the zoom list and trims the menus.
        /// </summary>
        private void InitializeUI()
        {
            // The GIF box is first added to the panel and sent to the back, and then picBox1 is
            // sent behind it, so picBox1 is bottommost with the GIF box directly above it.
            this.panel.Controls.Add(this.picBoxGifAni);
            this.picBoxGifAni.SendToBack();

            // 最背面を指定しておく
            this.picBox1.SendToBack();

            this.picBoxGifAni.Visible = false;
            // Copying Location, Size and Anchor makes both boxes cover the same area and resize
            // together; Zoom scales the image while keeping its aspect ratio.
            this.picBoxGifAni.Location = this.picBox1.Location;
            this.picBoxGifAni.Size = this.picBox1.Size;
            this.picBoxGifAni.SizeMode = PictureBoxSizeMode.Zoom;
            this.picBoxGifAni.Anchor = this.picBox1.Anchor;

            // Turns GIF animation on in the new settings object, replacing whatever value
            // SettingsMain starts with.
            this.Setting.ENABLE_GIF_ANIME = true;

            // Twelve OSD picture boxes are passed in this order: previous/next file, previous/next
            // directory, file, directory, clipboard, then the five page layout buttons.
            OsdButtons = new OSDButtons(new PictureBox[]{this.picBoxPrevFile,
                                                         this.picBoxNextFile , this.picBoxPrevDirecotry, this.picBoxNextDirectory,
                                                         this.picBoxFile     , this.picBoxDirectory    , this.picBoxClipBoard,
                                                         this.picBoxSingle   , this.picBoxLRfromEven   , this.picBoxRLfromEven ,
                                                         this.picBoxLRfromOdd, this.picBoxRLfromOdd});


            this.testToolStripMenuItem.Visible = false;
            this.menuStrip.CanOverflow = true;
            // AllowDrop lets picBox1 raise drag-and-drop events.
            this.picBox1.AllowDrop = true;

            // ToolStripControlHost wraps an ordinary control so it can sit in the StatusStrip; the
            // same wrapping follows for comboZoom.
            statusDisplay.Items.Add(new ToolStripControlHost(this.trackBarPage));

            statusDisplay.Items.Add(new ToolStripControlHost(this.comboZoom));

            // Adds 19 entries from 10% to 100% in 5% steps: i=0 gives (0+2)*5 = 10 and i=18 gives
            // 20*5 = 100.
            for (int i = 0; i < 19; i++)
                comboZoom.Items.Add((i + 2) * 5 + "%");

            // Adds 10 entries from 110% to 200% in 10% steps: (0+11)*10 = 110 up to (9+11)*10 =
            // 200.
            for (int i = 0; i < 10; i++)
                comboZoom.Items.Add((i + 11) * 10 + "%");

            // Adds 250%, 300%, 350% and 400% from (i+5)*50 for i = 0..3, making 33 ascending
            // entries, each a string ending in "%".
            for (int i = 0; i < 4; i++)
                comboZoom.Items.Add((i + 5) * 50 + "%");
            
            // ヘルプメニューからは書庫のリンクを消す
            this.HelpMenuItem.DropDownItems.Remove(this.AddLinkMenuItem);

            this.TopMost = false;
        }

        /// <summary>
        /// Builds the extension lists and the open filter. Susie formats come first, then the
        /// built-in image formats minus anything Susie also lists, then the registry and HDP
        /// formats that neither list already holds. It appends to OPEN_FILTER and to the IMG lists,
        /// so it runs once per FileExt; a second call would add duplicate entries.
        /// </summary>
        private void InitializeFilter()
        {
            // The Susie object supplies two forms: wildcard patterns in SUSIE_SEARCH and bare
            // extensions in SUSIE_EXT, which the matching below relies on.
            this.FileExt.SUSIE_SEARCH = this.susie.Extentions;
            this.FileExt.SUSIE_EXT    = this.susie.ExtentionsWithoutAsterisk;

            // Drops every built-in pattern and extension that also appears in the Susie lists, so
            // a format that both sides know stays listed only under Susie; List.IndexOf compares
            // strings exactly and case-sensitively.
            this.FileExt.IMG_SEARCH = this.FileExt.IMG_SEARCH.Where(d => this.FileExt.SUSIE_SEARCH.IndexOf(d) < 0).ToList();
            this.FileExt.IMG_EXT    = this.FileExt.IMG_EXT.Where(d => this.FileExt.SUSIE_EXT.IndexOf(d) < 0).ToList();

            List<string> wicStr = null, tempExt = null;
            // The call assigns both out lists: wicStr receives filter strings and tempExt receives
            // extensions read from the registry.
            RegistryRead.GetWicExt(out wicStr, out tempExt);

            // Adds the HDP extensions and the HDP filter to the registry results, so the
            // deduplication below filters them the same way.
            tempExt.AddRange(this.FileExt.HDP_EXT);
            wicStr.Add(this.FileExt.HDP_FILTER);

            // Keeps only the extensions that are in neither SUSIE_EXT nor IMG_EXT. Only the
            // candidate is upper-cased, e.g. a registry ".jpg" is looked up as ".JPG", so a match
            // needs the stored lists to hold upper-case text.
            tempExt = tempExt.Where(d => this.FileExt.SUSIE_EXT.IndexOf(d.ToUpper()) < 0 &&
                                         this.FileExt.IMG_EXT.IndexOf(d.ToUpper()) < 0).ToList();
            
            // Turns the survivors into "*"+extension patterns, skipping any already present as
            // upper-case patterns, and keeps the original case: ".heic" becomes "*.heic" when
            // "*.HEIC" is in neither search list.
            var addStr = tempExt.Where(d => this.FileExt.SUSIE_SEARCH.IndexOf("*" + d.ToUpper()) < 0 &&
                                              this.FileExt.IMG_SEARCH.IndexOf("*" + d.ToUpper()) < 0).Select(d => "*" + d).ToList();

            // Adds the new patterns and surviving extensions, in their original case, to the
            // built-in lists, so later IMG_EXT lookups see both kinds.
            this.FileExt.IMG_SEARCH.AddRange(addStr);
            this.FileExt.IMG_EXT.AddRange(tempExt);

            this.FileExt.SUSIE_FILTER = this.susie.Filter;

            // Appends ";" plus each Susie pattern and then each new pattern, extending whatever
            // entry OPEN_FILTER currently ends with.
            foreach (var s in this.FileExt.SUSIE_SEARCH)
                this.FileExt.OPEN_FILTER += ";" + s;

            foreach (var s in addStr)
                this.FileExt.OPEN_FILTER += ";" + s;

            // Following the FileDialog.Filter convention, "|" separates entries and ";" separates
            // patterns inside one entry. The two resource strings are joined as one segment, and
            // each registry filter string then follows after its own "|".
            this.FileExt.OPEN_FILTER += "|" + Properties.Resources.EXT_FOR_OPEN_ARCHIVE + Properties.Resources.EXT_FOR_OPEN_IMAGE;
            foreach (var s in wicStr)
                this.FileExt.OPEN_FILTER += "|" + s;
                
        }

        /// <summary>
        /// Subscribes to file and archive change events and then registers both watcher kinds.
        /// Created and changed files reload the list by the current selection name; archive changes
        /// do the same through Invoke, so ReloadList runs on the UI thread. Deletions and renames
        /// of either kind share FileDeleted and FileRenamed.
        /// </summary>
        private void InitializeFileWatcherService()
        {
            // Passing fileList.SelectedName lets ReloadList reselect the shown file; the name is
            // read when the event fires, not when the handler is attached.
            this.FileWatcherService.FileCreated += new FileSystemEventHandler((s, e) => this.ReloadList(this.fileList.SelectedName));
            this.FileWatcherService.FileDeleted += new FileSystemEventHandler(this.FileDeleted);
            this.FileWatcherService.FileChanged += new FileSystemEventHandler((s, e) => this.ReloadList(this.fileList.SelectedName));
            this.FileWatcherService.FileRenamed += new RenamedEventHandler(this.FileRenamed);

            // Invoke blocks the raising thread until ReloadList has finished on the UI thread.
            this.FileWatcherService.ArchiveChanged += 
                new FileSystemEventHandler((s, e) => this.Invoke(new Action(() => this.ReloadList(this.fileList.SelectedName))));
            this.FileWatcherService.ArchiveDeleted += new FileSystemEventHandler(this.FileDeleted);
            this.FileWatcherService.ArchiveRenamed += new RenamedEventHandler(this.FileRenamed);

            // Called only after every handler above is attached, with FileExt as InitializeFilter
            // left it.
            this.FileWatcherService.RegisterFileWatcher(this.FileExt);
            this.FileWatcherService.RegisterArchiveWatcher();
            
        }

        /// <summary>
        /// Designer container; null until InitializeComponent assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeUI places it in statusDisplay through a ToolStripControlHost.
        /// </summary>
        private FakeTrackBar trackBarPage;
        /// <summary>
        /// Public, like several controls and menu items below, so other classes can reach these
        /// controls directly.
        /// </summary>
        public System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel basePanel;
        /// <summary>
        /// InitializeUI lays it over picBox1 with the same location, size and anchor, and it starts
        /// hidden.
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxGifAni;
        private System.Windows.Forms.PictureBox picBox1;
        private System.Windows.Forms.Splitter splitterListView;
        private System.Windows.Forms.ToolStripStatusLabel FileNameLabel;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// InitializeUI fills it with 33 zoom strings from 10% to 400%.
        /// </summary>
        public System.Windows.Forms.ComboBox comboZoom;
        private System.Windows.Forms.ContextMenuStrip formContextMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// These twelve boxes go to the OSDButtons constructor as one array.
        /// </summary>
        private OrgPictureBox picBoxPrevFile;
        private OrgPictureBox picBoxNextFile;
        private OrgPictureBox picBoxPrevDirecotry;
        private OrgPictureBox picBoxNextDirectory;
        private OrgPictureBox picBoxFile;
        private OrgPictureBox picBoxDirectory;
        private OrgPictureBox picBoxClipBoard;
        private OrgPictureBox picBoxSingle;
        private OrgPictureBox picBoxLRfromEven;
        private OrgPictureBox picBoxRLfromEven;
        private OrgPictureBox picBoxLRfromOdd;
        private OrgPictureBox picBoxRLfromOdd;
        private System.Windows.Forms.ToolStripStatusLabel NumberLabel;
        private System.Windows.Forms.ToolStripStatusLabel RangeLabel;
        private System.Windows.Forms.ToolStripStatusLabel ZoomLabel;
        private System.Windows.Forms.ToolStripStatusLabel loadStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel debugStatus;
        private System.Windows.Forms.ToolStripMenuItem DispModeMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VersionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DispMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem renameContext;
        private System.Windows.Forms.ToolStripMenuItem DeleteContext;
        /// <summary>
        /// Hidden by InitializeUI.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SortMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextFileMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextOpenFile;
        private System.Windows.Forms.ToolStripMenuItem ContextOpenDir;
        private System.Windows.Forms.ToolStripMenuItem ContextNewWnd;
        private System.Windows.Forms.ToolStripMenuItem ContextOpenClip;
        private System.Windows.Forms.ToolStripMenuItem ContextSetMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextLimitZoom;
        private System.Windows.Forms.ToolStripMenuItem ContextDispModeMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextSingle;
        private System.Windows.Forms.ToolStripMenuItem ContextLR;
        private System.Windows.Forms.ToolStripMenuItem ContextRL;
        private System.Windows.Forms.ToolStripMenuItem ContextSortMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextSortByName;
        private System.Windows.Forms.ToolStripMenuItem ContextSortBySize;
        private System.Windows.Forms.ToolStripMenuItem ContextSortByDate;
        private System.Windows.Forms.ToolStripMenuItem ContextSortByKind;
        private System.Windows.Forms.ToolStripMenuItem ContextLimitLoop;
        private System.Windows.Forms.ToolStripMenuItem ContextLR_Odd;
        private System.Windows.Forms.ToolStripMenuItem ContextRL_Odd;
        private System.Windows.Forms.ToolStripMenuItem ContextFullScreen;
        private System.Windows.Forms.ToolStripMenuItem ContextImageInfo;
        private System.Windows.Forms.ToolStripMenuItem ContextThumbnail;
        private System.Windows.Forms.ToolStripMenuItem ContextOSDDisp;
        private System.Windows.Forms.ToolStripMenuItem ContextBasicKey;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuKey;
        private System.Windows.Forms.ToolStripMenuItem ContextMouseGesture;
        private System.Windows.Forms.ToolStripMenuItem ContextAppExit;
        private System.Windows.Forms.ToolStripMenuItem SetMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextSaveClip;
        private System.Windows.Forms.ToolStripMenuItem ContextSaveImage;
        private System.Windows.Forms.ToolStripMenuItem ContextSetWall;
        private System.Windows.Forms.ToolStripMenuItem ContextBGColor;
        private System.Windows.Forms.ToolStripMenuItem contextRelation;
        private System.Windows.Forms.ToolStripMenuItem ContextOSDMove;
        private System.Windows.Forms.ToolStripMenuItem ContextShowMenubar;
        private System.Windows.Forms.ToolStripMenuItem ContextShowStatusbar;
        private System.Windows.Forms.ToolStripMenuItem ContextAutoLR;
        private System.Windows.Forms.ToolStripMenuItem ContextAutoRL;
        private System.Windows.Forms.ToolStripMenuItem ContextAutoLR_Odd;
        private System.Windows.Forms.ToolStripMenuItem ContextAutoRL_Odd;
        private System.Windows.Forms.ToolStripMenuItem ContextFitToWindow;
        private System.Windows.Forms.ToolStripMenuItem ContextFileChanges;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextEditMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextRenameFile;
        private System.Windows.Forms.ToolStripMenuItem ContextDeleteFile;
        private System.Windows.Forms.ToolStripMenuItem ContextCopyFile;
        private System.Windows.Forms.ToolStripMenuItem ContextMoveFile;
        private System.Windows.Forms.ToolStripMenuItem HistoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextHistory;
        private System.Windows.Forms.ToolStripMenuItem ContextResume;
        private System.Windows.Forms.ToolStripMenuItem ContextEnableGifAnime;
        private System.Windows.Forms.ToolStripMenuItem thumbSizeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextThumbSize;
        private System.Windows.Forms.ToolStripMenuItem ContextMouseFunction;
        private System.Windows.Forms.ToolStripMenuItem resizeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextResize;
        private System.Windows.Forms.ToolStripMenuItem dummyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dummyDropDown;
        private System.Windows.Forms.ToolStripMenuItem ContextCreateArchive;
        /// <summary>
        /// Hosts trackBarPage and comboZoom next to its labels.
        /// </summary>
        public System.Windows.Forms.StatusStrip statusDisplay;
        public System.Windows.Forms.ListView listViewThum;
        public System.Windows.Forms.MenuStrip menuStrip;
        public System.Windows.Forms.ToolStripMenuItem ExitAppMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SaveClipboardMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SaveImageMenuItem;
        public System.Windows.Forms.ToolStripMenuItem BgColorMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SingleMenuItem;
        public System.Windows.Forms.ToolStripMenuItem LRMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RLMenuItem;
        public System.Windows.Forms.ToolStripMenuItem LR_OddMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RL_OddMenuItem;
        public System.Windows.Forms.ToolStripMenuItem OpenFileMenuItem;
        public System.Windows.Forms.ToolStripMenuItem slideShowMenu;
        public System.Windows.Forms.ToolStripMenuItem prevFileMenu;
        public System.Windows.Forms.ToolStripMenuItem nextFileMenu;
        public System.Windows.Forms.ToolStripMenuItem OpenDirectoryMenuItem;
        public System.Windows.Forms.ToolStripMenuItem FullScreenMenuItem;
        public System.Windows.Forms.ToolStripMenuItem OsdButtonMoveMenuItem;
        public System.Windows.Forms.ToolStripMenuItem OsdButtonDispMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SetWallpaperMenuItem;
        public System.Windows.Forms.ToolStripMenuItem prevDirMenu;
        public System.Windows.Forms.ToolStripMenuItem nextDirMenu;
        public System.Windows.Forms.ToolStripMenuItem OpenClipboardMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ImageInfoMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ThumbnailMenuItem;
        public System.Windows.Forms.ToolStripMenuItem R_RotateMenu;
        public System.Windows.Forms.ToolStripMenuItem L_RotateMenu;
        public System.Windows.Forms.ToolStripMenuItem zoomOutMenu;
        public System.Windows.Forms.ToolStripMenuItem zoomInMenu;
        public System.Windows.Forms.ToolStripMenuItem OpenNewWindowMenuItem;
        public System.Windows.Forms.ToolStripMenuItem LimitZoomMenuItem;
        public System.Windows.Forms.ToolStripMenuItem LimitLoopMenuItem;
        public System.Windows.Forms.ToolStripMenuItem BasicKeyMenuItem;
        public System.Windows.Forms.ToolStripMenuItem MenuKeyMenuItem;
        public System.Windows.Forms.ToolStripMenuItem MouseGestureMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RelationMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ShowStatusBarMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ShowMenuBarMenuItem;
        public System.Windows.Forms.ToolStripMenuItem FixWindowMenuItem;
        public System.Windows.Forms.ToolStripMenuItem AutoLRMenuItem;
        public System.Windows.Forms.ToolStripMenuItem AutoRLMenuItem;
        public System.Windows.Forms.ToolStripMenuItem AutoLR_OddMenuItem;
        public System.Windows.Forms.ToolStripMenuItem AutoRL_OddMenuItem;
        public System.Windows.Forms.ToolStripMenuItem MonitorFileChangesMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RenameFileMenuItem;
        public System.Windows.Forms.ToolStripMenuItem DeleteMenuItem;
        public System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
        public System.Windows.Forms.ToolStripMenuItem MoveMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ResumeLoadMenuItem;
        public System.Windows.Forms.ToolStripMenuItem EnableGirAnimeMenuItem;
        public System.Windows.Forms.ToolStripMenuItem mouseFunctionMenuItem;
        public System.Windows.Forms.ToolStripMenuItem PrintMenuItem;
        public System.Windows.Forms.ToolStripMenuItem CreateArchiveMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SortByNameMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SortBySizeMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SortByDateMenuItem;
        public System.Windows.Forms.ToolStripMenuItem SortByKindMenuItem;
        public System.Windows.Forms.ToolStripMenuItem interporateModeMenu;
        public System.Windows.Forms.ToolStripMenuItem nearestMenuItem;
        public System.Windows.Forms.ToolStripMenuItem bilinearWithFilterMenuItem;
        public System.Windows.Forms.ToolStripMenuItem biCubicWithFilterMenuItem;
        public System.Windows.Forms.ToolStripMenuItem spline36MenuItem;
        public System.Windows.Forms.ToolStripMenuItem lanczos3MenuItem;
        public System.Windows.Forms.ToolStripMenuItem DeleteAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckUpdateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextInterporateModeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextNearestMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextBilinearWithFilterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextBicubicWfilterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextSpline36MenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextLanczos3MenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContextDeleteAll;
        /// <summary>
        /// InitializeUI removes it from the Help drop-down, but this field still refers to it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem AddLinkMenuItem;
    }
}
