using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Help of the licence manager: how an unlock code is obtained, and the support address.
    /// </summary>
    public class LicenseSupportDialog : BaseWindow
    {
        public LicenseSupportDialog()
        {
            Label text = SimpleDialogLayout.Label(
                "An unlock code belongs to one device. Enter the request code of the device and\r\n" +
                "press \"Get unlock code\"; the licence database checks the request and returns\r\n" +
                "the unlock code, which the licence manager stores for this device.\r\n\r\n" +
                "If no code is returned, write to the support with the request code:", 12, 12);
            // Read-only, so the address can be selected and copied but not changed.
            TextBox mail = SimpleDialogLayout.TextBox(Program.SupportMailAddress, 12, 100, 300);
            mail.ReadOnly = true;
            Button btnOK = SimpleDialogLayout.Button("OK", 382, 132, DialogResult.OK);
            // OK is given as both the accept and the cancel button, since the dialog only informs.
            SimpleDialogLayout.Finish(this, "Licence support", new Size(484, 169), btnOK, btnOK, text, mail, btnOK);
        }
    }
}
