/*
 * Keeps a list of recently opened images, folders and archives, stored as XML in the application
 * data folder through DataContractSerializer. LoadFile reads the list back and falls back to an
 * empty list on any error, and SaveFile writes it out again. Add removes older entries that the
 * new one replaces, appends the new entry at the end and trims from the front. Each TargetC entry
 * builds a short display path from its kind on first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.IO;
using static FormsApplication.ImgList;

namespace FormsApplication.DataClasses
{
    /// <summary>
    /// 履歴
    /// </summary>
    [DataContract]
    public class History
    {
        /// <summary>
        /// 最大保存数
        /// </summary>
        public const int HISTORY_NUMBER = 10;

        /// <summary>
        /// 履歴設定ファイル名
        /// </summary>
        public const string HistoryFileName = "histroy.xml";

        /// <summary>
        /// History_number is not a DataMember, so it is never written to the file; this default
        /// applies to histories built by the constructor, such as the empty one LoadFile falls back
        /// to.
        /// </summary>
        public History()
        {
            History_number = HISTORY_NUMBER;
        }

        /// <summary>
        /// 履歴のターゲット
        /// </summary>
        [DataMember] public List<TargetC> Target { get; set; } = new List<TargetC>();

        /// <summary>
        /// 保存数
        /// </summary>
        public int History_number { get; set; }

        /// <summary>
        /// One history entry holds the kind of object opened, the path given to Add and an optional
        /// target inside it; only the three DataMembers reach the file.
        /// </summary>
        [DataContract]
        public class TargetC
        {
            private string shortPath;
            public TargetC(LoadObjects lo_, string path_, string target_)
            {
                LoadObject = lo_;
                FilePath = path_;
                OpenTarget = target_;
            }


            /// <summary>
            /// 読み込んだオブジェクト
            /// </summary>
            [DataMember]
            public LoadObjects LoadObject { get; set; }

            /// <summary>
            /// ターゲットのパス
            /// </summary>
            [DataMember]
            public string FilePath { get; set; }

            /// <summary>
            /// オープンターゲットのパス
            /// </summary>
            [DataMember]
            public string OpenTarget { get; set; }

            /// <summary>
            /// 短く整えられたパス
            /// </summary>
            public string ShortPath
            {
                get
                {
                    // The short path is worked out on first read and cached in shortPath; an empty
                    // result, for an unknown kind, is recomputed on every read.
                    if (string.IsNullOrEmpty(shortPath))
                    {
                        switch (LoadObject)
                        {
                            case LoadObjects.DIRECTORY:
                            case LoadObjects.IMAGE:
                                // Image and folder entries show the parent folder name plus the
                                // last path segment, e.g. C:\pics\trip\001.jpg gives trip/001.jpg.
                                shortPath = Path.GetFileName(Path.GetDirectoryName(FilePath)) + "/" + Path.GetFileName(FilePath);
                                break;

                            case LoadObjects.NORMAL_ARCHIVE:
                            case LoadObjects.ZIP_ARCHIVE:
                            case LoadObjects.SOLID_ARCHIVE:
                                // Archive entries show the archive file name, plus /OpenTarget
                                // when one was given: C:\books\vol1.zip with target p01.png gives
                                // vol1.zip/p01.png, and with no target just vol1.zip.
                                shortPath = Path.GetFileName(FilePath) + (!string.IsNullOrEmpty(OpenTarget) ? "/" + OpenTarget : string.Empty);
                                break;

                            default:
                                shortPath = string.Empty;
                                break;
                        }
                    }
                    return shortPath;
                }
            }
        }

        /// <summary>
        /// 設定ファイルから履歴を読み込む
        /// </summary>
        public static History LoadFile()
        {
            try
            {
                // A missing file, unreadable XML or a type mismatch is caught below and yields a
                // new empty history, so callers always get an object back.
                string settingPath = Path.Combine(ConstC.AppDataPath, HistoryFileName);
                var serializer = new DataContractSerializer(typeof(History));
                using (FileStream fs = File.OpenRead(settingPath))
                {
                    return (History)serializer.ReadObject(fs);
                }
            }
            catch
            {
                return new History();
            }
        }

        /// <summary>
        /// ファイルに保存する
        /// </summary>
        public void SaveFile()
        {
            try
            {
                string settingPath = Path.Combine(ConstC.AppDataPath, HistoryFileName);
                Directory.CreateDirectory(ConstC.AppDataPath);
                var serializer = new DataContractSerializer(typeof(History));
                using (FileStream fs = new FileStream(settingPath, FileMode.Create, FileAccess.Write))
                {
                    using (var ms = new MemoryStream())
                    {
                        // The object is serialized into memory first and then saved again through
                        // XDocument, which writes the XML indented; FileMode.Create above has
                        // already truncated any existing file.
                        serializer.WriteObject(ms, this);
                        ms.Seek(0, SeekOrigin.Begin);
                        var doc = XDocument.Load(ms);
                        doc.Save(fs);
                    }
                }
            }
            catch(Exception ex)
            {
                // Save errors are only traced, and the caller is not told that the history was not
                // written.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// 履歴に追加する
        /// </summary>
        public void Add(LoadObjects lo_, string path_, string target_ = null)
        {
            IEnumerable<TargetC> targets;
            // For images and folders, the older entries to drop are those in the same directory as
            // path_ that PredictLoadObject judges to be images, so only one entry is kept per
            // image folder. For archives, they are the entries with the same full path.
            switch (lo_)
            {
                case LoadObjects.IMAGE:
                case LoadObjects.DIRECTORY:
                    targets = Target.Where(d => Path.GetDirectoryName(Path.GetFullPath(d.FilePath)) == Path.GetDirectoryName(Path.GetFullPath(path_))).ToList();
                    targets = targets.Where(d => MainForm.Instance.PredictLoadObject(d.FilePath) == LoadObjects.IMAGE).ToList();
                    break;
                case LoadObjects.NORMAL_ARCHIVE:
                case LoadObjects.ZIP_ARCHIVE:
                case LoadObjects.SOLID_ARCHIVE:
                    // Path.GetFullPath rejects an empty path, so when path_ is empty nothing is
                    // matched for removal, but the entry is still added.
                    if (string.IsNullOrEmpty(path_))
                    {
                        targets = new List<TargetC>();
                    }
                    else
                    {
                        targets = Target.Where(d => Path.GetFullPath(d.FilePath) == Path.GetFullPath(path_)).ToList();
                    }
                    // Matching entries whose file PredictLoadObject now reports as NONE stay in
                    // the list rather than being removed here.
                    targets = targets.Where(d => MainForm.Instance.PredictLoadObject(d.FilePath) != LoadObjects.NONE).ToList();
                    break;
                default:
                    // Kinds other than images, folders and archives are not recorded.
                    return;
            }

            foreach (var target in targets)
            {
                Target.Remove(target);
            }

            // The newest entry goes at the end, so the list runs from oldest to newest.
            Target.Add(new TargetC(lo_, path_, target_));

            // Only one entry is trimmed per call: with History_number 10 and ten entries, adding
            // an unmatched eleventh drops the entry at index 0.
            if (Target.Count > History_number)
            {
                Target.RemoveAt(0);
            }
        }

        /// <summary>
        /// 追加したファイルを全削除する
        /// </summary>
        public void Clear()
        {
            Target.Clear();
        }
    }
}
