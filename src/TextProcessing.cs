/*
 * Builds display text for the zoom ratio, page numbers and file names from an ImgList and up to
 * two zero-based indexes, where -1 marks an unused index.
 */
using System.Drawing;
using FormsApplication;

public class TextProcessing
{
    public static string GetZoomRatioText(string zoomRatio, Image? zoomedImage)
    {
        // The ratio text appears only when a zoomed image exists.
        if (zoomedImage != null)
        {
            return zoomRatio;
        }
        return string.Empty;
    }
    public static string GetFileNumberText(ImgList fileList, int primary = -1, int secondary = -1)
    {
        if (fileList.Count > 0)
        {
            string pageStr = "--";
            string pageTtlStr = fileList.Count == 0 ? "--" : fileList.Count.ToString();

            // Pages are shown one-based: primary 2 alone gives "3/10", primary 2 with secondary 3
            // gives "3-4/10", and both -1 leave "--/10".
            if (primary != -1 && secondary == -1)
            {
                pageStr = (primary + 1).ToString();
            }
            if (primary == -1 && secondary != -1)
            {
                pageStr = (secondary + 1).ToString();
            }
            if (primary != -1 && secondary != -1)
            {
                pageStr = $"{primary + 1}-{secondary + 1}";
            }

            return $"{pageStr}/{pageTtlStr}";
        }
        return string.Empty;
    }
    public static string GetFileNameText(ImgList fileList, int primary = -1, int secondary = -1)
    {
        if (fileList.Count > 0)
        {
            string text = string.Empty;
            // Indexes go straight into Files, so they must be in range. An empty list gives
            // "--/--", and both -1 give an empty string.
            if (primary != -1 && secondary == -1)
            {
                text = System.IO.Path.GetFileName(fileList.Files[primary]);
                return text;
            }
            if (primary == -1 && secondary != -1)
            {
                text = System.IO.Path.GetFileName(fileList.Files[secondary]);
                return text;
            }
            if (primary != -1 && secondary != -1)
            {
                text = $"{System.IO.Path.GetFileName(fileList.Files[primary])} / {System.IO.Path.GetFileName(fileList.Files[secondary])}";
                return text;
            }
            return text;
        }
        return "--/--";
    }
}
