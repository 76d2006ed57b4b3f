// Stand-in for each product's own setup program, which is not in the tree. The WAS stand-in hands
// this exe out at /installer/<id> with the product's line appended after a last newline ("pid TAB
// version TAB name"), as a setup builder appends its payload to its stub. Run (/S: silently), it
// shows its progress briefly, copies itself as the product's program and records the install
// under HKLM\Software\Syromex<PID>: Path, Version, InstallDate, with a line in install.log beside
// the program. Started from that recorded Path it is the product: a window titled with the
// product's name.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Installer
{
    internal static class Setup
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string self = Path.GetFullPath(Assembly.GetExecutingAssembly().Location);
            byte[] bytes = File.ReadAllBytes(self);
            int line = Array.LastIndexOf(bytes, (byte)'\n') + 1;
            string[] product = Encoding.UTF8.GetString(bytes, line, bytes.Length - line).Split('\t');
            string pid = product[0], version = product[1], name = product[2];
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Syromex" + pid))
            {
                if (self == key.GetValue("Path") as string)
                {
                    Form window = new Form { Text = name };
                    window.Controls.Add(new Label { Text = name, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
                    Application.Run(window);
                    return;
                }
                if (Array.IndexOf(args, "/S") < 0)
                {
                    ShowProgress(name);
                }
                string program = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syromex", "Programs", pid, name + ".exe");
                Directory.CreateDirectory(Path.GetDirectoryName(program));
                File.Copy(self, program, true);
                key.SetValue("Path", program);
                key.SetValue("Version", version);
                key.SetValue("InstallDate", DateTime.Now.ToString("s", CultureInfo.InvariantCulture));
                File.AppendAllText(Path.Combine(Path.GetDirectoryName(program), "install.log"), string.Format(CultureInfo.InvariantCulture,
                    "{0:s} Installed {1} {2} to {3}{4}", DateTime.Now, name, version, program, Environment.NewLine));
            }
        }

        /// <summary>A second or so of a filling progress bar.</summary>
        private static void ShowProgress(string name)
        {
            Form form = new Form { Text = "Installing " + name, Width = 360, Height = 100, FormBorderStyle = FormBorderStyle.FixedDialog };
            ProgressBar bar = new ProgressBar { Left = 12, Top = 20, Width = 320 };
            form.Controls.Add(bar);
            Timer timer = new Timer { Interval = 60 };
            timer.Tick += delegate
            {
                bar.Value = Math.Min(100, bar.Value + 4);
                if (bar.Value == 100)
                {
                    form.Close();
                }
            };
            timer.Start();
            Application.Run(form);
        }
    }
}
