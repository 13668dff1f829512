using System;
using System.Windows.Forms;

namespace DeviceConfig
{
    /// <summary>
    /// Desktop entry point of the virtual COM port editor.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
