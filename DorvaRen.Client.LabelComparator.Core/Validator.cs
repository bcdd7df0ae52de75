/*
 * Limits the report image format to Bmp, Jpg or Png; any other value is replaced by Png, so
 * callers always get one of these three.
 */
namespace DorvaRen.Client.LabelComparator.Core
{   
   public class Validator
    {
        public static CsImageFormat ValidateImageFormatForReport(CsImageFormat imageFormatForReport)
        {
            switch (imageFormatForReport)
            {
                case CsImageFormat.Bmp:
                case CsImageFormat.Jpg:
                case CsImageFormat.Png:
                    return imageFormatForReport;
                default:
                    return CsImageFormat.Png;
            }
        }
    }
}
