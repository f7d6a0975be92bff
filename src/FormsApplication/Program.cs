/*
 * Sets the SharpCompress native-codec switches before any other work. It then runs the main form
 * normally, or, for the argument pair -nl -min, shows it minimised with no taskbar entry or icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace FormsApplication
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            AppContext.SetSwitch("SharpCompress.UseNativeRar", true);
            AppContext.SetSwitch("SharpCompress.UseNativeLzma", true);
            AppContext.SetSwitch("SharpCompress.UseNativeXz", true);

            var cmdLineArgs = Environment.GetCommandLineArgs();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Index 0 is the executable path, so the two flags must come first and in this order.
            if (cmdLineArgs.Count() >= 3 && cmdLineArgs[1] == "-nl" && cmdLineArgs[2] == "-min")
            {
                var form = new MainForm()
                {
                    WindowState = FormWindowState.Minimized,
                    ShowInTaskbar = false,
                    ShowIcon = false,
                };
                form.Show();
            }
            else
            {
                Application.Run(new MainForm());
            }
        }
    }
}
