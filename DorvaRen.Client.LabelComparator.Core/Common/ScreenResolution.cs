namespace DorvaRen.Common.UI
{
    /// <summary>
    /// Dots per inch of the screen that label previews are sized for.
    /// </summary>
    public class ScreenResolution
    {
        public ScreenResolution(float dpiX, float dpiY)
        {
            DpiX = dpiX;
            DpiY = dpiY;
        }

        public float DpiX { get; }

        public float DpiY { get; }
    }
}
