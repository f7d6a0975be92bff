/// <summary>
/// Resolves a Windows shortcut file to its target path through the Windows Script Host shell
/// object.
/// </summary>
public static class FileUtil {
  public static string GetLinkPath(string path_) {
    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
    IWshRuntimeLibrary.IWshShortcut shortcut =
      (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(path_);
    return shortcut.TargetPath;
  }
}
