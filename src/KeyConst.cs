/*
 * Defines the fixed table of command codes that keys and gestures can be bound to, each paired
 * with its display text from the project's Resources. FuncPair is a plain holder for two strings.
 * FuncP is filled by its initializer each time a KeyConst is constructed, so every instance has
 * its own list and reads the Resources texts at that moment. Entries keep the order written, with
 * "none" at index 0. Inserting a code in the middle shifts the index of every entry after it.
 */
using System.Collections.Generic;
using FormsApplication.Properties;

/// <summary>
/// The commands keys and gestures can run: each DoCommand code with the name shown for it.
/// </summary>
public class KeyConst {
  /// <summary>
  /// In the key table: (key caption, command code). In FuncP: (command code, display name).
  /// </summary>
  public class FuncPair {
    /// <summary>
    /// Both strings are stored as given, with no check for null, empty or repeated values, so
    /// nothing stops two pairs from sharing a code.
    /// </summary>
    public FuncPair(string keyName, string comName)
    {
      this.KeyName = keyName;
      this.ComName = comName;
    }

    /// <summary>
    /// KeyName has a private setter, so only the constructor assigns it and a pair's first string
    /// cannot change afterwards; in FuncP this is the command code, the fixed part of each entry.
    /// </summary>
    public string KeyName {
      get; private set;
    }

    /// <summary>
    /// Unlike KeyName, ComName has a public setter, so the second string can be replaced after the
    /// pair is built; in FuncP it carries the Resources text taken when the list was created.
    /// </summary>
    public string ComName {
      get; set;
    }
  }

  /// <summary>
  /// Every command code MainForm.DoCommand handles; "none" comes first
  /// </summary>
  public List<FuncPair> FuncP { get; } = new List<FuncPair>
  {
    new FuncPair("none",              Resources.CMD_NONE),
    new FuncPair("file-",             Resources.CMD_PREV_FILE),
    new FuncPair("file+",             Resources.CMD_NEXT_FILE),
    new FuncPair("dir-",              Resources.CMD_PREV_DIR),
    new FuncPair("dir+",              Resources.CMD_NEXT_DIR),
    new FuncPair("sshow",             Resources.CMD_SLIDESHOW),
    new FuncPair("l_rotate",          Resources.CMD_ROTATE_L),
    new FuncPair("r_rotate",          Resources.CMD_ROTATE_R),
    new FuncPair("zoom+",             Resources.CMD_ZOOM_IN),
    new FuncPair("zoom-",             Resources.CMD_ZOOM_OUT),
    new FuncPair("fopen",             Resources.MENU_OPENFILE),
    new FuncPair("dopen",             Resources.MENU_OPENDIR),
    new FuncPair("resumehistory",     Resources.MENU_RESUME_LOAD),
    new FuncPair("printimage",        Resources.MENU_PRINT),
    new FuncPair("new_wnd",           Resources.MENU_OPENNEW),
    new FuncPair("copen",             Resources.MENU_OPENCLIP),
    new FuncPair("csave",             Resources.MENU_SAVECLIP),
    new FuncPair("imgsave",           Resources.MENU_SAVEIMAGE),
    new FuncPair("setwall",           Resources.MENU_SETWALL),
    new FuncPair("createarchive",     Resources.MENU_CREATE_ZIP),
    new FuncPair("exit",              Resources.CMD_EXITAPP),
    new FuncPair("delfile",           Resources.STR_MENU_DELETE),
    new FuncPair("delall",            Resources.STR_MENU_DELETE_ALL),
    new FuncPair("rename",            Resources.MENU_RENAMEFILE),
    new FuncPair("copyto",            Resources.STR_MENU_COPY),
    new FuncPair("moveto",            Resources.STR_MENU_MOVE),
    new FuncPair("resizeimg",         Resources.MENU_RESIZE),
    new FuncPair("single",            Resources.CMD_DISPMODE_SINGLE),
    new FuncPair("lr_even",           Resources.CMD_DISPMODE_LR),
    new FuncPair("rl_even",           Resources.CMD_DISPMODE_RL),
    new FuncPair("lr_odd",            Resources.CMD_DISPMODE_LR_ODD),
    new FuncPair("rl_odd",            Resources.CMD_DISPMODE_RL_ODD),
    new FuncPair("auto_lr",           Resources.CMD_DISPMODE_AUTO_LR),
    new FuncPair("auto_rl",           Resources.CMD_DISPMODE_AUTO_RL),
    new FuncPair("auto_lr_odd",       Resources.CMD_DISPMODE_AUTO_LR_ODD),
    new FuncPair("auto_rl_odd",       Resources.CMD_DISPMODE_AUTO_RL_ODD),
    new FuncPair("namesort",          Resources.CMD_SORT_NAME),
    new FuncPair("sizesort",          Resources.CMD_SORT_SIZE),
    new FuncPair("datesort",          Resources.CMD_SORT_DATE),
    new FuncPair("kindsort",          Resources.CMD_SORT_KIND),
    new FuncPair("full",              Resources.CMD_FULLSCREEN),
    new FuncPair("bgcolor",           Resources.MENU_BGCOLOR),
    new FuncPair("picinfo",           Resources.MENU_IMAGEINFO),
    new FuncPair("thumb",             Resources.MENU_THUMB),
    new FuncPair("thumbSize",         Resources.MENU_THUMB_SIZE),
    new FuncPair("moveosd",           Resources.MENU_OSDBUTTON_MOVE),
    new FuncPair("showosd",           Resources.MENU_OSDBUTTON_DISP),
    new FuncPair("showmenubar",       Resources.MENU_SHOW_MENUBAR),
    new FuncPair("showstatusbar",     Resources.MENU_SHOW_STATUSBAR),
    new FuncPair("enableanime",       Resources.MENU_ENABLE_ANIME),
    new FuncPair("int_nearest",       Resources.MENU_INTERPORATE_NEAREST),
    new FuncPair("int_bilinear",      Resources.MENU_INTERPORATE_BILINEAR),
    new FuncPair("int_bicubic",       Resources.MENU_INTERPORATE_BICUBIC),
    new FuncPair("spline36",          Resources.MENU_INTERPORATE_SPLINE36),
    new FuncPair("int_lanczos3",      Resources.MENU_INTERPORATE_LANCZOS3),
    new FuncPair("limitzoom",         Resources.MENU_LIMITZOOM),
    new FuncPair("limitloop",         Resources.MENU_LIMITLOOP),
    new FuncPair("basickey",          Resources.MENU_BASICKEY),
    new FuncPair("menukey",           Resources.MENU_MENUKEY),
    new FuncPair("mouseges",          Resources.MENU_MOUSEGESTURE),
    new FuncPair("mousefunc",         Resources.MENU_MOUSE_FUNCTION),
    new FuncPair("relate",            Resources.MENU_RELATION),
    new FuncPair("fittowindow",       Resources.MENU_FIX_WINDOW),
    new FuncPair("monitorfilechange", Resources.MENU_MONITOR_FILE_CHANGES),
    new FuncPair("version",           Resources.MENU_VERSION),
  };
}
