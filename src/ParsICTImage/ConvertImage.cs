using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ParsICTImage
{
    /// <summary>
    /// Saves images for the site.
    /// </summary>
    public class ConvertImage
    {
        /// <summary>
        /// Saves the bitmap as it is to path (its folder made when missing), in the format its
        /// extension names: PNG, GIF or BMP, else JPEG.
        /// </summary>
        public void SaveImageWithoutCopyright(Bitmap bitmap, string path)
        {
            path = ParsICTImage.LocalPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".png": bitmap.Save(path, ImageFormat.Png); break;
                case ".gif": bitmap.Save(path, ImageFormat.Gif); break;
                case ".bmp": bitmap.Save(path, ImageFormat.Bmp); break;
                default: bitmap.Save(path, ImageFormat.Jpeg); break;
            }
        }
    }
}
