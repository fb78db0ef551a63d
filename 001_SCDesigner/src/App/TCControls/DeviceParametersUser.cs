/*
 * Edits a DeviceUserDevice in place, with no separate Save step. The constructor copies the
 * object's values into the controls and clamps out-of-range numbers, writing the clamped values
 * back into the object. After that, each control's change handler writes its value straight into
 * the same object. The protocol combo chooses which settings panels are visible. Driver files
 * (.ptd) in Program.Settings.PathDrivers are listed, imported, created and edited here, and the
 * selected driver is resolved to a file by position in the directory listing. Each driver change
 * raises DriverFileChangedEvent and renames a parent DeviceWizard's device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using SharedLibrary.Components;
using SharedLibrary.Controls;
using System.IO.Ports;
using SharedLibrary.Devices;
using System.Diagnostics;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Control for user device parameters
    /// </summary>

    public partial class DeviceParametersUser : UserControl, IParameterControl
    {
        /// <summary>
        /// Handler type for DriverFileChangedEvent; it receives the driver name as shown in the
        /// combo, without the .ptd extension.
        /// </summary>
        public delegate void DriverFileChanged(string driverName);

        /// <summary>
        /// The object being edited; every change handler writes into it, and Properties hands it
        /// back out.
        /// </summary>
        private DeviceUserDevice properties;
        /// <summary>
        /// Set to true after a driver file is edited through btnEdit; it is only reset in the
        /// constructor, through DriverEdited.
        /// </summary>
        private bool driverEdited;
        /// <summary>
        /// Raised at the end of comboBoxDrivers_SelectedIndexChanged, after DriverName and
        /// DriverFilename have been updated.
        /// </summary>
        public event DriverFileChanged DriverFileChangedEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="props">Device properties</param>
        public DeviceParametersUser(DeviceUserDevice props)
        {
            // InitializeComponent wires the change handlers, so each control value set below can
            // also run its handler.
            InitializeComponent();

            // Must be assigned before any control value is set, because the handlers that fire
            // write into properties and would fail on null.
            properties = props;
            // Titles
            tabItem1.Label = RM.GetString("PROPERTIES");
            // The designer's fixed parity items are replaced with localized ones; the handlers
            // rely on positions 0, 1 and 2 meaning None, Even and Odd.
            tabItem2.Label = RM.GetString("INFORMATION");
            // General and general serial
            comboBoxParity.Items.Clear();
            comboBoxParity.Items.Add(RM.GetString("NONE"));
            comboBoxParity.Items.Add(RM.GetString("EVEN"));
            comboBoxParity.Items.Add(RM.GetString("ODD"));
            // The serial and TCP panels share one position because the protocol handler shows at
            // most one of them at a time.
            panelSerial.Location = panelTCP.Location = new System.Drawing.Point(0, 60);
            panelTCPReconnect.Location = new System.Drawing.Point(0, 118);
            panelUseLocalEndPoint.Location = new System.Drawing.Point(0, 140);
            // Only the height is fixed here; the width keeps its designer value.
            this.Size = new System.Drawing.Size(this.Size.Width, 240);
            // Protocol
            if (props.Protocol == DeviceSocketType.SerialOverUDP)
                imageComboProtocols.SelectedIndex = 2;
            else if (props.Protocol == DeviceSocketType.UDP)
                imageComboProtocols.SelectedIndex = 1;
            else
                imageComboProtocols.SelectedIndex = 0;
            // Serial data
            comboBoxBaudrate.Text = props.BaudRate.ToString();
            // Index mapping is 0 for TCP, 1 for UDP and 2 for SerialOverUDP, and any other
            // protocol falls through to index 0. Setting the index runs
            // imageComboProtocols_SelectedIndexChanged, which stores the protocol again and sets
            // panel visibility.
            comboBoxPortNumber.Text = props.PortName;
            // Clamped to the control's 5..8 range before assignment, because NumericUpDown.Value
            // throws outside Minimum..Maximum. For example, DataBits 9 becomes 8, both in the
            // control and in props.
            if (props.DataBits < (int)numericUpDownDatabits.Minimum)
                props.DataBits = (int)numericUpDownDatabits.Minimum;
            else if (props.DataBits > (int)numericUpDownDatabits.Maximum)
                props.DataBits = (int)numericUpDownDatabits.Maximum;
            // Any stop bits value other than None or One, including OnePointFive, is shown as 2.
            // numericUpDownStopbits_ValueChanged then stores StopBits.Two if the handler runs.
            numericUpDownDatabits.Value = props.DataBits;
            // Parity
            if (props.Parity == Parity.None)
                comboBoxParity.SelectedIndex = 0;
            else if (props.Parity == Parity.Even)
                comboBoxParity.SelectedIndex = 1;
            else
                comboBoxParity.SelectedIndex = 2;
            // Stopbits
            if (props.StopBits == StopBits.None)
                numericUpDownStopbits.Value = 0;
            else if (props.StopBits == StopBits.One)
                numericUpDownStopbits.Value = 1;
            else
                numericUpDownStopbits.Value = 2;
            // Network data
            maskedTxtIP.Text = props.IPAddress;
            // Send and reconnect intervals are clamped the same way as data bits. For example, a
            // ReconnectInterval of 90000 exceeds the designer maximum of 84600, so it becomes
            // 84600 in props and in the control.
            maskedTxtPort.Text = props.SendPort.ToString();
            if ((decimal)props.SendInterval < numericUpDownSendInterval.Minimum)
                props.SendInterval = (int)numericUpDownSendInterval.Minimum;
            else if ((decimal)props.SendInterval > numericUpDownSendInterval.Maximum)
                props.SendInterval = (int)numericUpDownSendInterval.Maximum;
            numericUpDownSendInterval.Value = props.SendInterval;
            if ((decimal)props.ReconnectInterval < numericUpDownReconnectInterval.Minimum)
                props.ReconnectInterval = (int)numericUpDownReconnectInterval.Minimum;
            else if ((decimal)props.ReconnectInterval > numericUpDownReconnectInterval.Maximum)
                props.ReconnectInterval = (int)numericUpDownReconnectInterval.Maximum;
            numericUpDownReconnectInterval.Value = (int)props.ReconnectInterval;
            chkReconnectOnUsage.Checked = props.ReconnectBeforeUsage;
            // The wait time is only editable while reconnect-before-usage is on;
            // chkReconnectOnUsage_CheckedChanged keeps this in step afterwards.
            numericUpDownWaitTime.Enabled = props.ReconnectBeforeUsage;
            // Unlike the other numbers, this one is not clamped; a value outside the control's
            // range makes Value throw, and the control falls back to 500.
            try
            {
                numericUpDownWaitTime.Value = props.ReconnectBeforeUsageWaitTime;
            }
            catch
            {
                numericUpDownWaitTime.Value = 500;
            }
            chkReconnectAfterUsage.Checked = props.ReconnectAfterUsage;
            chkUseLocalEndPoint.Checked = props.UseLocalEndPoint;

            // The flag is cleared before the driver list loads, so selecting the initial driver
            // does not count as an edit.
            DriverEdited = false;
            // Load driver list
            LoadDriverList();

            // Runs after LoadDriverList so the name can match a listed item. The selection runs
            // comboBoxDrivers_SelectedIndexChanged, which resolves DriverFilename and fills the
            // info tab.
            comboBoxDrivers.Text = props.DriverName;
        }

        /// <summary>
        /// Driver edit flag
        /// </summary>
        public bool DriverEdited
        {
            get
            {
                return driverEdited;
            }
            set
            {
                driverEdited = value;
            }
        }

        /// <summary>
        /// Returns an empty or wrong text box
        /// </summary>
        /// <returns>Names of empty text boxes</returns>
        public List<string> GetEmptyControlNames()
        {
            // Only TCP devices are checked; for UDP and SerialOverUDP the list is always empty.
            // The IP is read from properties, while the port is read from the text box.
            List<string> l = new List<string>();
            if (properties.Protocol == DeviceSocketType.TCP)
            {
                if (properties.IPAddress == "")
                    l.Add("IP-Adresse");
                if (maskedTxtPort.Text == "")
                    l.Add("Port");
            }
            return l;
        }

        /// <summary>
        /// Device properties
        /// </summary>
        public IxvaraDevice Properties
        {
            get
            {
                // Exposes the same object that the handlers have been writing to, not a copy made
                // here.
                return properties;
            }
        }

        /// <summary>
        /// Open a driver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The filter offers only .ptd files. The dialog opens in the drivers folder so that
            // drivers already there are picked directly.
            openFileDialog1.Filter = RM.GetString("DRIVER_FILES") + " (*.ptd)|*.ptd";
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = RM.GetString("TITLE_DRIVER_LOAD");
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.InitialDirectory = Program.Settings.PathDrivers;
            openFileDialog1.FileName = "*.ptd";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // This is the target path for a copy into the drivers folder, keeping only the
                // chosen file's name.
                string fn = Program.Settings.PathDrivers + "\\" + Path.GetFileName(openFileDialog1.FileName);
                // A case-insensitive substring test on full paths; a file whose path already
                // contains the drivers folder is used in place and not copied.
                if (Path.GetFullPath(openFileDialog1.FileName).ToUpper().IndexOf(Path.GetFullPath(Program.Settings.PathDrivers).ToUpper()) == -1)
                {
                    try
                    {
                        // An existing driver of the same name is only replaced if the user answers
                        // Yes. On No, nothing is copied, but the name is still selected below.
                        if (File.Exists(fn))
                        {
                            if (MessageBox.Show(RM.GetString("DRIVER_EXISTS"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                File.Delete(fn);
                                File.Copy(openFileDialog1.FileName, fn);
                            }
                        }
                        else
                            File.Copy(openFileDialog1.FileName, fn);
                    }
                    catch (Exception ex)
                    {
                        // Copy or delete failures are reported, but the list is still reloaded and
                        // the name selected afterwards.
                        System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_DRIVER") + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                LoadDriverList();
                // Every ".ptd" in the file name is removed, the same way LoadDriverList builds
                // item names, so the text can match a listed item.
                comboBoxDrivers.Text = Path.GetFileName(openFileDialog1.FileName).Replace(".ptd", "");
            }
        }

        /// <summary>
        /// Edit a driver (right button opens the file with its associated program)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A right click opens the driver file with the program Windows associates with it.
                // WaitForExit blocks this UI thread until that program closes, so the info tab is
                // refreshed only after the edit.
                if (e.Button == MouseButtons.Right)
                {
                    Process pro = new Process();
                    // The path is built from the combo text, the same way LoadDriverList derives
                    // names from files.
                    pro.StartInfo = new ProcessStartInfo(Program.Settings.PathDrivers + "\\" + comboBoxDrivers.Text + ".ptd");
                    pro.Start();
                    pro.WaitForExit();
                    driverEdited = true;
                    ShowDriverInfo();
                }
                else
                {
                    // Any button other than the right one loads the driver into DriverEditDialog.
                    // The file is overwritten only when the dialog returns OK.
                    string a = Program.Settings.PathDrivers + "\\" + comboBoxDrivers.Text + ".ptd";
                    SerialDriver d = SerialDriver.LoadFromFile(a);
                    using (TCForms.DriverEditDialog ded = new SCDesigner.App.TCForms.DriverEditDialog(d, properties))
                    {
                        // Anzeigen
                        if (ded.ShowDialog() == DialogResult.OK)
                        {
                            // Datei speichern
                            SerialDriver dr = ded.Driver;
                            dr.Save(a);
                            driverEdited = true;
                            ShowDriverInfo();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Load, launch and save errors from either branch end up in this one message box.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Create a new driver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the catch block can close a writer that was opened
            // before a failure.
            StreamWriter sw = null;
            try
            {
                using (TCForms.DriverCreateDialog cdd = new TCForms.DriverCreateDialog())
                {
                    // Show
                    if (cdd.ShowDialog() == DialogResult.OK)
                    {
                        List<string> l = new List<string>();
                        // Writes a minimal driver template: a [Driver] header section and one
                        // [SendData] command that sends parameter Par1 as raw data. Line breaks in
                        // the description are flattened to spaces, so the Comment entry stays on
                        // one line.
                        l.Add("[Driver]");
                        l.Add("Name=" + cdd.DriverName);
                        l.Add("Date=" + DateTime.Now.ToShortDateString());
                        l.Add("Author=" + cdd.Author);
                        l.Add("Comment=" + cdd.Description.Replace("\r\n", " "));
                        l.Add("");
                        l.Add("[SendData]");
                        l.Add("Info=Sends raw data");
                        l.Add("ID=1");
                        l.Add("SubID=0");
                        l.Add("Par1=Data, Data to be sent to the device");
                        l.Add("Send=#Data(Par1)");
                        // Create file
                        sw = new StreamWriter(Program.Settings.PathDrivers + "\\" + cdd.DriverName + ".ptd");
                        foreach (string s in l)
                        {
                            sw.WriteLine(s);
                        }
                        sw.Close();
                        // Reset driver list
                        LoadDriverList();
                        // The list is reloaded first so the new name exists as an item before it
                        // is selected.
                        comboBoxDrivers.Text = cdd.DriverName;
                    }
                }
            }
            catch (Exception ex)
            {
                if (sw != null)
                    sw.Close();
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Load list of drivers
        /// </summary>
        private void LoadDriverList()
        {
            // Item 0 is always the "(nothing)" placeholder, and file i of the directory listing
            // becomes item i + 1. comboBoxDrivers_SelectedIndexChanged relies on this offset.
            comboBoxDrivers.Items.Clear();
            // Empty
            comboBoxDrivers.Items.Add(new ImageComboItem("(" + RM.GetString("NOTHING") + ")"));
            // Load drivers
            try
            {
                if (Directory.Exists(Program.Settings.PathDrivers))
                {
                    // GetFiles has no pattern, so every file in the folder is listed, not only
                    // .ptd files.
                    string[] fs = Directory.GetFiles(Program.Settings.PathDrivers);
                    for (int i = 0; i < fs.Length; i++)
                    {
                        comboBoxDrivers.Items.Add(new ImageComboItem(Path.GetFileName(fs[i]).Replace(".ptd", ""), -1));
                    }
                }
            }
            catch (Exception)
            {
                // On any listing failure, the combo is reduced to the placeholder alone.
                comboBoxDrivers.Items.Clear();
                comboBoxDrivers.Items.Add(new ImageComboItem("(" + RM.GetString("NOTHING") + ")"));
            }
        }

        /// <summary>
        /// Show driver info
        /// </summary>
        private void ShowDriverInfo()
        {
            SerialDriver drv = null;
            try
            {
                // With no driver file, drv stays null and the label keeps whatever text it had
                // before.
                if (properties.DriverFilename != null && properties.DriverFilename != "")
                    drv = SerialDriver.LoadFromFile(properties.DriverFilename);
            }
            catch (Exception ex)
            {
                // A load failure is reported and also leaves the label unchanged.
                drv = null;
                MessageBox.Show(RM.GetString("ERROR_DRIVER") + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (drv != null)
            {
                labelDriverInfo.Text = "";

                // The serial header is added only if at least one serial field from the driver is
                // non-empty.
                if (drv.Baudrate.Length > 0 || drv.Databits.Length > 0 || drv.Parity.Length > 0 || drv.Stopbits.Length > 0)
                {
                    labelDriverInfo.Text += RM.GetString("SERIAL_PORT_CONFIGURATION") + ":\r\n";
                    if (drv.Baudrate.Length > 0)
                        labelDriverInfo.Text += "- Baudrate: " + drv.Baudrate + "\r\n";
                    // Data bits and stop bits share one line. For example, Databits "8" and
                    // Stopbits "1" give "- Databits: 8, Stopbits: 1".
                    if (drv.Databits.Length > 0)
                        labelDriverInfo.Text += "- Databits: " + drv.Databits + ", ";
                    if (drv.Stopbits.Length > 0)
                        labelDriverInfo.Text += "Stopbits: " + drv.Stopbits + "\r\n";
                    if (drv.Parity.Length > 0)
                        labelDriverInfo.Text += "- Parity: " + drv.Parity + "\r\n";
                }
                if (drv.Comment.Length > 0)
                    labelDriverInfo.Text += "\r\n" + drv.Comment;
                if (drv.ReconnectInterval.Length > 0)
                    labelDriverInfo.Text += "\r\n" + RM.GetString("RECONNECT_INTERVAL1") + " " + drv.ReconnectInterval + " " + RM.GetString("RECONNECT_INTERVAL2");
            }
        }

        /// <summary>
        /// Change in protocol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageComboProtocols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is the reverse of the constructor's mapping; any index other than 1 or 2,
            // including -1, selects TCP.
            if (imageComboProtocols.SelectedIndex == 2)
                properties.Protocol = DeviceSocketType.SerialOverUDP;
            else if (imageComboProtocols.SelectedIndex == 1)
                properties.Protocol = DeviceSocketType.UDP;
            else
                properties.Protocol = DeviceSocketType.TCP;
            // Exactly one of the serial and TCP panels is shown. Reconnect options appear only for
            // TCP, and the local end point option only for UDP.
            panelSerial.Visible = properties.Protocol == DeviceSocketType.SerialOverUDP;
            panelTCP.Visible = (properties.Protocol == DeviceSocketType.UDP || properties.Protocol == DeviceSocketType.TCP);
            panelTCPReconnect.Visible = (properties.Protocol == DeviceSocketType.TCP);
            panelUseLocalEndPoint.Visible = (properties.Protocol == DeviceSocketType.UDP);
        }
        
        /// <summary>
        /// Change in deivce driver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDrivers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The name is stored before resolving the file, so it is set even when no file can be
            // found.
            properties.DriverName = comboBoxDrivers.Text;
            // Edit stays disabled unless a driver file is resolved below.
            btnEdit.Enabled = false;
            try
            {
                if (Directory.Exists(Program.Settings.PathDrivers))
                {
                    // A fresh listing is indexed with SelectedIndex - 1. This relies on the same
                    // folder order as in LoadDriverList. Selecting the placeholder at index 0
                    // reads index -1, which throws; the catch then clears DriverFilename and Edit
                    // stays disabled.
                    string[] fs = Directory.GetFiles(Program.Settings.PathDrivers);
                    properties.DriverFilename = fs[comboBoxDrivers.SelectedIndex - 1];
                    btnEdit.Enabled = true;
                }
            }
            catch (Exception)
            {
                // If the folder does not exist, nothing throws, and DriverFilename keeps its
                // previous value.
                properties.DriverFilename = "";
            }
            ShowDriverInfo();
            // When hosted two levels below a DeviceWizard, the wizard's device name follows the
            // driver name.
            if (Parent != null && Parent.Parent != null && Parent.Parent is TCForms.DeviceWizard)
            {
                TCForms.DeviceWizard dw = (TCForms.DeviceWizard)Parent.Parent;
                dw.DeviceName = properties.DriverName;
            }

            if (DriverFileChangedEvent != null)
                DriverFileChangedEvent(properties.DriverName);
        }

        /// <summary>
        /// Change in baudrate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int v = 0;
            try
            {
                // Text that is not a number, such as an empty selection, stores a baud rate of 0.
                v = int.Parse(comboBoxBaudrate.Text);
            }
            catch (Exception)
            {
                v = 0;
            }
            properties.BaudRate = v;
        }

        /// <summary>
        /// Change in port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void maskedTxtPort_TextChanged(object sender, EventArgs e)
        {
            int v = 0;
            try
            {
                // An empty or non-numeric port stores 0. GetEmptyControlNames only checks the
                // text, not this value.
                v = int.Parse(maskedTxtPort.Text);
            }
            catch (Exception)
            {
                v = 0;
            }
            properties.SendPort = v;
        }

        /// <summary>
        /// Change in portnumber
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPortNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            properties.PortName = comboBoxPortNumber.Text;
        }

        /// <summary>
        /// Change in data bits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownDatabits_ValueChanged(object sender, EventArgs e)
        {
            properties.DataBits = (int)numericUpDownDatabits.Value;
        }

        /// <summary>
        /// Change in stop bits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownStopbits_ValueChanged(object sender, EventArgs e)
        {
            // This mirrors the constructor's mapping, with 0, 1 and 2 giving None, One and Two.
            if (numericUpDownStopbits.Value == 0)
                properties.StopBits = StopBits.None;
            else if (numericUpDownStopbits.Value == 1)
                properties.StopBits = StopBits.One;
            else
                properties.StopBits = StopBits.Two;
        }

        /// <summary>
        /// Change in partiy bits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxParity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 leaves Parity unchanged. Mark and Space cannot be chosen here.
            if (comboBoxParity.SelectedIndex == 0)
                properties.Parity = Parity.None;
            else if (comboBoxParity.SelectedIndex == 1)
                properties.Parity = Parity.Even;
            else if (comboBoxParity.SelectedIndex == 2)
                properties.Parity = Parity.Odd;
        }

        /// <summary>
        /// Change in target address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void maskedTxtIP_TextChanged(object sender, EventArgs e)
        {
            properties.IPAddress = maskedTxtIP.Text;
        }

        /// <summary>
        /// Change in send interval
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownSendInterval_ValueChanged(object sender, EventArgs e)
        {
            // The cast is safe from truncation worries only because the control's Increment and
            // initial value are whole numbers; the same holds for the other numeric handlers
            // below.
            properties.SendInterval = (int)numericUpDownSendInterval.Value;
        }

        /// <summary>
        /// Change in reconnect interval
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownReconnectInterval_ValueChanged(object sender, EventArgs e)
        {
            properties.ReconnectInterval = (int)numericUpDownReconnectInterval.Value;
        }
        
        /// <summary>
        /// Change of reconnect flag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkReconnectOnUsage_CheckedChanged(object sender, EventArgs e)
        {
            properties.ReconnectBeforeUsage = chkReconnectOnUsage.Checked;
            // Keeps the wait time editable only while reconnect-before-usage is checked, as the
            // constructor does.
            numericUpDownWaitTime.Enabled = chkReconnectOnUsage.Checked;
        }

        /// <summary>
        /// Change of wait interval
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownWaitTime_ValueChanged(object sender, EventArgs e)
        {
            // The value is stored even while the control is disabled, so an earlier wait time is
            // kept when the option is turned off.
            properties.ReconnectBeforeUsageWaitTime = (int)numericUpDownWaitTime.Value;
        }

        /// <summary>
        /// Change of reconnect after usage flag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkReconnectAfterUsage_CheckedChanged(object sender, EventArgs e)
        {
            properties.ReconnectAfterUsage = chkReconnectAfterUsage.Checked;
        }
        
        /// <summary>
        /// Change of use local endpoint flag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUseLocalEndPoint_CheckedChanged(object sender, EventArgs e)
        {
            // Stored for every protocol, although the checkbox is only visible for UDP.
            properties.UseLocalEndPoint = chkUseLocalEndPoint.Checked;
        }
    }
}
