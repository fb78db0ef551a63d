using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SharedLibrary.Network;
using SCDesigner.App.AppCode;
using SCDesigner.Helper;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Devices on the network: the devices connected to the network server (Program.IxvaraEntities),
    /// the devices that announce themselves by multicast (Program.MulticastDevices) and the log of
    /// the connections and transfers (LogItems). A connected device opens in its device manager
    /// (the iPhone manager for an Apple-device project), a multicast device can be invited to
    /// connect. The SC LAN modules found (Program.SCLanModules) open in their module tools.
    /// </summary>
    public class DeviceConnectionManager : BaseWindow
    {
        /// <summary>Log of the server, the connections and the transfers (time, text).</summary>
        public static List<ListViewItem> LogItems = new List<ListViewItem>();

        private ListView listViewDevices;
        private ListView listViewMulticast;
        private ListView listViewSCLan;
        private ListView listViewLog;
        private ImageList imageListIcons;
        private Button btnManage;
        private Button btnInvite;
        private Button btnRemoteUpdate;
        private Button btnSCLanEditor;
        private Button btnSCLanIP;
        private Button btnSCLanFirmware;
        private Button btnClose;
        private Label lblDevices;
        private Label lblMulticast;
        private Label lblSCLan;
        private Label lblLog;
        private Timer refreshTimer;
        /// <summary>
        /// -1 never equals a count, so the first refresh always fills the log, even when it is
        /// empty.
        /// </summary>
        private int shownLogItems = -1;
        /// <summary>
        /// Starts as null. While Program.SCLan is null, boxNames is null as well, so the module
        /// list is never built.
        /// </summary>
        private string shownBoxNames;

        public DeviceConnectionManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The timer starts only after the first fill, so the lists are full before the first
        /// one-second tick.
        /// </summary>
        private void DeviceConnectionManager_Shown(object sender, EventArgs e)
        {
            RefreshLists();
            refreshTimer.Start();
        }

        /// <summary>
        /// The timer is stopped on closing so no tick refreshes the lists after that.
        /// </summary>
        private void DeviceConnectionManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            refreshTimer.Stop();
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshLists();
        }

        /// <summary>Shows the current devices and the new log entries; a device that has signed off leaves the list.</summary>
        public void RefreshLists()
        {
            // Items.Clear drops the selection. It is kept by entity reference and set again on the
            // rebuilt items.
            IxvaraEntity selectedEntity = listViewDevices.SelectedItems.Count > 0 ? (IxvaraEntity)listViewDevices.SelectedItems[0] : null;
            listViewDevices.BeginUpdate();
            listViewDevices.Items.Clear();
            // Iterates over a copy, because dead entities are removed from Program.IxvaraEntities
            // inside the loop.
            foreach (IxvaraEntity entity in Program.IxvaraEntities.ToArray())
            {
                // A dead device is logged and removed from the list at once, so its disconnect is
                // logged only once.
                if (!entity.Handler.Alive)
                {
                    LogItems.Add(new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Disconnected: " + entity.IP }, (int)UISettings.Images.Status));
                    Program.IxvaraEntities.Remove(entity);
                    continue;
                }
                ListViewItem item = (ListViewItem)entity;
                listViewDevices.Items.Add(item);
                item.Selected = entity == selectedEntity;
            }
            listViewDevices.EndUpdate();

            // The multicast selection is matched by the device's Text after the rebuild.
            string selectedDevice = listViewMulticast.SelectedItems.Count > 0 ? listViewMulticast.SelectedItems[0].Text : null;
            listViewMulticast.BeginUpdate();
            listViewMulticast.Items.Clear();
            foreach (MulticastDevice device in Program.MulticastDevices.ToArray())
            {
                ListViewItem item = new ListViewItem(new string[] { device.Text, device.IP, device.DeviceType.ToString() }, (int)UISettings.Images.Status);
                item.Tag = device;
                listViewMulticast.Items.Add(item);
                item.Selected = device.Text == selectedDevice;
            }
            listViewMulticast.EndUpdate();

            // The discovery replaces the modules and then their names; the list is rebuilt when the names change.
            string boxNames = Program.SCLan != null ? Program.SCLan.BoxNames : null;
            if (boxNames != shownBoxNames)
            {
                listViewSCLan.Items.Clear();
                foreach (SCLanModuleStruct module in Program.SCLanModules.ToArray())
                {
                    // IPAddr is shown in reverse byte order, e.g. {10, 1, 168, 192} is shown as
                    // 192.168.1.10. The ports are read as Int16 in machine byte order.
                    ListViewItem item = new ListViewItem(new string[] { SCLanApi.BoxType2Name(module.BoxType, module.IOSlotInfo[0].IOType),
                        module.IPAddr[3] + "." + module.IPAddr[2] + "." + module.IPAddr[1] + "." + module.IPAddr[0], BitConverter.ToString(module.MACAddr).Replace('-', ':'),
                        "" + BitConverter.ToInt16(module.TCPUserPort, 0), "" + BitConverter.ToInt16(module.UDPUserPort, 0) }, (int)UISettings.Images.Status);
                    item.Tag = module;
                    listViewSCLan.Items.Add(item);
                }
                shownBoxNames = boxNames;
            }

            if (shownLogItems != LogItems.Count)
            {
                listViewLog.BeginUpdate();
                listViewLog.Items.Clear();
                // Each entry is copied, because a ListViewItem can belong to only one ListView.
                // The whole log is rebuilt only when the count changes.
                foreach (ListViewItem item in LogItems.ToArray())
                {
                    listViewLog.Items.Add(new ListViewItem(new string[] { item.Text, item.SubItems[1].Text }, item.ImageIndex));
                }
                listViewLog.EndUpdate();
                // Scrolls to the newest entry.
                if (listViewLog.Items.Count > 0)
                    listViewLog.EnsureVisible(listViewLog.Items.Count - 1);
                shownLogItems = LogItems.Count;
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            btnManage.Enabled = listViewDevices.SelectedItems.Count > 0;
            // Inviting also needs Program.Multicast.
            btnInvite.Enabled = listViewMulticast.SelectedItems.Count > 0 && Program.Multicast != null;
            btnSCLanEditor.Enabled = btnSCLanIP.Enabled = btnSCLanFirmware.Enabled = listViewSCLan.SelectedItems.Count > 0;
        }

        private void btnManage_Click(object sender, EventArgs e)
        {
            if (listViewDevices.SelectedItems.Count == 0)
                return;
            IxvaraEntity entity = (IxvaraEntity)listViewDevices.SelectedItems[0];
            if (entity == null)
                return;
            Program.ActiveIxvaraEntity = entity;
            // The timer is paused while the modal manager is open, then restarted with a fresh
            // refresh.
            refreshTimer.Stop();
            // An Apple-device project goes to the device as an iPhone export (see SendToDevice).
            if (Program.CurrentProject != null && Program.CurrentProject.IsAppleDevice)
            {
                // Program.IPhoneDialog and Program.DeviceDialog are set only while their dialog is
                // open and are reset to null after it closes.
                using (Program.IPhoneDialog = new IPhoneManager(entity))
                {
                    Program.IPhoneDialog.ShowDialog(this);
                }
                Program.IPhoneDialog = null;
            }
            else
            {
                using (Program.DeviceDialog = new DeviceManagerSingle(entity))
                {
                    Program.DeviceDialog.ShowDialog(this);
                }
                Program.DeviceDialog = null;
            }
            refreshTimer.Start();
            RefreshLists();
        }

        private void btnInvite_Click(object sender, EventArgs e)
        {
            if (listViewMulticast.SelectedItems.Count == 0)
                return;
            MulticastDevice device = (MulticastDevice)listViewMulticast.SelectedItems[0].Tag;
            Program.InviteMulticastDevice(false, device.Text, Program.Settings.NetworkServerPort, Program.ServerIP);
        }

        private void btnRemoteUpdate_Click(object sender, EventArgs e)
        {
            using (MultipleRemoteUpdate dlg = new MultipleRemoteUpdate())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens a tool of the selected SC LAN module under this window: its editor (an I/O module's
        /// for all its slots), its firmware upload or, on a double click, its network settings.
        /// </summary>
        private void SCLanModule_Click(object sender, EventArgs e)
        {
            // Handles the three module buttons and the list's double click. A double click matches
            // no button, so it opens the IP configuration.
            if (listViewSCLan.SelectedItems.Count == 0)
                return;
            SCLanModuleStruct module = (SCLanModuleStruct)listViewSCLan.SelectedItems[0].Tag;
            // The same bytes as shown, read as a UInt32 in machine byte order.
            uint ip = BitConverter.ToUInt32(module.IPAddr, 0);
            if (sender == btnSCLanEditor)
                Program.SCLan.ConnectModule(ip, module.BoxType == 0x06 ? uint.MaxValue : 0, module.BoxType, module.IOSlotInfo[0].IOType);
            else if (sender == btnSCLanFirmware)
                Program.SCLan.ConnectModule(ip, 0, 0, 0);
            else
                Program.SCLan.ConnectModuleIPConfig(ip);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static ListView CreateList(Point location, Size size, string[] columns, int[] widths)
        {
            ListView list = new ListView();
            list.Location = location;
            list.Size = size;
            list.View = View.Details;
            list.FullRowSelect = true;
            // Keeps the selection visible while the buttons have the focus.
            list.HideSelection = false;
            list.MultiSelect = false;
            list.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            // widths needs at least as many entries as columns.
            for (int i = 0; i < columns.Length; i++)
                list.Columns.Add(columns[i], widths[i]);
            return list;
        }

        private static Label CreateLabel(string text, Point location)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.ForeColor = Color.White;
            l.Location = location;
            l.Text = text;
            return l;
        }

        private static Button CreateButton(string text, Point location, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = location;
            b.Size = new Size(150, 26);
            b.ForeColor = Color.White;
            b.FlatStyle = FlatStyle.Flat;
            b.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            b.Click += click;
            return b;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.imageListIcons = new ImageList();
            this.imageListIcons.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new Size(16, 16);
            this.imageListIcons.Images.Add(global::SCDesigner.Properties.Resources.window);
            this.imageListIcons.Images.Add(global::SCDesigner.Properties.Resources.check);
            this.imageListIcons.Images.Add(global::SCDesigner.Properties.Resources.server_to_client1);
            this.imageListIcons.Images.Add(global::SCDesigner.Properties.Resources.refresh1);

            this.lblDevices = CreateLabel("Connected devices", new Point(12, 10));
            this.listViewDevices = CreateList(new Point(12, 28), new Size(600, 150),
                new string[] { "Name", "Type", "Project", "IP", "Status", "Version", "Build" }, new int[] { 120, 80, 110, 100, 80, 55, 50 });
            this.listViewDevices.SmallImageList = this.imageListIcons;
            this.listViewDevices.SelectedIndexChanged += delegate { UpdateButtons(); };
            this.listViewDevices.DoubleClick += new EventHandler(btnManage_Click);

            this.lblMulticast = CreateLabel("Devices on the network", new Point(12, 186));
            this.listViewMulticast = CreateList(new Point(12, 204), new Size(600, 120),
                new string[] { "Name", "IP", "Type" }, new int[] { 220, 150, 150 });
            this.listViewMulticast.SmallImageList = this.imageListIcons;
            this.listViewMulticast.SelectedIndexChanged += delegate { UpdateButtons(); };
            this.listViewMulticast.DoubleClick += new EventHandler(btnInvite_Click);

            this.lblSCLan = CreateLabel("SC LAN modules", new Point(12, 332));
            this.listViewSCLan = CreateList(new Point(12, 350), new Size(600, 100),
                new string[] { "Name", "IP", "MAC", "TCP port", "UDP port" }, new int[] { 150, 120, 140, 80, 80 });
            this.listViewSCLan.SmallImageList = this.imageListIcons;
            this.listViewSCLan.SelectedIndexChanged += delegate { UpdateButtons(); };
            this.listViewSCLan.DoubleClick += new EventHandler(SCLanModule_Click);

            this.lblLog = CreateLabel("Log", new Point(12, 458));
            this.listViewLog = CreateList(new Point(12, 476), new Size(600, 130),
                new string[] { "Time", "Message" }, new int[] { 80, 500 });
            this.listViewLog.SmallImageList = this.imageListIcons;
            this.listViewLog.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

            this.btnManage = CreateButton("Device manager ...", new Point(622, 28), new EventHandler(btnManage_Click));
            this.btnInvite = CreateButton("Invite", new Point(622, 204), new EventHandler(btnInvite_Click));
            this.btnRemoteUpdate = CreateButton("Remote update ...", new Point(622, 240), new EventHandler(btnRemoteUpdate_Click));
            this.btnSCLanEditor = CreateButton("Module editor ...", new Point(622, 350), new EventHandler(SCLanModule_Click));
            this.btnSCLanIP = CreateButton("IP configuration ...", new Point(622, 382), new EventHandler(SCLanModule_Click));
            this.btnSCLanFirmware = CreateButton("Firmware update ...", new Point(622, 414), new EventHandler(SCLanModule_Click));
            this.btnClose = CreateButton("Close", new Point(622, 580), new EventHandler(btnClose_Click));
            this.btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

            this.refreshTimer = new Timer();
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new EventHandler(refreshTimer_Tick);

            this.ClientSize = new Size(784, 618);
            this.Controls.AddRange(new Control[] { lblDevices, listViewDevices, lblMulticast, listViewMulticast, lblSCLan, listViewSCLan, lblLog, listViewLog,
                btnManage, btnInvite, btnRemoteUpdate, btnSCLanEditor, btnSCLanIP, btnSCLanFirmware, btnClose });
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MinimumSize = new Size(800, 526);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DeviceConnectionManager";
            this.Text = "Device connection manager";
            this.Shown += new EventHandler(DeviceConnectionManager_Shown);
            this.FormClosing += new FormClosingEventHandler(DeviceConnectionManager_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
