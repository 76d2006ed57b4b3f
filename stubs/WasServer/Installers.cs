// Stand-in for the vendor's WAS server: the product installers it hands out (see Program.cs).
// /installer/<id> is the installer stand-in (stubs/Installer, built beside this server) with the
// product's line appended after a newline, "pid TAB version TAB name", which that program reads
// from its own file to learn which product it installs.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

namespace WasServer
{
    public partial class Server
    {
        [Page("installer")]
        private PageReply InstallerFile(Request request)
        {
            string language;
            JObject product = Product(Catalog(null, out language), request.SubPath);
            if (product == null)
                return null;
            byte[] setup = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer.exe"));
            byte[] line = Encoding.UTF8.GetBytes("\n" + product["pid"] + "\t" + product["version"] + "\t" + product["name"]);
            byte[] body = new byte[setup.Length + line.Length];
            setup.CopyTo(body, 0);
            line.CopyTo(body, setup.Length);
            return new PageReply { ContentType = "application/octet-stream", Body = body };
        }
    }
}
