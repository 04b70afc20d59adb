// Host program (stand-in for the GIS desktop host): entry point.
using System;
using System.Windows.Forms;

namespace ZalteVex.Host
{
    static class Program
    {
        /// <summary>Args: [plug-in dll path] [--quit-after=seconds] [--click=ProgId].</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
