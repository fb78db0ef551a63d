using System;
using System.Drawing;
using System.Windows.Forms;

using SCDesigner.App.AppCode;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Program options (Program.Settings): folders, automatic backup, network server, multicast,
    /// SC LAN and proxy. OK stores them; the network settings take effect at the next start of
    /// the program, when the server, multicast and SC LAN are started as set here.
    /// </summary>
    public class TCProgramOptionsDialog : BaseWindow
    {
        private TextBox txtPathProjects, txtPathTemplates, txtPathImages, txtPathDrivers, txtPathDesigns, txtPathIxvaraPC;
        private CheckBox chkBackup, chkServer, chkMulticast, chkSendTime, chkSCLAN, chkProxy;
        private NumericUpDown numBackupInterval, numProxyPort;
        private TextBox txtServerPort, txtServerName, txtMulticastAddress, txtMulticastPort, txtSCLANRange, txtProxyAddress;

        public TCProgramOptionsDialog()
        {
            DesignerSettings s = Program.Settings;
            int y = 12;
            // 18 = six path rows × three controls (label, text box, browse button). Adding a row
            // without growing this array throws IndexOutOfRangeException.
            Control[] paths = new Control[18];
            int i = 0;
            txtPathProjects = PathRow("Projects", s.PathProjects, ref y, paths, ref i);
            txtPathTemplates = PathRow("Templates", s.PathTemplates, ref y, paths, ref i);
            txtPathImages = PathRow("Images", s.PathImages, ref y, paths, ref i);
            txtPathDrivers = PathRow("Drivers", s.PathDrivers, ref y, paths, ref i);
            txtPathDesigns = PathRow("Designs", s.PathDesigns, ref y, paths, ref i);
            txtPathIxvaraPC = PathRow("Ixvara PC", s.PathIxvaraPC, ref y, paths, ref i);

            chkBackup = Check("Automatic backup every (minutes)", s.CreateBackup, 12, y);
            // The backup interval is kept between 1 and 1440 minutes.
            numBackupInterval = Number(s.BackupInterval, 1, 1440, 260, y);
            y += 30;
            chkServer = Check("Start network server, port", s.LaunchNetworkServerOnStartup, 12, y);
            txtServerPort = SimpleDialogLayout.TextBox(s.NetworkServerPort, 260, y, 60);
            txtServerName = SimpleDialogLayout.TextBox(s.ServerName, 400, y, 140);
            y += 30;
            chkMulticast = Check("Multicast, address and port", s.ActivateMulticast, 12, y);
            txtMulticastAddress = SimpleDialogLayout.TextBox(s.MulticastAddress, 260, y, 120);
            txtMulticastPort = SimpleDialogLayout.TextBox(s.MulticastPort, 390, y, 60);
            chkSendTime = Check("Send time", s.SendTime, 460, y);
            y += 30;
            chkSCLAN = Check("SC LAN, network range", s.ActivateSCLAN, 12, y);
            txtSCLANRange = SimpleDialogLayout.TextBox(s.SCLANNetworkRange, 260, y, 120);
            y += 30;
            chkProxy = Check("Proxy, address and port", s.ProxyUsed, 12, y);
            txtProxyAddress = SimpleDialogLayout.TextBox(s.ProxyAddress, 260, y, 200);
            // The proxy port is limited to 0–65535.
            numProxyPort = Number(s.ProxyPort, 0, 65535, 470, y);
            y += 40;

            // The OK button has DialogResult.None, so the form stays open until btnOK_Click has
            // validated and sets the result itself.
            Button btnOK = SimpleDialogLayout.Button("OK", 380, y, DialogResult.None);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 476, y, DialogResult.Cancel);
            SimpleDialogLayout.Finish(this, "Options", new Size(578, y + 37), btnOK, btnCancel, paths);
            Controls.AddRange(new Control[] { chkBackup, numBackupInterval, chkServer, txtServerPort, SimpleDialogLayout.Label("Name", 340, chkServer.Top + 3), txtServerName,
                chkMulticast, txtMulticastAddress, txtMulticastPort, chkSendTime, chkSCLAN, txtSCLANRange, chkProxy, txtProxyAddress, numProxyPort, btnOK, btnCancel });
        }

        private TextBox PathRow(string label, string value, ref int y, Control[] controls, ref int i)
        {
            TextBox t = SimpleDialogLayout.TextBox(value, 120, y, 360);
            Button browse = SimpleDialogLayout.Button("...", 490, y - 2, DialogResult.None);
            browse.Width = 40;
            // Each lambda captures its own text box, so every browse button fills only its own
            // row.
            browse.Click += delegate
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    // The browser opens at the folder currently typed in the box.
                    dlg.SelectedPath = t.Text;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        t.Text = dlg.SelectedPath;
                }
            };
            controls[i++] = SimpleDialogLayout.Label(label, 12, y + 3);
            controls[i++] = t;
            controls[i++] = browse;
            // Path rows are 28 px apart, and y comes back pointing below the last one.
            y += 28;
            return t;
        }

        private static CheckBox Check(string text, bool value, int x, int y)
        {
            CheckBox c = new CheckBox();
            c.Text = text;
            c.Checked = value;
            c.ForeColor = Color.White;
            c.Location = new Point(x, y);
            c.AutoSize = true;
            return c;
        }

        private static NumericUpDown Number(int value, int min, int max, int x, int y)
        {
            NumericUpDown n = new NumericUpDown();
            n.Minimum = min;
            n.Maximum = max;
            // The value is clamped into the range before it is assigned, because NumericUpDown
            // throws on an out-of-range Value. For example, a stored 0 with a minimum of 1 shows
            // as 1.
            n.Value = Math.Max(min, Math.Min(max, value));
            n.Location = new Point(x, y);
            n.Width = 80;
            return n;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int port;
            // Both port texts must parse as integers. The parsed number is not kept; the text is
            // stored as typed.
            if (!int.TryParse(txtServerPort.Text, out port) || !int.TryParse(txtMulticastPort.Text, out port))
            {
                MessageBox.Show(this, "The port must be a number.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Validation runs before any setting is written, so a rejected OK leaves
                // Program.Settings unchanged and the dialog open.
                return;
            }
            DesignerSettings s = Program.Settings;
            s.PathProjects = txtPathProjects.Text;
            s.PathTemplates = txtPathTemplates.Text;
            s.PathImages = txtPathImages.Text;
            s.PathDrivers = txtPathDrivers.Text;
            s.PathDesigns = txtPathDesigns.Text;
            s.PathIxvaraPC = txtPathIxvaraPC.Text;
            s.CreateBackup = chkBackup.Checked;
            s.BackupInterval = (int)numBackupInterval.Value;
            s.ServerName = txtServerName.Text;
            s.ProxyUsed = chkProxy.Checked;
            s.ProxyAddress = txtProxyAddress.Text;
            s.ProxyPort = (int)numProxyPort.Value;

            // The network options are stored here but are applied only at the next program start.
            s.LaunchNetworkServerOnStartup = chkServer.Checked;
            s.NetworkServerPort = txtServerPort.Text;
            s.ActivateMulticast = chkMulticast.Checked;
            s.MulticastAddress = txtMulticastAddress.Text;
            s.MulticastPort = txtMulticastPort.Text;
            s.SendTime = chkSendTime.Checked;
            s.ActivateSCLAN = chkSCLAN.Checked;
            s.SCLANNetworkRange = txtSCLANRange.Text;
            // The settings are saved first, and only then is the dialog closed with OK.
            s.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
