using System;
using System.Drawing;
using System.IO;

namespace DorvaRen.Common.Helpers
{
    public static class IOHelper
    {
        /// <summary>
        /// Reads the whole file into memory first, so the file is not locked and can be deleted or
        /// overwritten while the image is in use. The caller disposes the image.
        /// </summary>
        public static Image ReadImageFromFile(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            // The stream must stay open for the life of an image built from it, so the image is
            // copied into a bitmap of its own and the stream is closed.
            using (var stream = new MemoryStream(bytes))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// True for a rooted path without invalid characters; false for null or empty text.
        /// </summary>
        public static bool IsPathValidAndRooted(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }
            try
            {
                if (!Path.IsPathRooted(path))
                {
                    return false;
                }
                // Throws for the malformed paths the character test does not catch.
                Path.GetFullPath(path);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            catch (PathTooLongException)
            {
                return false;
            }
        }
    }
}
