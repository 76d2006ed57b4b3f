// Stand-in for the vendor's WAS server: the images it hands out (pictures, ads, avatars) are
// blank placeholders of the size their URL names (see Program.cs).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace WasServer
{
    public partial class Server
    {
        /// <summary>/image/&lt;width&gt;x&lt;height&gt;/&lt;name&gt;.png: a blank PNG of that size.</summary>
        [Page("image")]
        private PageReply Image(Request request)
        {
            string[] size = request.SubPath.Split('/')[0].Split('x');
            int width, height;
            if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height) || width <= 0 || height <= 0 || width > 2000 || height > 2000)
                return null;
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (MemoryStream png = new MemoryStream())
            {
                graphics.Clear(Color.Gainsboro);
                bitmap.Save(png, ImageFormat.Png);
                return new PageReply { ContentType = "image/png", Body = png.ToArray() };
            }
        }

        /// <summary>The URL of a blank placeholder image named name.</summary>
        private static string ImageUrl(Request request, int width, int height, string name)
        {
            return string.Format("{0}/image/{1}x{2}/{3}.png", request.BaseUrl, width, height, name);
        }
    }
}
