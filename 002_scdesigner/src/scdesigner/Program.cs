/*
 * Starts the designer: enables visual styles, creates the main form, gives it the designer version
 * number and runs its message loop.
 */
using System;
using System.Windows.Forms;

using SharedLibrary;

namespace scdesigner
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm oMain = new MainForm();
            oMain.SetDesignerVersion(SCDesigner.DesignerVersionNumber);
            Application.Run(oMain);
        }
    }
}
