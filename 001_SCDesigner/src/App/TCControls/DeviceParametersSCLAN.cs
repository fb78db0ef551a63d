/*
 * Edits a DeviceLANDMX512InOut connection setup for TCP, UDP or RS-232 serial, using three panels
 * in one user control. The constructor places the panels on top of each other, and only one is
 * visible at a time. It then pushes the stored values into the controls. The designer has already
 * wired the change handlers, so each of those assignments also runs a handler that writes the
 * value back into the same object. After that, each user edit goes straight from a control handler
 * into properties. The TCP and UDP panels share IPAddress, SendPort and SendInterval, so switching
 * protocol copies the shared values into whichever panel becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Devices;
using SharedLibrary.Controls;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;


namespace SCDesigner.App.TCControls
{
    public partial class DeviceParametersSCLAN : UserControl, IParameterControl
    {
        public DeviceParametersSCLAN(DeviceLANDMX512InOut props)
        {
            InitializeComponent();

            properties = props;

            // The designer items are replaced with localized texts.
            // comboBoxParity_SelectedIndexChanged compares against the same lookups, so both
            // places must use the same keys.
            comboBoxParity.Items.Clear();
            comboBoxParity.Items.Add(Components.RM.GetString("NONE"));
            comboBoxParity.Items.Add(Components.RM.GetString("EVEN"));
            comboBoxParity.Items.Add(Components.RM.GetString("ODD"));

            // Stacking all three panels at one spot lets the protocol switch show one at a time
            // without moving anything.
            panelSerial.Location = panelTCP.Location = panelUDP.Location = new System.Drawing.Point(0, 30);
            this.Size = new System.Drawing.Size(this.Size.Width, 115);

            // Setting SelectedIndex fires imageComboProtocols_SelectedIndexChanged, which works
            // out Protocol again from the item text, toggles the panels and fills the IP and port
            // boxes. The index order chosen here therefore has to match the item texts that
            // handler tests.
            if (properties.Protocol == DeviceSocketType.RS232)
                imageComboProtocols.SelectedIndex = 2;
            else if (properties.Protocol == DeviceSocketType.LANUDP)
                imageComboProtocols.SelectedIndex = 1;
            else
                imageComboProtocols.SelectedIndex = 0;

            comboBoxBaudrate.Text = properties.BaudRate.ToString();
            comboBoxPortNumber.Text = properties.PortName;
            // NumericUpDown.Value throws when given a number outside Minimum..Maximum, so the
            // stored value is clamped first. With the designer limits of 5 to 8, DataBits 9
            // becomes 8 and 3 becomes 5.
            if (properties.DataBits < numericUpDownDatabits.Minimum)
                properties.DataBits = (int)numericUpDownDatabits.Minimum;
            else if (properties.DataBits > numericUpDownDatabits.Maximum)
                properties.DataBits = (int)numericUpDownDatabits.Maximum;
            numericUpDownDatabits.Value = (decimal)properties.DataBits;
            comboBoxParity.Text = properties.Parity.ToString();
            // Any value other than 0 or One lands on 2. For example, OnePointFive is shown as 2,
            // and since that changes the control from its designer value of 1, the change handler
            // stores Two back.
            if ((int)properties.StopBits == 0)
                numericUpDownStopbits.Value = 0;
            else if (properties.StopBits == StopBits.One)
                numericUpDownStopbits.Value = 1;
            else
                numericUpDownStopbits.Value = 2;

            // Both panels get the same address and port. Each assignment fires its TextChanged
            // handler, which writes the text, parsed where needed, back into properties.
            maskedTxtTCPIP.Text = maskedTxtUDPIP.Text = properties.IPAddress;
            maskedTxtTCPPort.Text = maskedTxtUDPPort.Text = properties.SendPort.ToString();
            maskedTxtUDPReceivePort.Text = properties.ReceivePort.ToString();
            // The value is clamped against the TCP control's limits only, and then both interval
            // controls take it. The designer gives both controls the same Maximum and Increment.
            if (properties.SendInterval < numericUpDownTCPSendInterval.Minimum)
                properties.SendInterval = (int)numericUpDownTCPSendInterval.Minimum;
            else if (properties.SendInterval > numericUpDownTCPSendInterval.Maximum)
                properties.SendInterval = (int)numericUpDownTCPSendInterval.Maximum;
            numericUpDownTCPSendInterval.Value = numericUpDownUDPSendInterval.Value = (decimal)properties.SendInterval;
            chkUDPAutomaticRequest.Checked = props.AutomaticRequest;
        }

        #region IParameterControl Members

        /// <summary>
        /// Lists display names of required inputs left blank for the current protocol. RS-232 has
        /// no checks here and yields an empty list. The address is read from properties, which the
        /// IP boxes keep in step, while the ports are read from the text boxes.
        /// </summary>
        public List<string> GetEmptyControlNames()
        {
            List<string> retList = new List<string>();

            if (properties.Protocol == DeviceSocketType.LANTCP)
            {
                if (properties.IPAddress == "")
                {
                    retList.Add("IP-Adresse");
                }
                if (maskedTxtTCPPort.Text == "")
                {
                    retList.Add("Port");
                }
            }
            else if (properties.Protocol == DeviceSocketType.LANUDP)
            {
                if (properties.IPAddress == "")
                {
                    retList.Add("IP-Adresse");
                }
                if (maskedTxtUDPPort.Text == "")
                {
                    retList.Add("Port");
                }
                if (maskedTxtUDPReceivePort.Text == "")
                {
                    retList.Add("Empfangsport");
                }
            }

            return retList;
        }

        public IxvaraDevice Properties
        {
            get { return properties; }
        }

        #endregion

        DeviceLANDMX512InOut properties = null;

        /// <summary>
        /// Maps by item text, not by index: anything other than TCP or UDP becomes RS232. Copying
        /// the shared address and send port again keeps the newly shown panel in step with edits
        /// made on the other panel.
        /// </summary>
        private void imageComboProtocols_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (imageComboProtocols.Text == "TCP")
                properties.Protocol = DeviceSocketType.LANTCP;
            else if (imageComboProtocols.Text == "UDP")
                properties.Protocol = DeviceSocketType.LANUDP;
            else
                properties.Protocol = DeviceSocketType.RS232;

            panelSerial.Visible = (properties.Protocol == DeviceSocketType.RS232);
            panelTCP.Visible = (properties.Protocol == DeviceSocketType.LANTCP);
            panelUDP.Visible = (properties.Protocol == DeviceSocketType.LANUDP);
            maskedTxtTCPIP.Text = maskedTxtUDPIP.Text = properties.IPAddress;
            maskedTxtTCPPort.Text = maskedTxtUDPPort.Text = properties.SendPort.ToString();
        }

        private void comboBoxPortNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            properties.PortName = comboBoxPortNumber.Text;
        }

        /// <summary>
        /// int.Parse throws on empty or non-numeric text, and the catch turns that into 0. For
        /// example, a box with no selection has empty text and stores BaudRate 0.
        /// </summary>
        private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int value = 0;

            try
            {
                value = int.Parse(comboBoxBaudrate.Text);
            }
            catch (Exception) { value = 0; }

            properties.BaudRate = value;
        }

        private void numericUpDownDatabits_ValueChanged(object sender, EventArgs e)
        {
            properties.DataBits = (int)numericUpDownDatabits.Value;
        }

        /// <summary>
        /// Text that matches none of the three localized strings leaves Parity unchanged.
        /// </summary>
        private void comboBoxParity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxParity.Text == Components.RM.GetString("NONE"))
                properties.Parity = Parity.None;
            else if (comboBoxParity.Text == Components.RM.GetString("EVEN"))
                properties.Parity = Parity.Even;
            else if (comboBoxParity.Text == Components.RM.GetString("ODD"))
                properties.Parity = Parity.Odd;
        }

        /// <summary>
        /// Maps 0 to None, 1 to One, and anything higher to Two; the designer caps the control at
        /// 2.
        /// </summary>
        private void numericUpDownStopbits_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownStopbits.Value == 0)
                properties.StopBits = StopBits.None;
            else if (numericUpDownStopbits.Value == 1)
                properties.StopBits = StopBits.One;
            else
                properties.StopBits = StopBits.Two;
        }

        /// <summary>
        /// The TCP and UDP address boxes both write the one IPAddress, so the most recent edit in
        /// either box wins.
        /// </summary>
        private void maskedTxtTCPIP_TextChanged(object sender, EventArgs e)
        {
            properties.IPAddress = maskedTxtTCPIP.Text;
        }

        /// <summary>
        /// Empty or unparsable text stores SendPort 0. The UDP port box writes the same SendPort.
        /// </summary>
        private void maskedTxtTCPPort_TextChanged(object sender, EventArgs e)
        {
            int value = 0;

            try
            {
                value = int.Parse(maskedTxtTCPPort.Text);
            }
            catch (Exception) { value = 0; }

            properties.SendPort = value;
        }

        /// <summary>
        /// Shares SendInterval with the UDP interval control, so the most recent change in either
        /// control is kept.
        /// </summary>
        private void numericUpDownTCPSendInterval_ValueChanged(object sender, EventArgs e)
        {
            properties.SendInterval = (int)numericUpDownTCPSendInterval.Value;
        }

        private void maskedTxtUDPIP_TextChanged(object sender, EventArgs e)
        {
            properties.IPAddress = maskedTxtUDPIP.Text;
        }

        private void maskedTxtUDPPort_TextChanged(object sender, EventArgs e)
        {
            int value = 0;

            try
            {
                value = int.Parse(maskedTxtUDPPort.Text);
            }
            catch (Exception) { value = 0; }

            properties.SendPort = value;
        }

        private void numericUpDownUDPSendInterval_ValueChanged(object sender, EventArgs e)
        {
            properties.SendInterval = (int)numericUpDownUDPSendInterval.Value;
        }

        private void chkUDPAutomaticRequest_CheckedChanged_1(object sender, EventArgs e)
        {
            properties.AutomaticRequest = chkUDPAutomaticRequest.Checked;
        }

        /// <summary>
        /// The receive port exists only on the UDP panel. Text that does not parse stores
        /// ReceivePort 0.
        /// </summary>
        private void maskedTxtUDPReceivePort_TextChanged(object sender, EventArgs e)
        {
            int value = 0;

            try
            {
                value = int.Parse(maskedTxtUDPReceivePort.Text);
            }
            catch (Exception) { value = 0; }

            properties.ReceivePort = value;
        }
    }
}
