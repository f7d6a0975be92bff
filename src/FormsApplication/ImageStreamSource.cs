/*
 * Copies one image's bytes into a new MemoryStream and picks the source by load kind. A plain file
 * is read directly. A ZIP entry is read with DotNetZip. An entry in another archive type is found
 * through SharpCompress archive access. For a solid archive, a forward-only SharpCompress reader
 * decompresses entries in order. The caller owns the returned stream, and its position is left at
 * the end of the written data. When no entry matches, the stream comes back empty.
 */
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.IO;
using SharpCompress.Readers;

namespace FormsApplication
{
    public class ImageStreamSource
    {
        /// <summary>
        /// 画像を読み込み、メモリストリームを返す
        /// </summary>
        /// <param name="path_"></param>
        /// <param name="loadObject_"></param>
        /// <param name="arcPath_"></param>
        /// <returns></returns>
        public MemoryStream GetStream(string path_, ImgList.LoadObjects loadObject_, string? arcPath_ = null)
        {
            // 画像適用
            MemoryStream output = new MemoryStream();
            // IMAGE and DIRECTORY both treat path_ as a file on disk; the archive cases treat it
            // as an entry name inside arcPath_.
            switch (loadObject_)
            {
                case ImgList.LoadObjects.IMAGE:
                case ImgList.LoadObjects.DIRECTORY:
                    // ファイルシステムから画像取得
                    using (FileStream fs = File.OpenRead(path_))
                    {
                        fs.CopyTo(output);
                    }
                    break;
                case ImgList.LoadObjects.ZIP_ARCHIVE:
                    // Entry names are decoded as Shift-JIS, so path_ must equal the name as
                    // decoded that way.
                    using (var archive = new Ionic.Zip.ZipFile(arcPath_!, System.Text.Encoding.GetEncoding("shift-jis")))
                    {
                        // Exact, case-sensitive comparison; with no match, entry is null and
                        // nothing is written.
                        var entry = archive.Entries.Where(d => d.FileName == path_).FirstOrDefault();
                        entry?.Extract(output);
                    }
                    break;
                case ImgList.LoadObjects.NORMAL_ARCHIVE:
                    using (var fileStr = new FileStream(arcPath_!, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (var archive = SharpCompress.Archives.ArchiveFactory.OpenArchive(fileStr, null))
                        {
                            // Only entries whose extension passes MainForm.Instance.IsExtImage are
                            // considered, so a matching key with a non-image extension is never
                            // written.
                            var dats = archive.Entries.Where(dat => MainForm.Instance.IsExtImage(Path.GetExtension(dat.Key!)));

                            foreach (var d in dats.ToList())
                            {
                                // The first entry whose key equals path_ is written, and the loop
                                // stops there.
                                if (d.Key == path_)
                                {
                                    d.WriteTo(output);
                                    break;
                                }
                            }
                        }
                    }

                    break;
                case ImgList.LoadObjects.SOLID_ARCHIVE:
                    using (var fileStr = new FileStream(arcPath_!, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (var reader = SharpCompress.Archives.ArchiveFactory.OpenArchive(fileStr, null).ExtractAllEntries())
                        {
                            // Each MoveToNextEntry reads past the earlier entries. A late entry in
                            // a large solid archive therefore costs decompressing everything
                            // before it.
                            while (reader.MoveToNextEntry())
                            {
                                if (reader.Entry.Key == path_)
                                {
                                    // 指定した名前のエントリーが見つかったら
                                    // 抽出して停止します
                                    reader.WriteEntryTo(output);
                                    break;
                                }
                            }
                        }
                    }
                    break;
                default:
                    // Unhandled load kinds dispose the stream and return null, so callers must
                    // check for null.
                    output.Dispose();
                    return null!;
            }
            return output;
        }
    }
}
