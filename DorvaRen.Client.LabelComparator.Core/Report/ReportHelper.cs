using System;
using System.IO;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    public class ReportHelper
    {
        public static string GetImageFilePathForReport(CsImageFormat imageFormat)
        {
            string imgExt = GetImageFileExtension(imageFormat);
            // The time stamp is followed by a new Guid, so two calls in the same millisecond get
            // different paths.
            return Path.Combine(Path.GetTempPath(), "img_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss_fff") + '_' + Guid.NewGuid().ToString("N") + '.' + imgExt);
        }

        public static string GetImageFileExtension(CsImageFormat imageFormat)
        {
            // Lower-cased enum name, for example Png gives "png".
            return Enum.GetName(typeof(CsImageFormat), imageFormat).ToLower();
        }
    }
}
