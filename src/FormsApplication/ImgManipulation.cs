/*
 * Column numbers of the MergeWindow grid: the check box that puts a page into the archive and the
 * page's path.
 */
namespace FormsApplication
{
    public static class ImgManipulation
    {
        public enum TaskMergeColumns
        {
            PageEnable = 0,
            FileName = 1,
        }
    }
}
