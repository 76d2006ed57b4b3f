// Stand-in for the vendor's WAS server: its support side, which receives the feedback of the
// helper's feedback dialog (see Program.cs).
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace WasServer
{
    public partial class Server
    {
        /// <summary>
        /// Keeps a feedback in &lt;data&gt;/feedback/&lt;n&gt;/: feedback.json with its fields and
        /// the names of its files, and each file (image, log) as it arrived. Data is n.
        /// </summary>
        [Method("support.feedback")]
        private object Feedback(Request request)
        {
            Dictionary<string, object> feedback = new Dictionary<string, object>();
            feedback["product"] = request["product"];
            feedback["email"] = request.Required("email");
            feedback["description"] = request.Required("description");
            string root = Path.Combine(dataFolder, "feedback");
            Directory.CreateDirectory(root);
            int number = Directory.GetDirectories(root).Length + 1;
            string folder = Path.Combine(root, number.ToString());
            Directory.CreateDirectory(folder);
            foreach (KeyValuePair<string, byte[]> file in request.Files)
            {
                string fileName = Path.GetFileName(request.FileNames[file.Key]);
                File.WriteAllBytes(Path.Combine(folder, fileName), file.Value);
                feedback[file.Key] = fileName;
            }
            File.WriteAllText(Path.Combine(folder, "feedback.json"), JsonConvert.SerializeObject(feedback, Formatting.Indented), Encoding.UTF8);
            return number;
        }
    }
}
