/*
 * Keeps one FileSystemWatcher per image search pattern for a folder, plus one watcher for a single
 * archive file, and re-raises their events as this service's own events with the service as
 * sender. Watchers are built by Register, RegisterFileWatcher or RegisterArchiveWatcher. The Start
 * methods only point those existing watchers at a path and enable them, so they do nothing until
 * registration has run. Registering again disposes the earlier watchers first. Unregister disposes
 * everything and resets FileExt and ArchiveFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FormsApplication
{
    public class FileSystemWatcherService
    {
        public List<FileSystemWatcher> FileWatchers { get; private set; } = new List<FileSystemWatcher>();
        public FileSystemWatcher? ArchiveWatcher { get; private set; }
        public FileExtentions FileExt { get; private set; } = new FileExtentions();
        public string ArchiveFile { get; private set; } = string.Empty;

        public event FileSystemEventHandler? ArchiveDeleted;
        public event FileSystemEventHandler? ArchiveChanged;
        public event RenamedEventHandler? ArchiveRenamed;

        public event FileSystemEventHandler? FileCreated;
        public event FileSystemEventHandler? FileDeleted;
        public event FileSystemEventHandler? FileChanged;
        public event RenamedEventHandler? FileRenamed;

        public void StopWatcher()
        {
            StopFileWatcher();
            StopArchiveWatcher();
        }
        public void StartFileWatcher(string directoryPath = "")
        {
            SetFileWatcherState(true, directoryPath);
        }
        public void StopFileWatcher()
        {
            SetFileWatcherState(false, "");
        }
        public void StartArchiveWatcher(string archivePath = "")
        {
            SetArchiveWatcherState(true, archivePath);
        }
        public void StopArchiveWatcher()
        {
            SetArchiveWatcherState(false, "");
        }
        public void Register(FileExtentions filesExt)
        {
            RegisterFileWatcher(filesExt);
            RegisterArchiveWatcher();
        }
        public void RegisterFileWatcher(FileExtentions filesExt)
        {
            UnregisterFileWatcher();

            FileWatchers = new List<FileSystemWatcher>();
            FileExt = filesExt;
            // Distinct stops a pattern found in both lists from getting two watchers, which would
            // raise every event twice. Each entry is used as a Filter, so it must be a wildcard
            // pattern such as "*.png". Where file names are case-sensitive (Mono on Linux) the
            // lower-case pattern gets its own watcher too.
            var exts = FileExt.IMG_SEARCH.Concat(FileExt.SUSIE_SEARCH)
                .SelectMany(d => Path.DirectorySeparatorChar == '/' ? new[] { d, d.ToLower() } : new[] { d }).Distinct().ToList();
            foreach (var ext in exts)
            {
                // Created with no Path and not raising events; StartFileWatcher gives it a folder
                // and enables it.
                var watcher = new FileSystemWatcher
                {
                    Filter = ext,
                    IncludeSubdirectories = false
                };
                // Handlers pass this service as sender rather than the underlying watcher.
                watcher.Created += (s, e) => { FileCreated?.Invoke(this, e); };
                watcher.Deleted += (s, e) => { FileDeleted?.Invoke(this, e); };
                watcher.Changed += (s, e) => { FileChanged?.Invoke(this, e); };
                watcher.Renamed += (s, e) => { FileRenamed?.Invoke(this, e); };
                FileWatchers.Add(watcher);
            }
        }

        public void RegisterArchiveWatcher()
        {
            UnregisterArchiveWatcher();

            // Path and Filter are left unset here and filled per archive by
            // SetArchiveWatcherState. No Created handler is attached, so the archive watcher
            // reports only change, delete and rename.
            ArchiveWatcher = new FileSystemWatcher { IncludeSubdirectories = false };
            ArchiveWatcher.Changed += (s, e) => { ArchiveChanged?.Invoke(this, e); };
            ArchiveWatcher.Deleted += (s, e) => { ArchiveDeleted?.Invoke(this, e); };
            ArchiveWatcher.Renamed += (s, e) => { ArchiveRenamed?.Invoke(this, e); };
        }

        public void Unregister()
        {
            UnregisterFileWatcher();
            UnregisterArchiveWatcher();
        }
        public void UnregisterFileWatcher()
        {
            foreach (var watcher in FileWatchers)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            // After clearing, StartFileWatcher loops over an empty list until RegisterFileWatcher
            // runs again.
            FileWatchers.Clear();
            // 念のため初期化
            FileExt = new FileExtentions();
        }
        public void UnregisterArchiveWatcher()
        {
            if (ArchiveWatcher != null)
            {
                ArchiveWatcher.EnableRaisingEvents = false;
                ArchiveWatcher.Dispose();
                ArchiveWatcher = null;
                // ArchiveFile is reset only when a watcher existed to dispose.
                ArchiveFile = string.Empty;
            }
        }

        // 内部でのみ使用するメソッド
        private void SetFileWatcherState(bool enabled = true, string path_ = "")
        {
            if (enabled)
            {
                // Every folder watcher gets the same path. The try sits inside the loop, so one
                // watcher failing does not stop the others from being set.
                foreach (var watcher in FileWatchers)
                {
                    // ファイルパスが変更された場合は再度登録し直す
                    try
                    {
                        // An empty or missing folder makes the Path setter throw, and the catch
                        // turns that into a disabled watcher. The default "" argument therefore
                        // leaves every watcher off.
                        watcher.Path = path_;
                        watcher.EnableRaisingEvents = Directory.Exists(watcher.Path);
                    }
                    catch
                    {
                        watcher.EnableRaisingEvents = false;
                    }
                }
            }
            else
            {
                // Disabling keeps the watchers and their Path, so a later start reuses them.
                foreach (var watcher in FileWatchers)
                {
                    watcher.EnableRaisingEvents = false;
                }
            }
        }
        private void SetArchiveWatcherState(bool enabled = true, string path_ = "")
        {
            // Returns silently when RegisterArchiveWatcher has not run.
            if (ArchiveWatcher == null)
                return;

            if (enabled)
            {
                try
                {
                    // ArchiveFile is set before anything that can throw, so it keeps the new path
                    // even when the watcher ends up disabled.
                    ArchiveFile = path_;
                    // For example, "C:\a\b.zip" gives Path "C:\a" and Filter "b.zip", so only that
                    // file's events come through.
                    ArchiveWatcher.Path = Path.GetDirectoryName(path_);
                    ArchiveWatcher.Filter = Path.GetFileName(path_);
                    ArchiveWatcher.EnableRaisingEvents = Directory.Exists(ArchiveWatcher.Path);
                }
                catch
                {
                    ArchiveWatcher.EnableRaisingEvents = false;
                }
            }
            else
            {
                if (ArchiveWatcher != null)
                    ArchiveWatcher.EnableRaisingEvents = false;
            }
        }


    }
}
