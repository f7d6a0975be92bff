/*
 * Wraps a path string and derives its directory, file name, bare name and extension through
 * System.IO.Path.
 */
using System.IO;

public class FilePath
{
  public FilePath(string fullPath_)
  {
    this.FullPath = fullPath_;
  }

  public string FullPath {
    get; set;
  }

  /// <summary>
  /// Each part is recomputed from FullPath on every read.
  /// </summary>
  public string Directory {
    get {
      return Path.GetDirectoryName(this.FullPath);
    }
  }

  public string FileName {
    get {
      return Path.GetFileName(this.FullPath);
    }
  }

  public string FileNameWoExt {
    get {
      return Path.GetFileNameWithoutExtension(this.FullPath);
    }
  }

  public string Extention {
    get {
      return Path.GetExtension(this.FullPath);
    }
  }
}
