using System.Globalization;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Display form of a label's background: its colour as #RRGGBB, followed by the picture when
    /// there is one ("#FFFFFF" or "#FFFFFF, logo.bmp").
    /// </summary>
    public class Background
    {
        private readonly int color;
        private readonly string picture;

        public Background(Tkx.Lppa.Background background)
        {
            color = background.Color;
            picture = background.Picture;
        }

        public override string ToString()
        {
            string colorText = "#" + (color & 0xFFFFFF).ToString("X6", CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(picture))
            {
                return colorText;
            }
            return colorText + ", " + picture;
        }
    }
}
