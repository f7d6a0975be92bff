using System.Drawing;
using System.Windows.Forms;

namespace FormsApplication
{
    /// <summary>
    /// メイン画面クラス
    /// </summary>
    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusDisplay = new System.Windows.Forms.StatusStrip();
            this.FileNameLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.loadStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.RangeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ZoomLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.NumberLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.debugStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenDirectoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResumeLoadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenNewWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetWallpaperMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CreateArchiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitAppMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DispMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.DispModeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SingleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LRMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LR_OddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RL_OddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoLRMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoRLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoLR_OddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoRL_OddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortBySizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByDateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByKindMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BgColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImageInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ThumbnailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thumbSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OsdButtonMoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OsdButtonDispMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowMenuBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowStatusBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnableGirAnimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interporateModeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.nearestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bilinearWithFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.biCubicWithFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spline36MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lanczos3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.LimitZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LimitLoopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BasicKeyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuKeyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MouseGestureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mouseFunctionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RelationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FixWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MonitorFileChangesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dummyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dummyDropDown = new System.Windows.Forms.ToolStripMenuItem();
            this.prevFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.nextFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.prevDirMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.nextDirMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.slideShowMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.L_RotateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.R_RotateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.panel = new System.Windows.Forms.Panel();
            this.trackBarPage = new FormsApplication.FakeTrackBar();
            this.comboZoom = new System.Windows.Forms.ComboBox();
            this.picBoxClipBoard = new FormsApplication.OrgPictureBox();
            this.picBoxNextDirectory = new FormsApplication.OrgPictureBox();
            this.picBoxPrevDirecotry = new FormsApplication.OrgPictureBox();
            this.picBoxFile = new FormsApplication.OrgPictureBox();
            this.picBoxDirectory = new FormsApplication.OrgPictureBox();
            this.picBoxRLfromOdd = new FormsApplication.OrgPictureBox();
            this.picBoxRLfromEven = new FormsApplication.OrgPictureBox();
            this.picBoxLRfromOdd = new FormsApplication.OrgPictureBox();
            this.picBoxLRfromEven = new FormsApplication.OrgPictureBox();
            this.picBoxNextFile = new FormsApplication.OrgPictureBox();
            this.picBoxPrevFile = new FormsApplication.OrgPictureBox();
            this.picBoxSingle = new FormsApplication.OrgPictureBox();
            this.picBoxGifAni = new System.Windows.Forms.PictureBox();
            this.picBox1 = new System.Windows.Forms.PictureBox();
            this.listViewThum = new System.Windows.Forms.ListView();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameContext = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteContext = new System.Windows.Forms.ToolStripMenuItem();
            this.formContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextOpenDir = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextNewWnd = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextOpenClip = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSaveClip = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSaveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSetWall = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextCreateArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextEditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRenameFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextCopyFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMoveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextResize = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextDispModeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextLR = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRL = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextLR_Odd = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextRL_Odd = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAutoLR = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAutoRL = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAutoLR_Odd = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAutoRL_Odd = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSortByName = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSortBySize = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSortByDate = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSortByKind = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextResume = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextBGColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextImageInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextThumbnail = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextThumbSize = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextOSDMove = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextOSDDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextShowMenubar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextShowStatusbar = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextEnableGifAnime = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextInterporateModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextNearestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextBilinearWithFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextBicubicWfilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextLanczos3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSpline36MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextSetMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextLimitZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextLimitLoop = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextBasicKey = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuKey = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMouseFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMouseGesture = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRelation = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextFitToWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextFileChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextAppExit = new System.Windows.Forms.ToolStripMenuItem();
            this.basePanel = new System.Windows.Forms.Panel();
            this.splitterListView = new System.Windows.Forms.Splitter();
            this.statusDisplay.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClipBoard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNextDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPrevDirecotry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRLfromOdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRLfromEven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLRfromOdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLRfromEven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNextFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPrevFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGifAni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.formContextMenu.SuspendLayout();
            this.basePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusDisplay
            // 
            this.statusDisplay.BackColor = Color.FromArgb(32, 32, 32);
            this.statusDisplay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileNameLabel,
            this.loadStatusLabel,
            this.RangeLabel,
            this.ZoomLabel,
            this.NumberLabel,
            this.debugStatus});
            resources.ApplyResources(this.statusDisplay, "statusDisplay");
            this.statusDisplay.Name = "statusDisplay";
            this.statusDisplay.VisibleChanged += new System.EventHandler(this.StatusDisplay_VisibleChanged);
            // 
            // FileNameLabel
            // 
            this.FileNameLabel.ForeColor = Color.Silver;
            this.FileNameLabel.Name = "FileNameLabel";
            resources.ApplyResources(this.FileNameLabel, "FileNameLabel");
            // 
            // loadStatusLabel
            // 
            this.loadStatusLabel.ForeColor = Color.Silver;
            this.loadStatusLabel.Name = "loadStatusLabel";
            resources.ApplyResources(this.loadStatusLabel, "loadStatusLabel");
            // 
            // RangeLabel
            // 
            this.RangeLabel.ForeColor = Color.Silver;
            this.RangeLabel.Name = "RangeLabel";
            resources.ApplyResources(this.RangeLabel, "RangeLabel");
            // 
            // ZoomLabel
            // 
            this.ZoomLabel.ForeColor = Color.Silver;
            this.ZoomLabel.Name = "ZoomLabel";
            resources.ApplyResources(this.ZoomLabel, "ZoomLabel");
            this.ZoomLabel.Spring = true;
            // 
            // NumberLabel
            // 
            this.NumberLabel.ForeColor = Color.Silver;
            this.NumberLabel.Name = "NumberLabel";
            resources.ApplyResources(this.NumberLabel, "NumberLabel");
            // 
            // debugStatus
            // 
            this.debugStatus.ForeColor = SystemColors.ControlLightLight;
            this.debugStatus.Name = "debugStatus";
            resources.ApplyResources(this.debugStatus, "debugStatus");
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.GripMargin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.DispMenu,
            this.SetMenu,
            this.HelpMenuItem,
            this.dummyMenuItem,
            this.prevFileMenu,
            this.nextFileMenu,
            this.prevDirMenu,
            this.nextDirMenu,
            this.slideShowMenu,
            this.L_RotateMenu,
            this.R_RotateMenu,
            this.zoomOutMenu,
            this.zoomInMenu});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.VisibleChanged += new System.EventHandler(this.MenuStrip_VisibleChanged);
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenFileMenuItem,
            this.OpenDirectoryMenuItem,
            this.HistoryMenuItem,
            this.ResumeLoadMenuItem,
            this.PrintMenuItem,
            this.OpenNewWindowMenuItem,
            this.OpenClipboardMenuItem,
            this.SaveClipboardMenuItem,
            this.SaveImageMenuItem,
            this.SetWallpaperMenuItem,
            this.CreateArchiveMenuItem,
            this.ExitAppMenuItem});
            resources.ApplyResources(this.FileMenu, "FileMenu");
            this.FileMenu.ForeColor = Color.Silver;
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Padding = new System.Windows.Forms.Padding(0);
            this.FileMenu.DropDownOpening += new System.EventHandler(this.FileMenuItem_DropDownOpening);
            // 
            // OpenFileMenuItem
            // 
            this.OpenFileMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.OpenFileMenuItem, "OpenFileMenuItem");
            this.OpenFileMenuItem.ForeColor = Color.Silver;
            this.OpenFileMenuItem.Name = "OpenFileMenuItem";
            this.OpenFileMenuItem.Click += new System.EventHandler(this.OpenFileMenuItem_Click);
            this.OpenFileMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // OpenDirectoryMenuItem
            // 
            this.OpenDirectoryMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.OpenDirectoryMenuItem, "OpenDirectoryMenuItem");
            this.OpenDirectoryMenuItem.ForeColor = Color.Silver;
            this.OpenDirectoryMenuItem.Name = "OpenDirectoryMenuItem";
            this.OpenDirectoryMenuItem.Click += new System.EventHandler(this.OpenDirMenuItem_Click);
            this.OpenDirectoryMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // HistoryMenuItem
            // 
            this.HistoryMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.HistoryMenuItem, "HistoryMenuItem");
            this.HistoryMenuItem.ForeColor = Color.Silver;
            this.HistoryMenuItem.Name = "HistoryMenuItem";
            this.HistoryMenuItem.DropDownOpening += new System.EventHandler(this.HistoryMenuItem_DropDownOpening);
            // 
            // ResumeLoadMenuItem
            // 
            this.ResumeLoadMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ResumeLoadMenuItem, "ResumeLoadMenuItem");
            this.ResumeLoadMenuItem.ForeColor = Color.Silver;
            this.ResumeLoadMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.ResumeLoadMenuItem.Name = "ResumeLoadMenuItem";
            this.ResumeLoadMenuItem.Click += new System.EventHandler(this.ResumeMenuItem_Click);
            this.ResumeLoadMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // PrintMenuItem
            // 
            this.PrintMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.PrintMenuItem, "PrintMenuItem");
            this.PrintMenuItem.ForeColor = Color.Silver;
            this.PrintMenuItem.Name = "PrintMenuItem";
            this.PrintMenuItem.Click += new System.EventHandler(this.PrintImageMenuItem_Click);
            this.PrintMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // OpenNewWindowMenuItem
            // 
            this.OpenNewWindowMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.OpenNewWindowMenuItem, "OpenNewWindowMenuItem");
            this.OpenNewWindowMenuItem.ForeColor = Color.Silver;
            this.OpenNewWindowMenuItem.Name = "OpenNewWindowMenuItem";
            this.OpenNewWindowMenuItem.Click += new System.EventHandler(this.OpenNewWndMenuItem_Click);
            this.OpenNewWindowMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // OpenClipboardMenuItem
            // 
            this.OpenClipboardMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.OpenClipboardMenuItem, "OpenClipboardMenuItem");
            this.OpenClipboardMenuItem.ForeColor = Color.Silver;
            this.OpenClipboardMenuItem.Name = "OpenClipboardMenuItem";
            this.OpenClipboardMenuItem.Click += new System.EventHandler(this.OpenClipMenuItem_Click);
            this.OpenClipboardMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SaveClipboardMenuItem
            // 
            this.SaveClipboardMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.SaveClipboardMenuItem, "SaveClipboardMenuItem");
            this.SaveClipboardMenuItem.ForeColor = Color.Silver;
            this.SaveClipboardMenuItem.Name = "SaveClipboardMenuItem";
            this.SaveClipboardMenuItem.Click += new System.EventHandler(this.SaveClipMenuItem_Click);
            this.SaveClipboardMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SaveImageMenuItem
            // 
            this.SaveImageMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.SaveImageMenuItem, "SaveImageMenuItem");
            this.SaveImageMenuItem.ForeColor = Color.Silver;
            this.SaveImageMenuItem.Name = "SaveImageMenuItem";
            this.SaveImageMenuItem.Click += new System.EventHandler(this.SaveImageMenuItem_Click);
            this.SaveImageMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SetWallpaperMenuItem
            // 
            this.SetWallpaperMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.SetWallpaperMenuItem, "SetWallpaperMenuItem");
            this.SetWallpaperMenuItem.ForeColor = Color.Silver;
            this.SetWallpaperMenuItem.Name = "SetWallpaperMenuItem";
            this.SetWallpaperMenuItem.Click += new System.EventHandler(this.SetWallMenuItem_Click);
            this.SetWallpaperMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // CreateArchiveMenuItem
            // 
            this.CreateArchiveMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.CreateArchiveMenuItem, "CreateArchiveMenuItem");
            this.CreateArchiveMenuItem.ForeColor = Color.Silver;
            this.CreateArchiveMenuItem.Name = "CreateArchiveMenuItem";
            this.CreateArchiveMenuItem.Click += new System.EventHandler(this.CreateArchiveMenuItem_Click);
            this.CreateArchiveMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // ExitAppMenuItem
            // 
            this.ExitAppMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ExitAppMenuItem, "ExitAppMenuItem");
            this.ExitAppMenuItem.ForeColor = Color.Silver;
            this.ExitAppMenuItem.Name = "ExitAppMenuItem";
            this.ExitAppMenuItem.Click += new System.EventHandler(this.ExitAppMenuItem_Click);
            this.ExitAppMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // EditMenu
            // 
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteMenuItem,
            this.DeleteAllMenuItem,
            this.RenameFileMenuItem,
            this.CopyMenuItem,
            this.MoveMenuItem,
            this.resizeMenuItem});
            resources.ApplyResources(this.EditMenu, "EditMenu");
            this.EditMenu.ForeColor = Color.Silver;
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Padding = new System.Windows.Forms.Padding(0);
            // 
            // DeleteMenuItem
            // 
            this.DeleteMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.DeleteMenuItem, "DeleteMenuItem");
            this.DeleteMenuItem.ForeColor = Color.Silver;
            this.DeleteMenuItem.Name = "DeleteMenuItem";
            this.DeleteMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            this.DeleteMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // DeleteAllMenuItem
            // 
            this.DeleteAllMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.DeleteAllMenuItem, "DeleteAllMenuItem");
            this.DeleteAllMenuItem.ForeColor = Color.Silver;
            this.DeleteAllMenuItem.Name = "DeleteAllMenuItem";
            this.DeleteAllMenuItem.Click += new System.EventHandler(this.DeleteAllMenuItem_Click);
            this.DeleteAllMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // RenameFileMenuItem
            // 
            this.RenameFileMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.RenameFileMenuItem, "RenameFileMenuItem");
            this.RenameFileMenuItem.ForeColor = Color.Silver;
            this.RenameFileMenuItem.Name = "RenameFileMenuItem";
            this.RenameFileMenuItem.Click += new System.EventHandler(this.RenameFileMenuItem_Click);
            this.RenameFileMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // CopyMenuItem
            // 
            this.CopyMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.CopyMenuItem, "CopyMenuItem");
            this.CopyMenuItem.ForeColor = Color.Silver;
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopyToMenuItem_Click);
            this.CopyMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // MoveMenuItem
            // 
            this.MoveMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.MoveMenuItem, "MoveMenuItem");
            this.MoveMenuItem.ForeColor = Color.Silver;
            this.MoveMenuItem.Name = "MoveMenuItem";
            this.MoveMenuItem.Click += new System.EventHandler(this.MoveToMenuItem_Click);
            this.MoveMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // resizeMenuItem
            // 
            this.resizeMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.resizeMenuItem, "resizeMenuItem");
            this.resizeMenuItem.ForeColor = Color.Silver;
            this.resizeMenuItem.Name = "resizeMenuItem";
            this.resizeMenuItem.Click += new System.EventHandler(this.ResizeMenuItem_Click);
            this.resizeMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // DispMenu
            // 
            this.DispMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DispModeMenu,
            this.SortMenu,
            this.FullScreenMenuItem,
            this.BgColorMenuItem,
            this.ImageInfoMenuItem,
            this.ThumbnailMenuItem,
            this.thumbSizeMenuItem,
            this.OsdButtonMoveMenuItem,
            this.OsdButtonDispMenuItem,
            this.ShowMenuBarMenuItem,
            this.ShowStatusBarMenuItem,
            this.EnableGirAnimeMenuItem,
            this.interporateModeMenu});
            resources.ApplyResources(this.DispMenu, "DispMenu");
            this.DispMenu.ForeColor = Color.Silver;
            this.DispMenu.Name = "DispMenu";
            this.DispMenu.Padding = new System.Windows.Forms.Padding(0);
            this.DispMenu.DropDownOpening += new System.EventHandler(this.DispMenuItem_DropDownOpening);
            // 
            // DispModeMenu
            // 
            this.DispModeMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.DispModeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SingleMenuItem,
            this.LRMenuItem,
            this.RLMenuItem,
            this.LR_OddMenuItem,
            this.RL_OddMenuItem,
            this.AutoLRMenuItem,
            this.AutoRLMenuItem,
            this.AutoLR_OddMenuItem,
            this.AutoRL_OddMenuItem});
            resources.ApplyResources(this.DispModeMenu, "DispModeMenu");
            this.DispModeMenu.ForeColor = Color.Silver;
            this.DispModeMenu.Name = "DispModeMenu";
            this.DispModeMenu.DropDownOpening += new System.EventHandler(this.DisplayModeMenuItem_DropDownOpening);
            // 
            // SingleMenuItem
            // 
            this.SingleMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.SingleMenuItem.ForeColor = Color.Silver;
            this.SingleMenuItem.Name = "SingleMenuItem";
            resources.ApplyResources(this.SingleMenuItem, "SingleMenuItem");
            this.SingleMenuItem.Click += new System.EventHandler(this.SingleMenuItem_Click);
            this.SingleMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // LRMenuItem
            // 
            this.LRMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.LRMenuItem.ForeColor = Color.Silver;
            this.LRMenuItem.Name = "LRMenuItem";
            resources.ApplyResources(this.LRMenuItem, "LRMenuItem");
            this.LRMenuItem.Click += new System.EventHandler(this.LtoRMenuItem_Click);
            this.LRMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // RLMenuItem
            // 
            this.RLMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.RLMenuItem.ForeColor = Color.Silver;
            this.RLMenuItem.Name = "RLMenuItem";
            resources.ApplyResources(this.RLMenuItem, "RLMenuItem");
            this.RLMenuItem.Click += new System.EventHandler(this.RtoLMenuItem_Click);
            this.RLMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // LR_OddMenuItem
            // 
            this.LR_OddMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.LR_OddMenuItem.ForeColor = Color.Silver;
            this.LR_OddMenuItem.Name = "LR_OddMenuItem";
            resources.ApplyResources(this.LR_OddMenuItem, "LR_OddMenuItem");
            this.LR_OddMenuItem.Click += new System.EventHandler(this.LtoR_OddMenuItem_Click);
            this.LR_OddMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // RL_OddMenuItem
            // 
            this.RL_OddMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.RL_OddMenuItem.ForeColor = Color.Silver;
            this.RL_OddMenuItem.Name = "RL_OddMenuItem";
            resources.ApplyResources(this.RL_OddMenuItem, "RL_OddMenuItem");
            this.RL_OddMenuItem.Click += new System.EventHandler(this.RtoL_OddMenuItem_Click);
            this.RL_OddMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // AutoLRMenuItem
            // 
            this.AutoLRMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.AutoLRMenuItem.ForeColor = Color.Silver;
            this.AutoLRMenuItem.Name = "AutoLRMenuItem";
            resources.ApplyResources(this.AutoLRMenuItem, "AutoLRMenuItem");
            this.AutoLRMenuItem.Click += new System.EventHandler(this.AutoLMenuItem_Click);
            this.AutoLRMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // AutoRLMenuItem
            // 
            this.AutoRLMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.AutoRLMenuItem.ForeColor = Color.Silver;
            this.AutoRLMenuItem.Name = "AutoRLMenuItem";
            resources.ApplyResources(this.AutoRLMenuItem, "AutoRLMenuItem");
            this.AutoRLMenuItem.Click += new System.EventHandler(this.AutoRMenuItem_Click);
            this.AutoRLMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // AutoLR_OddMenuItem
            // 
            this.AutoLR_OddMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.AutoLR_OddMenuItem.ForeColor = Color.Silver;
            this.AutoLR_OddMenuItem.Name = "AutoLR_OddMenuItem";
            resources.ApplyResources(this.AutoLR_OddMenuItem, "AutoLR_OddMenuItem");
            this.AutoLR_OddMenuItem.Click += new System.EventHandler(this.AutoL_OddMenuItem_Click);
            this.AutoLR_OddMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // AutoRL_OddMenuItem
            // 
            this.AutoRL_OddMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.AutoRL_OddMenuItem.ForeColor = Color.Silver;
            this.AutoRL_OddMenuItem.Name = "AutoRL_OddMenuItem";
            resources.ApplyResources(this.AutoRL_OddMenuItem, "AutoRL_OddMenuItem");
            this.AutoRL_OddMenuItem.Click += new System.EventHandler(this.AutoR_OddMenuItem_Click);
            this.AutoRL_OddMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SortMenu
            // 
            this.SortMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.SortMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SortByNameMenuItem,
            this.SortBySizeMenuItem,
            this.SortByDateMenuItem,
            this.SortByKindMenuItem});
            resources.ApplyResources(this.SortMenu, "SortMenu");
            this.SortMenu.ForeColor = Color.Silver;
            this.SortMenu.Name = "SortMenu";
            this.SortMenu.DropDownOpening += new System.EventHandler(this.SortMenuItem_DropDownOpening);
            // 
            // SortByNameMenuItem
            // 
            this.SortByNameMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.SortByNameMenuItem.ForeColor = Color.Silver;
            this.SortByNameMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_Checked;
            this.SortByNameMenuItem.Name = "SortByNameMenuItem";
            resources.ApplyResources(this.SortByNameMenuItem, "SortByNameMenuItem");
            this.SortByNameMenuItem.Click += new System.EventHandler(this.SortByNameMenuItem_Click);
            this.SortByNameMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SortBySizeMenuItem
            // 
            this.SortBySizeMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.SortBySizeMenuItem.ForeColor = Color.Silver;
            this.SortBySizeMenuItem.Name = "SortBySizeMenuItem";
            resources.ApplyResources(this.SortBySizeMenuItem, "SortBySizeMenuItem");
            this.SortBySizeMenuItem.Click += new System.EventHandler(this.SortBySizeMenuItem_Click);
            this.SortBySizeMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SortByDateMenuItem
            // 
            this.SortByDateMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.SortByDateMenuItem.ForeColor = Color.Silver;
            this.SortByDateMenuItem.Name = "SortByDateMenuItem";
            resources.ApplyResources(this.SortByDateMenuItem, "SortByDateMenuItem");
            this.SortByDateMenuItem.Click += new System.EventHandler(this.SortByDateMenuItem_Click);
            this.SortByDateMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SortByKindMenuItem
            // 
            this.SortByKindMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.SortByKindMenuItem.ForeColor = Color.Silver;
            this.SortByKindMenuItem.Name = "SortByKindMenuItem";
            resources.ApplyResources(this.SortByKindMenuItem, "SortByKindMenuItem");
            this.SortByKindMenuItem.Click += new System.EventHandler(this.SortByExtMenuItem_Click);
            this.SortByKindMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // FullScreenMenuItem
            // 
            this.FullScreenMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.FullScreenMenuItem, "FullScreenMenuItem");
            this.FullScreenMenuItem.ForeColor = Color.Silver;
            this.FullScreenMenuItem.Name = "FullScreenMenuItem";
            this.FullScreenMenuItem.Click += new System.EventHandler(this.FullScreenMenuItem_Click);
            this.FullScreenMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // BgColorMenuItem
            // 
            this.BgColorMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.BgColorMenuItem, "BgColorMenuItem");
            this.BgColorMenuItem.ForeColor = Color.Silver;
            this.BgColorMenuItem.Name = "BgColorMenuItem";
            this.BgColorMenuItem.Click += new System.EventHandler(this.BGColorMenuItem_Click);
            this.BgColorMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // ImageInfoMenuItem
            // 
            this.ImageInfoMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ImageInfoMenuItem, "ImageInfoMenuItem");
            this.ImageInfoMenuItem.ForeColor = Color.Silver;
            this.ImageInfoMenuItem.Name = "ImageInfoMenuItem";
            this.ImageInfoMenuItem.Click += new System.EventHandler(this.ImageInfoMenuItem_Click);
            this.ImageInfoMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // ThumbnailMenuItem
            // 
            this.ThumbnailMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ThumbnailMenuItem, "ThumbnailMenuItem");
            this.ThumbnailMenuItem.ForeColor = Color.Silver;
            this.ThumbnailMenuItem.Name = "ThumbnailMenuItem";
            this.ThumbnailMenuItem.Click += new System.EventHandler(this.ThumbnailMenuItem_Click);
            this.ThumbnailMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // thumbSizeMenuItem
            // 
            this.thumbSizeMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.thumbSizeMenuItem, "thumbSizeMenuItem");
            this.thumbSizeMenuItem.ForeColor = Color.Silver;
            this.thumbSizeMenuItem.Name = "thumbSizeMenuItem";
            this.thumbSizeMenuItem.Click += new System.EventHandler(this.ThumbSizeMenuItem_Click);
            this.thumbSizeMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // OsdButtonMoveMenuItem
            // 
            this.OsdButtonMoveMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.OsdButtonMoveMenuItem, "OsdButtonMoveMenuItem");
            this.OsdButtonMoveMenuItem.ForeColor = Color.Silver;
            this.OsdButtonMoveMenuItem.Name = "OsdButtonMoveMenuItem";
            this.OsdButtonMoveMenuItem.Click += new System.EventHandler(this.OSDMoveMenuItem_Click);
            this.OsdButtonMoveMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // OsdButtonDispMenuItem
            // 
            this.OsdButtonDispMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.OsdButtonDispMenuItem, "OsdButtonDispMenuItem");
            this.OsdButtonDispMenuItem.ForeColor = Color.Silver;
            this.OsdButtonDispMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.OsdButtonDispMenuItem.Name = "OsdButtonDispMenuItem";
            this.OsdButtonDispMenuItem.Click += new System.EventHandler(this.OSDDispMenuItem_Click);
            this.OsdButtonDispMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // ShowMenuBarMenuItem
            // 
            this.ShowMenuBarMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ShowMenuBarMenuItem, "ShowMenuBarMenuItem");
            this.ShowMenuBarMenuItem.ForeColor = Color.Silver;
            this.ShowMenuBarMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_Checked;
            this.ShowMenuBarMenuItem.Name = "ShowMenuBarMenuItem";
            this.ShowMenuBarMenuItem.Click += new System.EventHandler(this.ShowMenuBarMenuItem_Click);
            this.ShowMenuBarMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // ShowStatusBarMenuItem
            // 
            this.ShowStatusBarMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ShowStatusBarMenuItem, "ShowStatusBarMenuItem");
            this.ShowStatusBarMenuItem.ForeColor = Color.Silver;
            this.ShowStatusBarMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_Checked;
            this.ShowStatusBarMenuItem.Name = "ShowStatusBarMenuItem";
            this.ShowStatusBarMenuItem.Click += new System.EventHandler(this.ShowStatusBarMenuItem_Click);
            this.ShowStatusBarMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // EnableGirAnimeMenuItem
            // 
            this.EnableGirAnimeMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.EnableGirAnimeMenuItem, "EnableGirAnimeMenuItem");
            this.EnableGirAnimeMenuItem.ForeColor = Color.Silver;
            this.EnableGirAnimeMenuItem.Name = "EnableGirAnimeMenuItem";
            this.EnableGirAnimeMenuItem.Click += new System.EventHandler(this.UseAnimeGifMenuItem_Click);
            this.EnableGirAnimeMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // interporateModeMenu
            // 
            this.interporateModeMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.interporateModeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nearestMenuItem,
            this.bilinearWithFilterMenuItem,
            this.biCubicWithFilterMenuItem,
            this.spline36MenuItem,
            this.lanczos3MenuItem});
            resources.ApplyResources(this.interporateModeMenu, "interporateModeMenu");
            this.interporateModeMenu.ForeColor = Color.Silver;
            this.interporateModeMenu.Name = "interporateModeMenu";
            this.interporateModeMenu.DropDownOpening += new System.EventHandler(this.InterporateMenuItem_DropDownOpening);
            // 
            // nearestMenuItem
            // 
            this.nearestMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.nearestMenuItem.ForeColor = Color.Silver;
            this.nearestMenuItem.Name = "nearestMenuItem";
            resources.ApplyResources(this.nearestMenuItem, "nearestMenuItem");
            this.nearestMenuItem.Click += new System.EventHandler(this.NearestMenuItem_Click);
            this.nearestMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // bilinearWithFilterMenuItem
            // 
            this.bilinearWithFilterMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.bilinearWithFilterMenuItem.ForeColor = Color.Silver;
            this.bilinearWithFilterMenuItem.Name = "bilinearWithFilterMenuItem";
            resources.ApplyResources(this.bilinearWithFilterMenuItem, "bilinearWithFilterMenuItem");
            this.bilinearWithFilterMenuItem.Click += new System.EventHandler(this.BilinearMenuItem_Click);
            this.bilinearWithFilterMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // biCubicWithFilterMenuItem
            // 
            this.biCubicWithFilterMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.biCubicWithFilterMenuItem.ForeColor = Color.Silver;
            this.biCubicWithFilterMenuItem.Name = "biCubicWithFilterMenuItem";
            resources.ApplyResources(this.biCubicWithFilterMenuItem, "biCubicWithFilterMenuItem");
            this.biCubicWithFilterMenuItem.Click += new System.EventHandler(this.BiCubicMenuItem_Click);
            this.biCubicWithFilterMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // spline36MenuItem
            // 
            this.spline36MenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.spline36MenuItem.ForeColor = Color.Silver;
            this.spline36MenuItem.Name = "spline36MenuItem";
            resources.ApplyResources(this.spline36MenuItem, "spline36MenuItem");
            this.spline36MenuItem.Click += new System.EventHandler(this.Spline36MenuItem_Click);
            this.spline36MenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // lanczos3MenuItem
            // 
            this.lanczos3MenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.lanczos3MenuItem.ForeColor = Color.Silver;
            this.lanczos3MenuItem.Name = "lanczos3MenuItem";
            resources.ApplyResources(this.lanczos3MenuItem, "lanczos3MenuItem");
            this.lanczos3MenuItem.Click += new System.EventHandler(this.Lanczos3MenuItem_Click);
            this.lanczos3MenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // SetMenu
            // 
            this.SetMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LimitZoomMenuItem,
            this.LimitLoopMenuItem,
            this.BasicKeyMenuItem,
            this.MenuKeyMenuItem,
            this.MouseGestureMenuItem,
            this.mouseFunctionMenuItem,
            this.RelationMenuItem,
            this.FixWindowMenuItem,
            this.MonitorFileChangesMenuItem});
            resources.ApplyResources(this.SetMenu, "SetMenu");
            this.SetMenu.ForeColor = Color.Silver;
            this.SetMenu.Name = "SetMenu";
            this.SetMenu.Padding = new System.Windows.Forms.Padding(0);
            this.SetMenu.DropDownOpening += new System.EventHandler(this.SettingMenuItem_DropDownOpening);
            // 
            // LimitZoomMenuItem
            // 
            this.LimitZoomMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.LimitZoomMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.LimitZoomMenuItem, "LimitZoomMenuItem");
            this.LimitZoomMenuItem.ForeColor = Color.Silver;
            this.LimitZoomMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.LimitZoomMenuItem.Name = "LimitZoomMenuItem";
            this.LimitZoomMenuItem.Click += new System.EventHandler(this.LimitZoomMenuItem_Click);
            this.LimitZoomMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // LimitLoopMenuItem
            // 
            this.LimitLoopMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.LimitLoopMenuItem, "LimitLoopMenuItem");
            this.LimitLoopMenuItem.ForeColor = Color.Silver;
            this.LimitLoopMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.LimitLoopMenuItem.Name = "LimitLoopMenuItem";
            this.LimitLoopMenuItem.Click += new System.EventHandler(this.LimitLoopMenuItem_Click);
            this.LimitLoopMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // BasicKeyMenuItem
            // 
            this.BasicKeyMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.BasicKeyMenuItem, "BasicKeyMenuItem");
            this.BasicKeyMenuItem.ForeColor = Color.Silver;
            this.BasicKeyMenuItem.Name = "BasicKeyMenuItem";
            this.BasicKeyMenuItem.Click += new System.EventHandler(this.BasicKeyMenuItem_Click);
            this.BasicKeyMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // MenuKeyMenuItem
            // 
            this.MenuKeyMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.MenuKeyMenuItem, "MenuKeyMenuItem");
            this.MenuKeyMenuItem.ForeColor = Color.Silver;
            this.MenuKeyMenuItem.Name = "MenuKeyMenuItem";
            this.MenuKeyMenuItem.Click += new System.EventHandler(this.MenuKeyMenuItem_Click);
            this.MenuKeyMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // MouseGestureMenuItem
            // 
            this.MouseGestureMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.MouseGestureMenuItem, "MouseGestureMenuItem");
            this.MouseGestureMenuItem.ForeColor = Color.Silver;
            this.MouseGestureMenuItem.Name = "MouseGestureMenuItem";
            this.MouseGestureMenuItem.Click += new System.EventHandler(this.MouseGestureMenuItem_Click);
            this.MouseGestureMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // mouseFunctionMenuItem
            // 
            this.mouseFunctionMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.mouseFunctionMenuItem, "mouseFunctionMenuItem");
            this.mouseFunctionMenuItem.ForeColor = Color.Silver;
            this.mouseFunctionMenuItem.Name = "mouseFunctionMenuItem";
            this.mouseFunctionMenuItem.Click += new System.EventHandler(this.MouseFunctionMenuItem_Click);
            // 
            // RelationMenuItem
            // 
            this.RelationMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.RelationMenuItem, "RelationMenuItem");
            this.RelationMenuItem.ForeColor = Color.Silver;
            this.RelationMenuItem.Name = "RelationMenuItem";
            this.RelationMenuItem.Click += new System.EventHandler(this.RelationMenuItem_Click);
            this.RelationMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // FixWindowMenuItem
            // 
            this.FixWindowMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.FixWindowMenuItem, "FixWindowMenuItem");
            this.FixWindowMenuItem.ForeColor = Color.Silver;
            this.FixWindowMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.FixWindowMenuItem.Name = "FixWindowMenuItem";
            this.FixWindowMenuItem.Click += new System.EventHandler(this.FitToWindowMenuItem_Click);
            this.FixWindowMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // MonitorFileChangesMenuItem
            // 
            this.MonitorFileChangesMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.MonitorFileChangesMenuItem, "MonitorFileChangesMenuItem");
            this.MonitorFileChangesMenuItem.ForeColor = Color.Silver;
            this.MonitorFileChangesMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.MonitorFileChangesMenuItem.Name = "MonitorFileChangesMenuItem";
            this.MonitorFileChangesMenuItem.Click += new System.EventHandler(this.FileChangesMenuItem_Click);
            this.MonitorFileChangesMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VersionMenuItem,
            this.CheckUpdateMenuItem,
            this.AddLinkMenuItem,
            this.testToolStripMenuItem});
            resources.ApplyResources(this.HelpMenuItem, "HelpMenuItem");
            this.HelpMenuItem.ForeColor = Color.Silver;
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.HelpMenuItem.DropDownOpening += new System.EventHandler(this.HelpMenuItem_DropDownOpening);
            // 
            // VersionMenuItem
            // 
            this.VersionMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.VersionMenuItem, "VersionMenuItem");
            this.VersionMenuItem.ForeColor = Color.Silver;
            this.VersionMenuItem.Name = "VersionMenuItem";
            this.VersionMenuItem.Click += new System.EventHandler(this.VersionMenuItem_Click);
            // 
            // CheckUpdateMenuItem
            // 
            this.CheckUpdateMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.CheckUpdateMenuItem, "CheckUpdateMenuItem");
            this.CheckUpdateMenuItem.ForeColor = Color.Silver;
            this.CheckUpdateMenuItem.Image = global::FormsApplication.Properties.Resources.menuItem_UnChecked;
            this.CheckUpdateMenuItem.Name = "CheckUpdateMenuItem";
            this.CheckUpdateMenuItem.Click += new System.EventHandler(this.CheckUpdateMenuItem_Click);
            // 
            // AddLinkMenuItem
            // 
            this.AddLinkMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.AddLinkMenuItem, "AddLinkMenuItem");
            this.AddLinkMenuItem.ForeColor = Color.Silver;
            this.AddLinkMenuItem.Name = "AddLinkMenuItem";
            this.AddLinkMenuItem.Click += new System.EventHandler(this.AddLinkMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            this.testToolStripMenuItem.Click += new System.EventHandler(this.TestToolStripMenuItem_Click);
            // 
            // dummyMenuItem
            // 
            resources.ApplyResources(this.dummyMenuItem, "dummyMenuItem");
            this.dummyMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyDropDown});
            this.dummyMenuItem.Name = "dummyMenuItem";
            // 
            // dummyDropDown
            // 
            this.dummyDropDown.BackColor = Color.FromArgb(32, 32, 32);
            this.dummyDropDown.Name = "dummyDropDown";
            resources.ApplyResources(this.dummyDropDown, "dummyDropDown");
            // 
            // prevFileMenu
            // 
            this.prevFileMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.prevFileMenu, "prevFileMenu");
            this.prevFileMenu.Image = global::FormsApplication.Properties.Resources.PrevFile;
            this.prevFileMenu.Name = "prevFileMenu";
            this.prevFileMenu.Padding = new System.Windows.Forms.Padding(0);
            this.prevFileMenu.Click += new System.EventHandler(this.PrevFileMenuItem_Click);
            this.prevFileMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // nextFileMenu
            // 
            this.nextFileMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.nextFileMenu, "nextFileMenu");
            this.nextFileMenu.Image = global::FormsApplication.Properties.Resources.NextFile;
            this.nextFileMenu.Name = "nextFileMenu";
            this.nextFileMenu.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.nextFileMenu.Click += new System.EventHandler(this.NextFileMenuItem_Click);
            this.nextFileMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // prevDirMenu
            // 
            this.prevDirMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.prevDirMenu, "prevDirMenu");
            this.prevDirMenu.Image = global::FormsApplication.Properties.Resources.PrevDir;
            this.prevDirMenu.Name = "prevDirMenu";
            this.prevDirMenu.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.prevDirMenu.Click += new System.EventHandler(this.PrevDirMenuItem_Click);
            this.prevDirMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // nextDirMenu
            // 
            this.nextDirMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.nextDirMenu, "nextDirMenu");
            this.nextDirMenu.Image = global::FormsApplication.Properties.Resources.NextDir;
            this.nextDirMenu.Name = "nextDirMenu";
            this.nextDirMenu.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.nextDirMenu.Click += new System.EventHandler(this.NextDirMenuItem_Click);
            this.nextDirMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // slideShowMenu
            // 
            this.slideShowMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.slideShowMenu, "slideShowMenu");
            this.slideShowMenu.ForeColor = Color.Silver;
            this.slideShowMenu.Image = global::FormsApplication.Properties.Resources.slideShow_Start;
            this.slideShowMenu.Name = "slideShowMenu";
            this.slideShowMenu.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.slideShowMenu.Click += new System.EventHandler(this.SlideShowToolStripMenuItem_Click);
            this.slideShowMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // L_RotateMenu
            // 
            this.L_RotateMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.L_RotateMenu, "L_RotateMenu");
            this.L_RotateMenu.ForeColor = Color.Silver;
            this.L_RotateMenu.Image = global::FormsApplication.Properties.Resources.TurnLeft;
            this.L_RotateMenu.Name = "L_RotateMenu";
            this.L_RotateMenu.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.L_RotateMenu.Click += new System.EventHandler(this.TurnLeftMenuItem_Click);
            this.L_RotateMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // R_RotateMenu
            // 
            this.R_RotateMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.R_RotateMenu, "R_RotateMenu");
            this.R_RotateMenu.ForeColor = Color.Silver;
            this.R_RotateMenu.Image = global::FormsApplication.Properties.Resources.TurnRight;
            this.R_RotateMenu.Name = "R_RotateMenu";
            this.R_RotateMenu.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.R_RotateMenu.Click += new System.EventHandler(this.TurnRightMenuItem_Click);
            this.R_RotateMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // zoomOutMenu
            // 
            this.zoomOutMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.zoomOutMenu, "zoomOutMenu");
            this.zoomOutMenu.ForeColor = Color.Silver;
            this.zoomOutMenu.Image = global::FormsApplication.Properties.Resources.ZoomOut;
            this.zoomOutMenu.Name = "zoomOutMenu";
            this.zoomOutMenu.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.zoomOutMenu.Click += new System.EventHandler(this.ZoomOutMenuItem_Click);
            this.zoomOutMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // zoomInMenu
            // 
            this.zoomInMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.zoomInMenu, "zoomInMenu");
            this.zoomInMenu.ForeColor = Color.Silver;
            this.zoomInMenu.Image = global::FormsApplication.Properties.Resources.ZoomIn;
            this.zoomInMenu.Name = "zoomInMenu";
            this.zoomInMenu.Padding = new System.Windows.Forms.Padding(0);
            this.zoomInMenu.Click += new System.EventHandler(this.ZoomInMenuItem_Click);
            this.zoomInMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItem_RightMouseDown);
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.BackColor = Color.Black;
            this.panel.Controls.Add(this.trackBarPage);
            this.panel.Controls.Add(this.comboZoom);
            this.panel.Controls.Add(this.picBoxClipBoard);
            this.panel.Controls.Add(this.picBoxNextDirectory);
            this.panel.Controls.Add(this.picBoxPrevDirecotry);
            this.panel.Controls.Add(this.picBoxFile);
            this.panel.Controls.Add(this.picBoxDirectory);
            this.panel.Controls.Add(this.picBoxRLfromOdd);
            this.panel.Controls.Add(this.picBoxRLfromEven);
            this.panel.Controls.Add(this.picBoxLRfromOdd);
            this.panel.Controls.Add(this.picBoxLRfromEven);
            this.panel.Controls.Add(this.picBoxNextFile);
            this.panel.Controls.Add(this.picBoxPrevFile);
            this.panel.Controls.Add(this.picBoxSingle);
            this.panel.Controls.Add(this.picBoxGifAni);
            this.panel.Controls.Add(this.picBox1);
            this.panel.Name = "panel";
            this.panel.Click += new System.EventHandler(this.Panel_Click);
            this.panel.DoubleClick += new System.EventHandler(this.Panel_DoubleClick);
            this.panel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PicBoxes_MouseClick);
            this.panel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PicBoxes_MouseDoubleClick);
            this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
            this.panel.MouseHover += new System.EventHandler(this.Panel_MouseHover);
            this.panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseMove);
            this.panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseUp);
            this.panel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PicBox_PreviewKeyDown);
            this.panel.Resize += new System.EventHandler(this.Panel_Resize);
            // 
            // trackBarPage
            // 
            this.trackBarPage.BackColor = Color.FromArgb(32, 32, 32);
            this.trackBarPage.BarColorSelected = Color.DarkGray;
            this.trackBarPage.BarColorUnselected = Color.DimGray;
            resources.ApplyResources(this.trackBarPage, "trackBarPage");
            this.trackBarPage.Maximum = 0;
            this.trackBarPage.Name = "trackBarPage";
            this.trackBarPage.TabStop = false;
            this.trackBarPage.Thick = 4;
            this.trackBarPage.Thumb = global::FormsApplication.Properties.Resources.thumb;
            this.trackBarPage.ThumbSize = new Size(12, 16);
            this.trackBarPage.ValueChanged += new System.EventHandler(this.TrackBarPage_ValueChanged);
            this.trackBarPage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrackBarPage_MouseDown);
            this.trackBarPage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackBarPage_MouseUp);
            // 
            // comboZoom
            // 
            this.comboZoom.BackColor = Color.FromArgb(32, 32, 32);
            this.comboZoom.DropDownHeight = 100;
            this.comboZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZoom.DropDownWidth = 55;
            resources.ApplyResources(this.comboZoom, "comboZoom");
            this.comboZoom.ForeColor = Color.Silver;
            this.comboZoom.FormattingEnabled = true;
            this.comboZoom.Name = "comboZoom";
            this.comboZoom.SelectedIndexChanged += new System.EventHandler(this.ComboZoom_SelectedIndexChanged);
            // 
            // picBoxClipBoard
            // 
            resources.ApplyResources(this.picBoxClipBoard, "picBoxClipBoard");
            this.picBoxClipBoard.BackColor = Color.Transparent;
            this.picBoxClipBoard.ErrorImage = global::FormsApplication.Properties.Resources.OSD_Clip;
            this.picBoxClipBoard.Image = global::FormsApplication.Properties.Resources.OSD_Clip;
            this.picBoxClipBoard.Name = "picBoxClipBoard";
            this.picBoxClipBoard.TabStop = false;
            this.picBoxClipBoard.Click += new System.EventHandler(this.PicBoxClipBoard_Click);
            this.picBoxClipBoard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxClipBoard.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxClipBoard.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxClipBoard.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxNextDirectory
            // 
            resources.ApplyResources(this.picBoxNextDirectory, "picBoxNextDirectory");
            this.picBoxNextDirectory.BackColor = Color.Transparent;
            this.picBoxNextDirectory.ErrorImage = global::FormsApplication.Properties.Resources.OSD_Next_Folder;
            this.picBoxNextDirectory.Image = global::FormsApplication.Properties.Resources.OSD_Next_Folder;
            this.picBoxNextDirectory.Name = "picBoxNextDirectory";
            this.picBoxNextDirectory.TabStop = false;
            this.picBoxNextDirectory.Click += new System.EventHandler(this.PicBoxNextDirectory_Click);
            this.picBoxNextDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxNextDirectory.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxNextDirectory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxNextDirectory.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxPrevDirecotry
            // 
            resources.ApplyResources(this.picBoxPrevDirecotry, "picBoxPrevDirecotry");
            this.picBoxPrevDirecotry.BackColor = Color.Transparent;
            this.picBoxPrevDirecotry.ErrorImage = global::FormsApplication.Properties.Resources.OSD_Prev_Folder;
            this.picBoxPrevDirecotry.Image = global::FormsApplication.Properties.Resources.OSD_Prev_Folder;
            this.picBoxPrevDirecotry.Name = "picBoxPrevDirecotry";
            this.picBoxPrevDirecotry.TabStop = false;
            this.picBoxPrevDirecotry.Click += new System.EventHandler(this.PicBoxPrevDirecotry_Click);
            this.picBoxPrevDirecotry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxPrevDirecotry.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxPrevDirecotry.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxPrevDirecotry.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxFile
            // 
            resources.ApplyResources(this.picBoxFile, "picBoxFile");
            this.picBoxFile.BackColor = Color.Transparent;
            this.picBoxFile.ErrorImage = global::FormsApplication.Properties.Resources.OSD_File;
            this.picBoxFile.Image = global::FormsApplication.Properties.Resources.OSD_File;
            this.picBoxFile.Name = "picBoxFile";
            this.picBoxFile.TabStop = false;
            this.picBoxFile.Click += new System.EventHandler(this.PicBox_File_Click);
            this.picBoxFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxFile.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxDirectory
            // 
            resources.ApplyResources(this.picBoxDirectory, "picBoxDirectory");
            this.picBoxDirectory.BackColor = Color.Transparent;
            this.picBoxDirectory.ErrorImage = global::FormsApplication.Properties.Resources.OSD_Folder;
            this.picBoxDirectory.Image = global::FormsApplication.Properties.Resources.OSD_Folder;
            this.picBoxDirectory.Name = "picBoxDirectory";
            this.picBoxDirectory.TabStop = false;
            this.picBoxDirectory.Click += new System.EventHandler(this.PicBox_Directory_Click);
            this.picBoxDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxDirectory.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxDirectory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxDirectory.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxRLfromOdd
            // 
            resources.ApplyResources(this.picBoxRLfromOdd, "picBoxRLfromOdd");
            this.picBoxRLfromOdd.BackColor = Color.Transparent;
            this.picBoxRLfromOdd.ErrorImage = global::FormsApplication.Properties.Resources.RL_fromOdd;
            this.picBoxRLfromOdd.Image = global::FormsApplication.Properties.Resources.RL_fromOdd;
            this.picBoxRLfromOdd.Name = "picBoxRLfromOdd";
            this.picBoxRLfromOdd.TabStop = false;
            this.picBoxRLfromOdd.Click += new System.EventHandler(this.PicBox_RL_fromOdd_Click);
            this.picBoxRLfromOdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxRLfromOdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxRLfromOdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxRLfromOdd.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxRLfromEven
            // 
            resources.ApplyResources(this.picBoxRLfromEven, "picBoxRLfromEven");
            this.picBoxRLfromEven.BackColor = Color.Transparent;
            this.picBoxRLfromEven.ErrorImage = global::FormsApplication.Properties.Resources.RL_fromEven;
            this.picBoxRLfromEven.Image = global::FormsApplication.Properties.Resources.RL_fromEven;
            this.picBoxRLfromEven.Name = "picBoxRLfromEven";
            this.picBoxRLfromEven.TabStop = false;
            this.picBoxRLfromEven.Click += new System.EventHandler(this.PicBox_RL_fromEven_Click);
            this.picBoxRLfromEven.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxRLfromEven.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxRLfromEven.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxRLfromEven.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxLRfromOdd
            // 
            resources.ApplyResources(this.picBoxLRfromOdd, "picBoxLRfromOdd");
            this.picBoxLRfromOdd.BackColor = Color.Transparent;
            this.picBoxLRfromOdd.ErrorImage = global::FormsApplication.Properties.Resources.LR_fromOdd;
            this.picBoxLRfromOdd.Image = global::FormsApplication.Properties.Resources.LR_fromOdd;
            this.picBoxLRfromOdd.Name = "picBoxLRfromOdd";
            this.picBoxLRfromOdd.TabStop = false;
            this.picBoxLRfromOdd.Click += new System.EventHandler(this.PicBox_LR_fromOdd_Click);
            this.picBoxLRfromOdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxLRfromOdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxLRfromOdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxLRfromOdd.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxLRfromEven
            // 
            resources.ApplyResources(this.picBoxLRfromEven, "picBoxLRfromEven");
            this.picBoxLRfromEven.BackColor = Color.Transparent;
            this.picBoxLRfromEven.ErrorImage = global::FormsApplication.Properties.Resources.LR_fromEven;
            this.picBoxLRfromEven.Image = global::FormsApplication.Properties.Resources.LR_fromEven;
            this.picBoxLRfromEven.Name = "picBoxLRfromEven";
            this.picBoxLRfromEven.TabStop = false;
            this.picBoxLRfromEven.Click += new System.EventHandler(this.PicBox_LR_fromEven_Click);
            this.picBoxLRfromEven.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxLRfromEven.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxLRfromEven.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxLRfromEven.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxNextFile
            // 
            resources.ApplyResources(this.picBoxNextFile, "picBoxNextFile");
            this.picBoxNextFile.BackColor = Color.Transparent;
            this.picBoxNextFile.ErrorImage = global::FormsApplication.Properties.Resources.OSD_Next;
            this.picBoxNextFile.Image = global::FormsApplication.Properties.Resources.OSD_Next;
            this.picBoxNextFile.Name = "picBoxNextFile";
            this.picBoxNextFile.TabStop = false;
            this.picBoxNextFile.Click += new System.EventHandler(this.PicBox_Next_Click);
            this.picBoxNextFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxNextFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxNextFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxNextFile.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxPrevFile
            // 
            resources.ApplyResources(this.picBoxPrevFile, "picBoxPrevFile");
            this.picBoxPrevFile.BackColor = Color.Transparent;
            this.picBoxPrevFile.ErrorImage = global::FormsApplication.Properties.Resources.OSD_Prev;
            this.picBoxPrevFile.Image = global::FormsApplication.Properties.Resources.OSD_Prev;
            this.picBoxPrevFile.Name = "picBoxPrevFile";
            this.picBoxPrevFile.TabStop = false;
            this.picBoxPrevFile.Click += new System.EventHandler(this.PicBox_Prev_Click);
            this.picBoxPrevFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxPrevFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxPrevFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxPrevFile.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxSingle
            // 
            resources.ApplyResources(this.picBoxSingle, "picBoxSingle");
            this.picBoxSingle.BackColor = Color.Transparent;
            this.picBoxSingle.ErrorImage = global::FormsApplication.Properties.Resources.Single;
            this.picBoxSingle.Image = global::FormsApplication.Properties.Resources.Single;
            this.picBoxSingle.Name = "picBoxSingle";
            this.picBoxSingle.TabStop = false;
            this.picBoxSingle.Click += new System.EventHandler(this.PicBox_Single_Click);
            this.picBoxSingle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseDown);
            this.picBoxSingle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseMove);
            this.picBoxSingle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBoxOSD_MouseUp);
            this.picBoxSingle.Move += new System.EventHandler(this.PicBoxOSD_Move);
            // 
            // picBoxGifAni
            // 
            this.picBoxGifAni.BackColor = Color.Transparent;
            resources.ApplyResources(this.picBoxGifAni, "picBoxGifAni");
            this.picBoxGifAni.Name = "picBoxGifAni";
            this.picBoxGifAni.TabStop = false;
            this.picBoxGifAni.Click += new System.EventHandler(this.PicBoxes_Click);
            this.picBoxGifAni.DragDrop += new System.Windows.Forms.DragEventHandler(this.PicBox_DragDrop);
            this.picBoxGifAni.DragEnter += new System.Windows.Forms.DragEventHandler(this.PicBox_DragEnter);
            this.picBoxGifAni.DoubleClick += new System.EventHandler(this.PicBox_DoubleClick);
            this.picBoxGifAni.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PicBoxes_MouseClick);
            this.picBoxGifAni.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PicBoxes_MouseDoubleClick);
            this.picBoxGifAni.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictBox_MouseDown);
            this.picBoxGifAni.MouseHover += new System.EventHandler(this.PicBox1_MouseHover);
            this.picBoxGifAni.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseMove);
            this.picBoxGifAni.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseUp);
            this.picBoxGifAni.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PicBox_PreviewKeyDown);
            // 
            // picBox1
            // 
            this.picBox1.BackColor = Color.Transparent;
            resources.ApplyResources(this.picBox1, "picBox1");
            this.picBox1.Name = "picBox1";
            this.picBox1.TabStop = false;
            this.picBox1.Click += new System.EventHandler(this.PicBoxes_Click);
            this.picBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.PicBox_DragDrop);
            this.picBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.PicBox_DragEnter);
            this.picBox1.DoubleClick += new System.EventHandler(this.PicBox_DoubleClick);
            this.picBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PicBoxes_MouseClick);
            this.picBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PicBoxes_MouseDoubleClick);
            this.picBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictBox_MouseDown);
            this.picBox1.MouseHover += new System.EventHandler(this.PicBox1_MouseHover);
            this.picBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseMove);
            this.picBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseUp);
            this.picBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PicBox_PreviewKeyDown);
            // 
            // listViewThum
            // 
            this.listViewThum.BackColor = Color.Black;
            this.listViewThum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.listViewThum, "listViewThum");
            this.listViewThum.ForeColor = Color.White;
            this.listViewThum.HideSelection = false;
            this.listViewThum.Name = "listViewThum";
            this.listViewThum.UseCompatibleStateImageBehavior = false;
            this.listViewThum.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListViewThum_AfterLabelEdit);
            this.listViewThum.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.ListViewThum_RetrieveVirtualItem);
            this.listViewThum.SizeChanged += new System.EventHandler(this.ListViewThum_SizeChanged);
            this.listViewThum.VisibleChanged += new System.EventHandler(this.ThumbnailView_VisibleChanged);
            this.listViewThum.Click += new System.EventHandler(this.ListViewThum_Click);
            this.listViewThum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListViewThum_KeyUp);
            this.listViewThum.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListViewThum_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameContext,
            this.DeleteContext});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // renameContext
            // 
            this.renameContext.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.renameContext, "renameContext");
            this.renameContext.ForeColor = Color.Silver;
            this.renameContext.Name = "renameContext";
            this.renameContext.Click += new System.EventHandler(this.RenameContext_Click);
            // 
            // DeleteContext
            // 
            this.DeleteContext.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.DeleteContext, "DeleteContext");
            this.DeleteContext.ForeColor = Color.Silver;
            this.DeleteContext.Name = "DeleteContext";
            this.DeleteContext.Click += new System.EventHandler(this.DeleteContext_Click);
            // 
            // formContextMenu
            // 
            this.formContextMenu.BackColor = Color.FromArgb(224, 224, 224);
            this.formContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextFileMenu,
            this.ContextEditMenu,
            this.ContextDispModeMenu,
            this.ContextSortMenu,
            this.ContextHistory,
            this.ContextResume,
            this.ContextFullScreen,
            this.ContextBGColor,
            this.ContextImageInfo,
            this.ContextThumbnail,
            this.ContextThumbSize,
            this.ContextOSDMove,
            this.ContextOSDDisp,
            this.ContextShowMenubar,
            this.ContextShowStatusbar,
            this.ContextEnableGifAnime,
            this.ContextInterporateModeMenuItem,
            this.ContextSetMenu,
            this.ContextAppExit});
            this.formContextMenu.Name = "formContextMenu";
            resources.ApplyResources(this.formContextMenu, "formContextMenu");
            this.formContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.FormContextMenu_Opening);
            // 
            // ContextFileMenu
            // 
            this.ContextFileMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextOpenFile,
            this.ContextOpenDir,
            this.ContextNewWnd,
            this.ContextOpenClip,
            this.ContextSaveClip,
            this.ContextSaveImage,
            this.ContextSetWall,
            this.ContextCreateArchive});
            resources.ApplyResources(this.ContextFileMenu, "ContextFileMenu");
            this.ContextFileMenu.ForeColor = Color.Silver;
            this.ContextFileMenu.Name = "ContextFileMenu";
            // 
            // ContextOpenFile
            // 
            this.ContextOpenFile.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextOpenFile.ForeColor = Color.Silver;
            this.ContextOpenFile.Name = "ContextOpenFile";
            resources.ApplyResources(this.ContextOpenFile, "ContextOpenFile");
            this.ContextOpenFile.Click += new System.EventHandler(this.OpenFileMenuItem_Click);
            // 
            // ContextOpenDir
            // 
            this.ContextOpenDir.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextOpenDir.ForeColor = Color.Silver;
            this.ContextOpenDir.Name = "ContextOpenDir";
            resources.ApplyResources(this.ContextOpenDir, "ContextOpenDir");
            this.ContextOpenDir.Click += new System.EventHandler(this.OpenDirMenuItem_Click);
            // 
            // ContextNewWnd
            // 
            this.ContextNewWnd.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextNewWnd.ForeColor = Color.Silver;
            this.ContextNewWnd.Name = "ContextNewWnd";
            resources.ApplyResources(this.ContextNewWnd, "ContextNewWnd");
            this.ContextNewWnd.Click += new System.EventHandler(this.OpenNewWndMenuItem_Click);
            // 
            // ContextOpenClip
            // 
            this.ContextOpenClip.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextOpenClip.ForeColor = Color.Silver;
            this.ContextOpenClip.Name = "ContextOpenClip";
            resources.ApplyResources(this.ContextOpenClip, "ContextOpenClip");
            this.ContextOpenClip.Click += new System.EventHandler(this.OpenClipMenuItem_Click);
            // 
            // ContextSaveClip
            // 
            this.ContextSaveClip.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSaveClip.ForeColor = Color.Silver;
            this.ContextSaveClip.Name = "ContextSaveClip";
            resources.ApplyResources(this.ContextSaveClip, "ContextSaveClip");
            this.ContextSaveClip.Click += new System.EventHandler(this.SaveClipMenuItem_Click);
            // 
            // ContextSaveImage
            // 
            this.ContextSaveImage.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSaveImage.ForeColor = Color.Silver;
            this.ContextSaveImage.Name = "ContextSaveImage";
            resources.ApplyResources(this.ContextSaveImage, "ContextSaveImage");
            this.ContextSaveImage.Click += new System.EventHandler(this.SaveImageMenuItem_Click);
            // 
            // ContextSetWall
            // 
            this.ContextSetWall.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSetWall.ForeColor = Color.Silver;
            this.ContextSetWall.Name = "ContextSetWall";
            resources.ApplyResources(this.ContextSetWall, "ContextSetWall");
            this.ContextSetWall.Click += new System.EventHandler(this.SetWallMenuItem_Click);
            // 
            // ContextCreateArchive
            // 
            this.ContextCreateArchive.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextCreateArchive.ForeColor = Color.Silver;
            this.ContextCreateArchive.Name = "ContextCreateArchive";
            resources.ApplyResources(this.ContextCreateArchive, "ContextCreateArchive");
            this.ContextCreateArchive.Click += new System.EventHandler(this.CreateArchiveMenuItem_Click);
            // 
            // ContextEditMenu
            // 
            this.ContextEditMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextEditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextDeleteFile,
            this.ContextDeleteAll,
            this.ContextRenameFile,
            this.ContextCopyFile,
            this.ContextMoveFile,
            this.ContextResize});
            resources.ApplyResources(this.ContextEditMenu, "ContextEditMenu");
            this.ContextEditMenu.ForeColor = Color.Silver;
            this.ContextEditMenu.Name = "ContextEditMenu";
            // 
            // ContextDeleteFile
            // 
            this.ContextDeleteFile.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextDeleteFile.ForeColor = Color.Silver;
            this.ContextDeleteFile.Name = "ContextDeleteFile";
            resources.ApplyResources(this.ContextDeleteFile, "ContextDeleteFile");
            this.ContextDeleteFile.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // ContextDeleteAll
            // 
            this.ContextDeleteAll.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextDeleteAll.ForeColor = Color.Silver;
            this.ContextDeleteAll.Name = "ContextDeleteAll";
            resources.ApplyResources(this.ContextDeleteAll, "ContextDeleteAll");
            this.ContextDeleteAll.Click += new System.EventHandler(this.DeleteAllMenuItem_Click);
            // 
            // ContextRenameFile
            // 
            this.ContextRenameFile.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextRenameFile.ForeColor = Color.Silver;
            this.ContextRenameFile.Name = "ContextRenameFile";
            resources.ApplyResources(this.ContextRenameFile, "ContextRenameFile");
            this.ContextRenameFile.Click += new System.EventHandler(this.RenameFileMenuItem_Click);
            // 
            // ContextCopyFile
            // 
            this.ContextCopyFile.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextCopyFile.ForeColor = Color.Silver;
            this.ContextCopyFile.Name = "ContextCopyFile";
            resources.ApplyResources(this.ContextCopyFile, "ContextCopyFile");
            this.ContextCopyFile.Click += new System.EventHandler(this.CopyToMenuItem_Click);
            // 
            // ContextMoveFile
            // 
            this.ContextMoveFile.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextMoveFile.ForeColor = Color.Silver;
            this.ContextMoveFile.Name = "ContextMoveFile";
            resources.ApplyResources(this.ContextMoveFile, "ContextMoveFile");
            this.ContextMoveFile.Click += new System.EventHandler(this.MoveToMenuItem_Click);
            // 
            // ContextResize
            // 
            this.ContextResize.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextResize.ForeColor = Color.Silver;
            this.ContextResize.Name = "ContextResize";
            resources.ApplyResources(this.ContextResize, "ContextResize");
            this.ContextResize.Click += new System.EventHandler(this.ResizeMenuItem_Click);
            // 
            // ContextDispModeMenu
            // 
            this.ContextDispModeMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextDispModeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextSingle,
            this.ContextLR,
            this.ContextRL,
            this.ContextLR_Odd,
            this.ContextRL_Odd,
            this.ContextAutoLR,
            this.ContextAutoRL,
            this.ContextAutoLR_Odd,
            this.ContextAutoRL_Odd});
            resources.ApplyResources(this.ContextDispModeMenu, "ContextDispModeMenu");
            this.ContextDispModeMenu.ForeColor = Color.Silver;
            this.ContextDispModeMenu.Name = "ContextDispModeMenu";
            // 
            // ContextSingle
            // 
            this.ContextSingle.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSingle.ForeColor = Color.Silver;
            this.ContextSingle.Name = "ContextSingle";
            resources.ApplyResources(this.ContextSingle, "ContextSingle");
            this.ContextSingle.Click += new System.EventHandler(this.SingleMenuItem_Click);
            // 
            // ContextLR
            // 
            this.ContextLR.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextLR.ForeColor = Color.Silver;
            this.ContextLR.Name = "ContextLR";
            resources.ApplyResources(this.ContextLR, "ContextLR");
            this.ContextLR.Click += new System.EventHandler(this.LtoRMenuItem_Click);
            // 
            // ContextRL
            // 
            this.ContextRL.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextRL.ForeColor = Color.Silver;
            this.ContextRL.Name = "ContextRL";
            resources.ApplyResources(this.ContextRL, "ContextRL");
            this.ContextRL.Click += new System.EventHandler(this.RtoLMenuItem_Click);
            // 
            // ContextLR_Odd
            // 
            this.ContextLR_Odd.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextLR_Odd.ForeColor = Color.Silver;
            this.ContextLR_Odd.Name = "ContextLR_Odd";
            resources.ApplyResources(this.ContextLR_Odd, "ContextLR_Odd");
            this.ContextLR_Odd.Click += new System.EventHandler(this.LtoR_OddMenuItem_Click);
            // 
            // ContextRL_Odd
            // 
            this.ContextRL_Odd.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextRL_Odd.ForeColor = Color.Silver;
            this.ContextRL_Odd.Name = "ContextRL_Odd";
            resources.ApplyResources(this.ContextRL_Odd, "ContextRL_Odd");
            this.ContextRL_Odd.Click += new System.EventHandler(this.RtoL_OddMenuItem_Click);
            // 
            // ContextAutoLR
            // 
            this.ContextAutoLR.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextAutoLR.ForeColor = Color.Silver;
            this.ContextAutoLR.Name = "ContextAutoLR";
            resources.ApplyResources(this.ContextAutoLR, "ContextAutoLR");
            this.ContextAutoLR.Click += new System.EventHandler(this.AutoLMenuItem_Click);
            // 
            // ContextAutoRL
            // 
            this.ContextAutoRL.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextAutoRL.ForeColor = Color.Silver;
            this.ContextAutoRL.Name = "ContextAutoRL";
            resources.ApplyResources(this.ContextAutoRL, "ContextAutoRL");
            this.ContextAutoRL.Click += new System.EventHandler(this.AutoRMenuItem_Click);
            // 
            // ContextAutoLR_Odd
            // 
            this.ContextAutoLR_Odd.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextAutoLR_Odd.ForeColor = Color.Silver;
            this.ContextAutoLR_Odd.Name = "ContextAutoLR_Odd";
            resources.ApplyResources(this.ContextAutoLR_Odd, "ContextAutoLR_Odd");
            this.ContextAutoLR_Odd.Click += new System.EventHandler(this.AutoL_OddMenuItem_Click);
            // 
            // ContextAutoRL_Odd
            // 
            this.ContextAutoRL_Odd.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextAutoRL_Odd.ForeColor = Color.Silver;
            this.ContextAutoRL_Odd.Name = "ContextAutoRL_Odd";
            resources.ApplyResources(this.ContextAutoRL_Odd, "ContextAutoRL_Odd");
            this.ContextAutoRL_Odd.Click += new System.EventHandler(this.AutoR_OddMenuItem_Click);
            // 
            // ContextSortMenu
            // 
            this.ContextSortMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSortMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextSortByName,
            this.ContextSortBySize,
            this.ContextSortByDate,
            this.ContextSortByKind});
            resources.ApplyResources(this.ContextSortMenu, "ContextSortMenu");
            this.ContextSortMenu.ForeColor = Color.Silver;
            this.ContextSortMenu.Name = "ContextSortMenu";
            // 
            // ContextSortByName
            // 
            this.ContextSortByName.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSortByName.ForeColor = Color.Silver;
            this.ContextSortByName.Name = "ContextSortByName";
            resources.ApplyResources(this.ContextSortByName, "ContextSortByName");
            this.ContextSortByName.Click += new System.EventHandler(this.SortByNameMenuItem_Click);
            // 
            // ContextSortBySize
            // 
            this.ContextSortBySize.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSortBySize.ForeColor = Color.Silver;
            this.ContextSortBySize.Name = "ContextSortBySize";
            resources.ApplyResources(this.ContextSortBySize, "ContextSortBySize");
            this.ContextSortBySize.Click += new System.EventHandler(this.SortBySizeMenuItem_Click);
            // 
            // ContextSortByDate
            // 
            this.ContextSortByDate.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSortByDate.ForeColor = Color.Silver;
            this.ContextSortByDate.Name = "ContextSortByDate";
            resources.ApplyResources(this.ContextSortByDate, "ContextSortByDate");
            this.ContextSortByDate.Click += new System.EventHandler(this.SortByDateMenuItem_Click);
            // 
            // ContextSortByKind
            // 
            this.ContextSortByKind.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSortByKind.ForeColor = Color.Silver;
            this.ContextSortByKind.Name = "ContextSortByKind";
            resources.ApplyResources(this.ContextSortByKind, "ContextSortByKind");
            this.ContextSortByKind.Click += new System.EventHandler(this.SortByExtMenuItem_Click);
            // 
            // ContextHistory
            // 
            this.ContextHistory.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextHistory, "ContextHistory");
            this.ContextHistory.ForeColor = Color.Silver;
            this.ContextHistory.Name = "ContextHistory";
            this.ContextHistory.DropDownOpening += new System.EventHandler(this.ContextHistory_DropDownOpening);
            // 
            // ContextResume
            // 
            this.ContextResume.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextResume, "ContextResume");
            this.ContextResume.ForeColor = Color.Silver;
            this.ContextResume.Name = "ContextResume";
            this.ContextResume.Click += new System.EventHandler(this.ResumeMenuItem_Click);
            // 
            // ContextFullScreen
            // 
            this.ContextFullScreen.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextFullScreen, "ContextFullScreen");
            this.ContextFullScreen.ForeColor = Color.Silver;
            this.ContextFullScreen.Name = "ContextFullScreen";
            this.ContextFullScreen.Click += new System.EventHandler(this.FullScreenMenuItem_Click);
            // 
            // ContextBGColor
            // 
            this.ContextBGColor.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextBGColor, "ContextBGColor");
            this.ContextBGColor.ForeColor = Color.Silver;
            this.ContextBGColor.Name = "ContextBGColor";
            this.ContextBGColor.Click += new System.EventHandler(this.BGColorMenuItem_Click);
            // 
            // ContextImageInfo
            // 
            this.ContextImageInfo.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextImageInfo, "ContextImageInfo");
            this.ContextImageInfo.ForeColor = Color.Silver;
            this.ContextImageInfo.Name = "ContextImageInfo";
            this.ContextImageInfo.Click += new System.EventHandler(this.ImageInfoMenuItem_Click);
            // 
            // ContextThumbnail
            // 
            this.ContextThumbnail.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextThumbnail, "ContextThumbnail");
            this.ContextThumbnail.ForeColor = Color.Silver;
            this.ContextThumbnail.Name = "ContextThumbnail";
            this.ContextThumbnail.Click += new System.EventHandler(this.ThumbnailMenuItem_Click);
            // 
            // ContextThumbSize
            // 
            this.ContextThumbSize.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextThumbSize, "ContextThumbSize");
            this.ContextThumbSize.ForeColor = Color.Silver;
            this.ContextThumbSize.Name = "ContextThumbSize";
            this.ContextThumbSize.Click += new System.EventHandler(this.ThumbSizeMenuItem_Click);
            // 
            // ContextOSDMove
            // 
            this.ContextOSDMove.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextOSDMove, "ContextOSDMove");
            this.ContextOSDMove.ForeColor = Color.Silver;
            this.ContextOSDMove.Name = "ContextOSDMove";
            this.ContextOSDMove.Click += new System.EventHandler(this.OSDMoveMenuItem_Click);
            // 
            // ContextOSDDisp
            // 
            this.ContextOSDDisp.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextOSDDisp, "ContextOSDDisp");
            this.ContextOSDDisp.ForeColor = Color.Silver;
            this.ContextOSDDisp.Name = "ContextOSDDisp";
            this.ContextOSDDisp.Click += new System.EventHandler(this.OSDDispMenuItem_Click);
            // 
            // ContextShowMenubar
            // 
            this.ContextShowMenubar.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextShowMenubar, "ContextShowMenubar");
            this.ContextShowMenubar.ForeColor = Color.Silver;
            this.ContextShowMenubar.Name = "ContextShowMenubar";
            this.ContextShowMenubar.Click += new System.EventHandler(this.ShowMenuBarMenuItem_Click);
            // 
            // ContextShowStatusbar
            // 
            this.ContextShowStatusbar.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextShowStatusbar, "ContextShowStatusbar");
            this.ContextShowStatusbar.ForeColor = Color.Silver;
            this.ContextShowStatusbar.Name = "ContextShowStatusbar";
            this.ContextShowStatusbar.Click += new System.EventHandler(this.ShowStatusBarMenuItem_Click);
            // 
            // ContextEnableGifAnime
            // 
            this.ContextEnableGifAnime.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextEnableGifAnime, "ContextEnableGifAnime");
            this.ContextEnableGifAnime.ForeColor = Color.Silver;
            this.ContextEnableGifAnime.Name = "ContextEnableGifAnime";
            this.ContextEnableGifAnime.Click += new System.EventHandler(this.UseAnimeGifMenuItem_Click);
            // 
            // ContextInterporateModeMenuItem
            // 
            this.ContextInterporateModeMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextInterporateModeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextNearestMenuItem,
            this.ContextBilinearWithFilterMenuItem,
            this.ContextBicubicWfilterMenuItem,
            this.ContextLanczos3MenuItem,
            this.ContextSpline36MenuItem});
            resources.ApplyResources(this.ContextInterporateModeMenuItem, "ContextInterporateModeMenuItem");
            this.ContextInterporateModeMenuItem.ForeColor = Color.Silver;
            this.ContextInterporateModeMenuItem.Name = "ContextInterporateModeMenuItem";
            // 
            // ContextNearestMenuItem
            // 
            this.ContextNearestMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextNearestMenuItem.ForeColor = Color.Silver;
            this.ContextNearestMenuItem.Name = "ContextNearestMenuItem";
            resources.ApplyResources(this.ContextNearestMenuItem, "ContextNearestMenuItem");
            this.ContextNearestMenuItem.Click += new System.EventHandler(this.NearestMenuItem_Click);
            // 
            // ContextBilinearWithFilterMenuItem
            // 
            this.ContextBilinearWithFilterMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextBilinearWithFilterMenuItem.ForeColor = Color.Silver;
            this.ContextBilinearWithFilterMenuItem.Name = "ContextBilinearWithFilterMenuItem";
            resources.ApplyResources(this.ContextBilinearWithFilterMenuItem, "ContextBilinearWithFilterMenuItem");
            this.ContextBilinearWithFilterMenuItem.Click += new System.EventHandler(this.BilinearMenuItem_Click);
            // 
            // ContextBicubicWfilterMenuItem
            // 
            this.ContextBicubicWfilterMenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextBicubicWfilterMenuItem.ForeColor = Color.Silver;
            this.ContextBicubicWfilterMenuItem.Name = "ContextBicubicWfilterMenuItem";
            resources.ApplyResources(this.ContextBicubicWfilterMenuItem, "ContextBicubicWfilterMenuItem");
            this.ContextBicubicWfilterMenuItem.Click += new System.EventHandler(this.BiCubicMenuItem_Click);
            // 
            // ContextLanczos3MenuItem
            // 
            this.ContextLanczos3MenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextLanczos3MenuItem.ForeColor = Color.Silver;
            this.ContextLanczos3MenuItem.Name = "ContextLanczos3MenuItem";
            resources.ApplyResources(this.ContextLanczos3MenuItem, "ContextLanczos3MenuItem");
            this.ContextLanczos3MenuItem.Click += new System.EventHandler(this.Lanczos3MenuItem_Click);
            // 
            // ContextSpline36MenuItem
            // 
            this.ContextSpline36MenuItem.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSpline36MenuItem.ForeColor = Color.Silver;
            this.ContextSpline36MenuItem.Name = "ContextSpline36MenuItem";
            resources.ApplyResources(this.ContextSpline36MenuItem, "ContextSpline36MenuItem");
            this.ContextSpline36MenuItem.Click += new System.EventHandler(this.Spline36MenuItem_Click);
            // 
            // ContextSetMenu
            // 
            this.ContextSetMenu.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextSetMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextLimitZoom,
            this.ContextLimitLoop,
            this.ContextBasicKey,
            this.ContextMenuKey,
            this.ContextMouseFunction,
            this.ContextMouseGesture,
            this.contextRelation,
            this.ContextFitToWindow,
            this.ContextFileChanges});
            resources.ApplyResources(this.ContextSetMenu, "ContextSetMenu");
            this.ContextSetMenu.ForeColor = Color.Silver;
            this.ContextSetMenu.Name = "ContextSetMenu";
            // 
            // ContextLimitZoom
            // 
            this.ContextLimitZoom.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextLimitZoom.ForeColor = Color.Silver;
            this.ContextLimitZoom.Name = "ContextLimitZoom";
            resources.ApplyResources(this.ContextLimitZoom, "ContextLimitZoom");
            this.ContextLimitZoom.Click += new System.EventHandler(this.LimitZoomMenuItem_Click);
            // 
            // ContextLimitLoop
            // 
            this.ContextLimitLoop.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextLimitLoop.ForeColor = Color.Silver;
            this.ContextLimitLoop.Name = "ContextLimitLoop";
            resources.ApplyResources(this.ContextLimitLoop, "ContextLimitLoop");
            this.ContextLimitLoop.Click += new System.EventHandler(this.LimitLoopMenuItem_Click);
            // 
            // ContextBasicKey
            // 
            this.ContextBasicKey.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextBasicKey.ForeColor = Color.Silver;
            this.ContextBasicKey.Name = "ContextBasicKey";
            resources.ApplyResources(this.ContextBasicKey, "ContextBasicKey");
            this.ContextBasicKey.Click += new System.EventHandler(this.BasicKeyMenuItem_Click);
            // 
            // ContextMenuKey
            // 
            this.ContextMenuKey.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextMenuKey.ForeColor = Color.Silver;
            this.ContextMenuKey.Name = "ContextMenuKey";
            resources.ApplyResources(this.ContextMenuKey, "ContextMenuKey");
            this.ContextMenuKey.Click += new System.EventHandler(this.MenuKeyMenuItem_Click);
            // 
            // ContextMouseFunction
            // 
            this.ContextMouseFunction.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextMouseFunction.ForeColor = Color.Silver;
            this.ContextMouseFunction.Name = "ContextMouseFunction";
            resources.ApplyResources(this.ContextMouseFunction, "ContextMouseFunction");
            this.ContextMouseFunction.Click += new System.EventHandler(this.MouseFunctionMenuItem_Click);
            // 
            // ContextMouseGesture
            // 
            this.ContextMouseGesture.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextMouseGesture.ForeColor = Color.Silver;
            this.ContextMouseGesture.Name = "ContextMouseGesture";
            resources.ApplyResources(this.ContextMouseGesture, "ContextMouseGesture");
            this.ContextMouseGesture.Click += new System.EventHandler(this.MouseGestureMenuItem_Click);
            // 
            // contextRelation
            // 
            this.contextRelation.BackColor = Color.FromArgb(32, 32, 32);
            this.contextRelation.ForeColor = Color.Silver;
            this.contextRelation.Name = "contextRelation";
            resources.ApplyResources(this.contextRelation, "contextRelation");
            this.contextRelation.Click += new System.EventHandler(this.RelationMenuItem_Click);
            // 
            // ContextFitToWindow
            // 
            this.ContextFitToWindow.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextFitToWindow.ForeColor = Color.Silver;
            this.ContextFitToWindow.Name = "ContextFitToWindow";
            resources.ApplyResources(this.ContextFitToWindow, "ContextFitToWindow");
            this.ContextFitToWindow.Click += new System.EventHandler(this.FitToWindowMenuItem_Click);
            // 
            // ContextFileChanges
            // 
            this.ContextFileChanges.BackColor = Color.FromArgb(32, 32, 32);
            this.ContextFileChanges.ForeColor = Color.Silver;
            this.ContextFileChanges.Name = "ContextFileChanges";
            resources.ApplyResources(this.ContextFileChanges, "ContextFileChanges");
            this.ContextFileChanges.Click += new System.EventHandler(this.FileChangesMenuItem_Click);
            // 
            // ContextAppExit
            // 
            this.ContextAppExit.BackColor = Color.FromArgb(32, 32, 32);
            resources.ApplyResources(this.ContextAppExit, "ContextAppExit");
            this.ContextAppExit.ForeColor = Color.Silver;
            this.ContextAppExit.Name = "ContextAppExit";
            this.ContextAppExit.Click += new System.EventHandler(this.ExitAppMenuItem_Click);
            // 
            // basePanel
            // 
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackColor = Color.FromArgb(32, 32, 32);
            this.basePanel.Controls.Add(this.splitterListView);
            this.basePanel.Controls.Add(this.panel);
            this.basePanel.Controls.Add(this.listViewThum);
            this.basePanel.Name = "basePanel";
            // 
            // splitterListView
            // 
            resources.ApplyResources(this.splitterListView, "splitterListView");
            this.splitterListView.Name = "splitterListView";
            this.splitterListView.TabStop = false;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(96, 96, 96);
            this.Controls.Add(this.statusDisplay);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.basePanel);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResizeBegin += new System.EventHandler(this.MainForm_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.Click += new System.EventHandler(this.MainForm_Click);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PicBox_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PicBox_DragEnter);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PicBox_PreviewKeyDown);
            this.statusDisplay.ResumeLayout(false);
            this.statusDisplay.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClipBoard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNextDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPrevDirecotry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRLfromOdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRLfromEven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLRfromOdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLRfromEven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNextFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPrevFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGifAni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.formContextMenu.ResumeLayout(false);
            this.basePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
