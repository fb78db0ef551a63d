using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Devices;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// The drivers the designer knows: every device kind with its commands, and the user device
    /// drivers (*.ptd) in the drivers folder.
    /// </summary>
    public class TCDriverOverview : BaseWindow
    {
        private TreeView treeDrivers;
        private Label lblDescription;

        public TCDriverOverview()
        {
            treeDrivers = new TreeView();
            treeDrivers.Location = new Point(12, 12);
            treeDrivers.Size = new Size(460, 380);
            treeDrivers.HideSelection = false;
            treeDrivers.AfterSelect += new TreeViewEventHandler(treeDrivers_AfterSelect);
            lblDescription = SimpleDialogLayout.Label("", 12, 400);
            lblDescription.AutoSize = false;
            lblDescription.Size = new Size(460, 40);
            Button btnOK = SimpleDialogLayout.Button("OK", 382, 446, DialogResult.OK);
            SimpleDialogLayout.Finish(this, "Drivers", new Size(484, 483), btnOK, btnOK, treeDrivers, lblDescription, btnOK);
            Fill();
        }

        private void Fill()
        {
            // Base devices are listed first, then additional ones. A null list is skipped.
            List<IxvaraDevice> devices = new List<IxvaraDevice>();
            if (Program.BaseDevices != null) devices.AddRange(Program.BaseDevices);
            if (Program.AdditionalDevices != null) devices.AddRange(Program.AdditionalDevices);
            TreeNode builtIn = treeDrivers.Nodes.Add("Devices");
            foreach (IxvaraDevice d in devices)
            {
                TreeNode node = builtIn.Nodes.Add(d.DisplayName);
                foreach (IxvaraCommand c in d.Commands)
                {
                    TreeNode cn = node.Nodes.Add(c.DisplayName);
                    // Only command nodes carry a Tag. Selecting a device or group node therefore
                    // clears the description.
                    cn.Tag = c;
                }
            }
            builtIn.Expand();
            TreeNode user = treeDrivers.Nodes.Add("User drivers");
            // A missing folder leaves User drivers empty. Directory.Exists is false for a null or
            // empty path.
            if (Directory.Exists(Program.Settings.PathDrivers))
            {
                // With a three-letter extension, this pattern also matches longer extensions such
                // as .ptdx.
                foreach (string file in Directory.GetFiles(Program.Settings.PathDrivers, "*.ptd"))
                    user.Nodes.Add(Path.GetFileNameWithoutExtension(file));
            }
            user.Expand();
        }

        private void treeDrivers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            IxvaraCommand c = e.Node.Tag as IxvaraCommand;
            lblDescription.Text = c != null ? c.Description : "";
        }
    }
}
