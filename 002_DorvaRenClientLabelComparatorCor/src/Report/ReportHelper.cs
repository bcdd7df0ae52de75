using System;
using System.IO;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    public class ReportHelper
    {
        public static string GetImageFilePathForReport(CsImageFormat imageFormat)
        {
            string imgExt = GetImageFileExtension(imageFormat);
            // Names are unique to the millisecond; two calls in the same millisecond get the same
            // path.
            return Path.Combine(Path.GetTempPath(), "img_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + '.' + imgExt);
        }

        public static string GetImageFileExtension(CsImageFormat imageFormat)
        {
            // Lower-cased enum name, for example Png gives "png".
            return Enum.GetName(typeof(CsImageFormat), imageFormat).ToLower();
        }
    }
}
