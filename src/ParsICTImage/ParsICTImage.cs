using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace ParsICTImage
{
    /// <summary>
    /// Resizes uploaded images into the site's folders.
    /// </summary>
    public class ParsICTImage
    {
        /// <summary>
        /// Keeps the upload as tempFolder + name + extension, then writes it resized to width x
        /// height as folder + name + extension; both folders lie under the site's root and are
        /// made when missing.
        /// </summary>
        public static void IMG_ResizeBiGLit(FileUpload upload, int width, int height, string tempFolder, string folder, string name)
        {
            string root = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath);
            string extension = Path.GetExtension(upload.FileName);
            string temp = LocalPath(root + tempFolder);
            string target = LocalPath(root + folder);
            Directory.CreateDirectory(temp);
            Directory.CreateDirectory(target);
            upload.SaveAs(temp + name + extension);
            using (System.Drawing.Image source = System.Drawing.Image.FromFile(temp + name + extension))
            using (Bitmap resized = new Bitmap(source, width, height))
            {
                new ConvertImage().SaveImageWithoutCopyright(resized, target + name + extension);
            }
        }

        /// <summary>
        /// The path with the pages' backslashes turned into this system's separator.
        /// </summary>
        internal static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
