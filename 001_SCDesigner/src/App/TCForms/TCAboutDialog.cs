using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Name, version and copyright of the program.
    /// </summary>
    public class TCAboutDialog : BaseWindow
    {
        public TCAboutDialog()
        {
            PictureBox logo = new PictureBox();
            logo.Image = global::SCDesigner.Properties.Resources.AV_Logo2005_small;
            logo.SizeMode = PictureBoxSizeMode.Zoom;
            logo.Location = new Point(12, 12);
            logo.Size = new Size(96, 64);
            Assembly a = Assembly.GetExecutingAssembly();
            object[] copyright = a.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            Button btnOK = SimpleDialogLayout.Button("OK", 398, 100, DialogResult.OK);
            // OK is both the accept and the cancel button, so Enter and Escape both close the
            // dialog.
            SimpleDialogLayout.Finish(this, "About " + Application.ProductName, new Size(500, 137), btnOK, btnOK, logo,
                SimpleDialogLayout.Label(Application.ProductName, 120, 14),
                SimpleDialogLayout.Label("Version " + Application.ProductVersion, 120, 36),
                SimpleDialogLayout.Label(copyright.Length > 0 ? ((AssemblyCopyrightAttribute)copyright[0]).Copyright : Application.CompanyName, 120, 58),
                btnOK);
        }
    }
}
