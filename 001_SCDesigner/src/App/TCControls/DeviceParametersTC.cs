/*
 * Edits the communication settings of one device object: master or slave role, socket protocol
 * (TCP, UDP or RS232), serial port parameters, and network address, port and send interval. The
 * constructor loads the device's current values into the controls. Each control's change handler,
 * wired in InitializeComponent, writes its value straight back to the same device object, so edits
 * are applied as they happen rather than on a save step. The protocol combo decides which of two
 * panels, placed at the same position, is shown. GetEmptyControlNames reports required network
 * fields that are still blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using SharedLibrary;
using SharedLibrary.Devices;
using System.IO.Ports;

using SharedLibrary.Controls;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Dieses User Control dient zur Parametrierung der Kommunikationsschnittstelle von Geräten.
    /// </summary>
    public class DeviceParametersTC : UserControl, IParameterControl
    {
        #region Felder
        /// <summary>
        /// This is cast to IxvaraNetworkDevice and IxvaraNetworkAndRS232Device throughout, so a
        /// device that does not derive from both throws InvalidCastException.
        /// </summary>
        private DeviceTouchControlRemote properties;

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panelTCP;
        private MaskedTextBox maskedTxtPort;
        private Label label9;
        private Label label10;
        private Label label7;
        private Label label8;
        private NumericUpDown numericUpDownSendInterval;
        private Panel panelSerial;
        private NumericUpDown numericUpDownStopbits;
        private Label label6;
        private NumericUpDown numericUpDownDatabits;
        private ImageCombo comboBoxPortNumber;
        private Label label5;
        private ImageCombo comboBoxBaudrate;
        private Label label4;
        private Label label2;
        private ImageCombo comboBoxParity;
        private Label label3;
        private Label label11;
        /// <summary>
        /// Item order matters: index 0 is TCP, 1 is UDP and 2 is RS232, both in the constructor and
        /// in imageComboProtocols_SelectedIndexChanged.
        /// </summary>
        private ImageCombo imageComboProtocols;
        private Label label1;
        private RadioButton radioBtnSlave;
        private RadioButton radioBtnMaster;
        private IPTextbox maskedTxtIP;
        #endregion

        /// <summary>
        /// Standardkonstruktor für Remotecontrols:
        /// Initialisierung der Komponenten.
        /// </summary>
        public DeviceParametersTC(DeviceTouchControlRemote props)
            : base()
        {
            this.InitializeComponent();
            // Must be assigned before any control value is set below, because setting a value
            // raises the wired change handlers, which dereference properties.
            this.properties = props;

            //Combobox mit Parity einrichten:
            this.comboBoxParity.Items.Clear();
            // These RM strings replace the designer items and are the exact texts
            // comboBoxParity_SelectedIndexChanged compares against, so both places must use the
            // same keys.
            this.comboBoxParity.Items.Add(SharedLibrary.Components.RM.GetString("NONE"));
            this.comboBoxParity.Items.Add(SharedLibrary.Components.RM.GetString("EVEN"));
            this.comboBoxParity.Items.Add(SharedLibrary.Components.RM.GetString("ODD"));

            // Both panels share one spot; only the one matching the protocol is made visible, so
            // they never overlap on screen.
            this.panelSerial.Location = this.panelTCP.Location = new Point(0, 58);
            this.Size = new Size(this.Size.Width, 173);           

            // radiobuttons setzen
            this.radioBtnMaster.Checked = props.IsMaster;
            // Set explicitly because CheckedChanged does not fire when IsMaster already equals the
            // designer default of true, and the slave button has no handler of its own.
            this.radioBtnSlave.Checked = !this.radioBtnMaster.Checked;

            // Protokoll
            if (((IxvaraNetworkDevice)props).Protocol == DeviceSocketType.TCP)
                this.imageComboProtocols.SelectedIndex = 0;
            else if (((IxvaraNetworkDevice)props).Protocol == DeviceSocketType.UDP)
                this.imageComboProtocols.SelectedIndex = 1;
            else
                this.imageComboProtocols.SelectedIndex = 2;

            //Paramter des Seriellen Ports setzen:
            this.comboBoxBaudrate.Text = ((IxvaraNetworkAndRS232Device)props).BaudRate.ToString();

            // Der Port der an den tc geschickt wird
            this.comboBoxPortNumber.Text = ((IxvaraNetworkAndRS232Device)props).PortName;

            //Werte am Rand der Numericupdown anpassen.
            if (((IxvaraNetworkAndRS232Device)props).DataBits < (int)this.numericUpDownDatabits.Minimum)
                ((IxvaraNetworkAndRS232Device)props).DataBits = (int)this.numericUpDownDatabits.Minimum;
            else if (((IxvaraNetworkAndRS232Device)props).DataBits > (int)this.numericUpDownDatabits.Maximum)
                ((IxvaraNetworkAndRS232Device)props).DataBits = (int)this.numericUpDownDatabits.Maximum;

            // Safe to assign only after the clamp above, since a NumericUpDown value outside
            // Minimum to Maximum (5 to 8 here) throws; a stored 9 becomes 8 on the device as well
            // as in the spinner.
            this.numericUpDownDatabits.Value = ((IxvaraNetworkAndRS232Device)props).DataBits;



            this.comboBoxParity.Text = ((IxvaraNetworkAndRS232Device)props).Parity.ToString();

            // StopBits None maps to 0 and One to 1; any other value, including OnePointFive, is
            // shown as 2, which numericUpDownStopbits_ValueChanged reads back as Two.
            if (((IxvaraNetworkAndRS232Device)props).StopBits == StopBits.None)
                this.numericUpDownStopbits.Value = 00;
            else if (((IxvaraNetworkAndRS232Device)props).StopBits == StopBits.One)
                this.numericUpDownStopbits.Value = 01;
            else
                this.numericUpDownStopbits.Value = 02;

            //Paramter des TCP Ports setzen:
            this.maskedTxtIP.Text = ((IxvaraNetworkDevice)props).IPAddress;
            // Setting the text raises maskedTxtPort_TextChanged, which parses it back into
            // SendPort.
            this.maskedTxtPort.Text = ((IxvaraNetworkDevice)props).SendPort.ToString();

            // Same clamp-and-write-back as for data bits, so the Value assignment below stays
            // within the spinner's range.
            if (((IxvaraNetworkDevice)props).SendInterval < this.numericUpDownSendInterval.Minimum)
                ((IxvaraNetworkDevice)props).SendInterval = (int)this.numericUpDownSendInterval.Minimum;
            else if (((IxvaraNetworkDevice)props).SendInterval > this.numericUpDownSendInterval.Maximum)
                ((IxvaraNetworkDevice)props).SendInterval = (int)this.numericUpDownSendInterval.Maximum;

            this.numericUpDownSendInterval.Value = ((IxvaraNetworkDevice)props).SendInterval;
        }

        /// <summary>
        /// Returns display names of required fields that are empty, only for TCP or UDP; RS232
        /// always yields an empty list, and an empty list means nothing is missing.
        /// </summary>
        public List<string> GetEmptyControlNames()
        {
            List<string> list = new List<string>();
            if (((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.TCP || ((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.UDP)
            {
                // The IP address is required only for a non-master device, matching the rule that
                // enables the IP field.
                if (((IxvaraNetworkDevice)properties).IPAddress == "" && !properties.IsMaster)
                    list.Add("IP-Adresse");
                // Checks the box text, not SendPort, because an empty text is stored as port 0.
                if (this.maskedTxtPort.Text == "")
                    list.Add("Port");
            }

            return list;
        }

        /// <summary>
        /// Liefert das TC.
        /// </summary>
        public IxvaraDevice Properties
        {
            // Returns the edited device object itself, so callers see every change the handlers
            // have already written.
            get { return properties; }
        }

        private void imageComboProtocols_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((IxvaraNetworkDevice)properties).Protocol = DeviceSocketType.TCP;
            // TCP is set first as the fallback, so any index other than 1 or 2, including -1 when
            // nothing is selected, leaves TCP.
            if (imageComboProtocols.SelectedIndex == 1)
                ((IxvaraNetworkDevice)properties).Protocol = DeviceSocketType.UDP;
            else if (imageComboProtocols.SelectedIndex == 2)
                ((IxvaraNetworkDevice)properties).Protocol = DeviceSocketType.RS232;

            // Exactly one panel is visible, since Protocol was just set to one of the three
            // values; for example, index 2 gives RS232, which shows the serial panel and hides the
            // TCP panel.
            this.panelTCP.Visible = (((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.TCP || ((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.UDP);
            this.panelSerial.Visible = (((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.RS232);
            // The IP field is editable for TCP in the master role and whenever the device is not
            // master, where GetEmptyControlNames requires it. The same rule is repeated
            // in radioBtnMaster_CheckedChanged, so keep the two in sync.
            this.maskedTxtIP.Enabled = (((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.TCP && properties.IsMaster) || !properties.IsMaster;
        }

        /// <summary>
        /// Only the master button has a handler, so this method alone drives IsMaster for both
        /// buttons.
        /// </summary>
        private void radioBtnMaster_CheckedChanged(object sender, EventArgs e)
        {
            this.radioBtnSlave.Checked = !this.radioBtnMaster.Checked;
            this.properties.IsMaster = this.radioBtnMaster.Checked;
            // For example, UDP as master disables the IP field, while any protocol as slave
            // enables it.
            this.maskedTxtIP.Enabled = (((IxvaraNetworkDevice)properties).Protocol == DeviceSocketType.TCP && properties.IsMaster) || !properties.IsMaster;
        }



        //PORT NAME
        private void comboBoxPortNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((IxvaraNetworkAndRS232Device)properties).PortName = this.comboBoxPortNumber.Text;
        }

        //BAUDRATE
        private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text that is not a whole number, including an empty text when nothing is selected,
            // makes int.Parse throw and stores 0; "9600" stores 9600.
            int tmp = 0;
            try
            {
                tmp = int.Parse(this.comboBoxBaudrate.Text);
            }
            catch (Exception) { tmp = 0; }

            ((IxvaraNetworkAndRS232Device)properties).BaudRate = tmp;
        }

        //DataBits
        private void numericUpDownDatabits_ValueChanged(object sender, EventArgs e)
        {
            ((IxvaraNetworkAndRS232Device)properties).DataBits = (int)this.numericUpDownDatabits.Value;
        }

        //Parity
        private void comboBoxParity_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A text matching none of the three RM strings leaves Parity unchanged.
            if (this.comboBoxParity.Text == SharedLibrary.Components.RM.GetString("NONE"))
                ((IxvaraNetworkAndRS232Device)properties).Parity = Parity.None;
            else if (this.comboBoxParity.Text == SharedLibrary.Components.RM.GetString("EVEN"))
                ((IxvaraNetworkAndRS232Device)properties).Parity = Parity.Even;
            else if (this.comboBoxParity.Text == SharedLibrary.Components.RM.GetString("ODD"))
                ((IxvaraNetworkAndRS232Device)properties).Parity = Parity.Odd;

        }

        //Stopbits
        private void numericUpDownStopbits_ValueChanged(object sender, EventArgs e)
        {
            // 0 maps to None and 1 to One; any other value, which can only be 2 given the spinner
            // maximum, maps to Two.
            if (this.numericUpDownStopbits.Value == 00)
                ((IxvaraNetworkAndRS232Device)properties).StopBits = StopBits.None;
            else if (this.numericUpDownStopbits.Value == 01)
                ((IxvaraNetworkAndRS232Device)properties).StopBits = StopBits.One;
            else
                ((IxvaraNetworkAndRS232Device)properties).StopBits = StopBits.Two;
        }

        //IP ADRESSE
        private void maskedTxtIP_TextChanged(object sender, EventArgs e)
        {
            ((IxvaraNetworkDevice)properties).IPAddress = this.maskedTxtIP.Text;
        }

        private void maskedTxtPort_TextChanged(object sender, EventArgs e)
        {
            // Empty or non-numeric text stores 0 instead of throwing, so typing in the box never
            // fails.
            int tmp = 0;
            try
            {
                tmp = int.Parse(maskedTxtPort.Text);
            }
            catch (Exception) { tmp = 0; }

            ((IxvaraNetworkDevice)properties).SendPort = tmp;
        }

        //INTERVALL
        private void numericUpDownSendInterval_ValueChanged(object sender, EventArgs e)
        {
            ((IxvaraNetworkDevice)properties).SendInterval = (int)Math.Min(numericUpDownSendInterval.Value, int.MaxValue);
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Wires all change handlers, so they are already live when the constructor loads the
        /// device values; it also fixes the ranges used there: data bits 5 to 8, stop bits up to 2,
        /// and a send interval stepping by 10 from a default of 60.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceParametersTC));
            this.panelTCP = new System.Windows.Forms.Panel();
            this.maskedTxtIP = new SharedLibrary.Controls.IPTextbox();
            this.maskedTxtPort = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownSendInterval = new System.Windows.Forms.NumericUpDown();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.numericUpDownStopbits = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownDatabits = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPortNumber = new SharedLibrary.Controls.ImageCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new SharedLibrary.Controls.ImageCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxParity = new SharedLibrary.Controls.ImageCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.imageComboProtocols = new SharedLibrary.Controls.ImageCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.radioBtnSlave = new System.Windows.Forms.RadioButton();
            this.radioBtnMaster = new System.Windows.Forms.RadioButton();
            this.panelTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).BeginInit();
            this.panelSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTCP
            // 
            this.panelTCP.Controls.Add(this.maskedTxtIP);
            this.panelTCP.Controls.Add(this.maskedTxtPort);
            this.panelTCP.Controls.Add(this.label9);
            this.panelTCP.Controls.Add(this.label10);
            this.panelTCP.Controls.Add(this.label7);
            this.panelTCP.Controls.Add(this.label8);
            this.panelTCP.Controls.Add(this.numericUpDownSendInterval);
            resources.ApplyResources(this.panelTCP, "panelTCP");
            this.panelTCP.Name = "panelTCP";
            // 
            // maskedTxtIP
            // 
            resources.ApplyResources(this.maskedTxtIP, "maskedTxtIP");
            this.maskedTxtIP.Name = "maskedTxtIP";
            this.maskedTxtIP.TextChanged += new System.EventHandler(this.maskedTxtIP_TextChanged);
            // 
            // maskedTxtPort
            // 
            resources.ApplyResources(this.maskedTxtPort, "maskedTxtPort");
            this.maskedTxtPort.Name = "maskedTxtPort";
            this.maskedTxtPort.ForeColor = System.Drawing.Color.Black;
            this.maskedTxtPort.TextChanged += new System.EventHandler(this.maskedTxtPort_TextChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numericUpDownSendInterval
            // 
            this.numericUpDownSendInterval.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownSendInterval, "numericUpDownSendInterval");
            this.numericUpDownSendInterval.Maximum = new decimal(new int[] {
            276447232,
            23283,
            0,
            0});
            this.numericUpDownSendInterval.Name = "numericUpDownSendInterval";
            this.numericUpDownSendInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownSendInterval.ValueChanged += new System.EventHandler(this.numericUpDownSendInterval_ValueChanged);
            // 
            // panelSerial
            // 
            this.panelSerial.Controls.Add(this.numericUpDownStopbits);
            this.panelSerial.Controls.Add(this.label6);
            this.panelSerial.Controls.Add(this.numericUpDownDatabits);
            this.panelSerial.Controls.Add(this.comboBoxPortNumber);
            this.panelSerial.Controls.Add(this.label5);
            this.panelSerial.Controls.Add(this.comboBoxBaudrate);
            this.panelSerial.Controls.Add(this.label4);
            this.panelSerial.Controls.Add(this.label2);
            this.panelSerial.Controls.Add(this.comboBoxParity);
            this.panelSerial.Controls.Add(this.label3);
            resources.ApplyResources(this.panelSerial, "panelSerial");
            this.panelSerial.Name = "panelSerial";
            // 
            // numericUpDownStopbits
            // 
            resources.ApplyResources(this.numericUpDownStopbits, "numericUpDownStopbits");
            this.numericUpDownStopbits.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownStopbits.Name = "numericUpDownStopbits";
            this.numericUpDownStopbits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStopbits.ValueChanged += new System.EventHandler(this.numericUpDownStopbits_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numericUpDownDatabits
            // 
            resources.ApplyResources(this.numericUpDownDatabits, "numericUpDownDatabits");
            this.numericUpDownDatabits.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownDatabits.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownDatabits.Name = "numericUpDownDatabits";
            this.numericUpDownDatabits.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownDatabits.ValueChanged += new System.EventHandler(this.numericUpDownDatabits_ValueChanged);
            // 
            // comboBoxPortNumber
            // 
            this.comboBoxPortNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPortNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortNumber.FormattingEnabled = true;
            this.comboBoxPortNumber.Items.AddRange(new object[] {
            resources.GetString("comboBoxPortNumber.Items"),
            resources.GetString("comboBoxPortNumber.Items1"),
            resources.GetString("comboBoxPortNumber.Items2"),
            resources.GetString("comboBoxPortNumber.Items3"),
            resources.GetString("comboBoxPortNumber.Items4"),
            resources.GetString("comboBoxPortNumber.Items5"),
            resources.GetString("comboBoxPortNumber.Items6"),
            resources.GetString("comboBoxPortNumber.Items7"),
            resources.GetString("comboBoxPortNumber.Items8")});
            resources.ApplyResources(this.comboBoxPortNumber, "comboBoxPortNumber");
            this.comboBoxPortNumber.Name = "comboBoxPortNumber";
            this.comboBoxPortNumber.SelectedIndexChanged += new System.EventHandler(this.comboBoxPortNumber_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Items.AddRange(new object[] {
            resources.GetString("comboBoxBaudrate.Items"),
            resources.GetString("comboBoxBaudrate.Items1"),
            resources.GetString("comboBoxBaudrate.Items2"),
            resources.GetString("comboBoxBaudrate.Items3"),
            resources.GetString("comboBoxBaudrate.Items4"),
            resources.GetString("comboBoxBaudrate.Items5"),
            resources.GetString("comboBoxBaudrate.Items6"),
            resources.GetString("comboBoxBaudrate.Items7")});
            resources.ApplyResources(this.comboBoxBaudrate, "comboBoxBaudrate");
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Items.AddRange(new object[] {
            resources.GetString("comboBoxParity.Items"),
            resources.GetString("comboBoxParity.Items1"),
            resources.GetString("comboBoxParity.Items2")});
            resources.ApplyResources(this.comboBoxParity, "comboBoxParity");
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // imageComboProtocols
            // 
            this.imageComboProtocols.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboProtocols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboProtocols.FormattingEnabled = true;
            this.imageComboProtocols.Items.AddRange(new object[] {
            resources.GetString("imageComboProtocols.Items"),
            resources.GetString("imageComboProtocols.Items1"),
            resources.GetString("imageComboProtocols.Items2")});
            resources.ApplyResources(this.imageComboProtocols, "imageComboProtocols");
            this.imageComboProtocols.Name = "imageComboProtocols";
            this.imageComboProtocols.SelectedIndexChanged += new System.EventHandler(this.imageComboProtocols_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioBtnSlave
            // 
            resources.ApplyResources(this.radioBtnSlave, "radioBtnSlave");
            this.radioBtnSlave.Name = "radioBtnSlave";
            this.radioBtnSlave.UseVisualStyleBackColor = true;
            // 
            // radioBtnMaster
            // 
            resources.ApplyResources(this.radioBtnMaster, "radioBtnMaster");
            this.radioBtnMaster.Checked = true;
            this.radioBtnMaster.Name = "radioBtnMaster";
            this.radioBtnMaster.TabStop = true;
            this.radioBtnMaster.UseVisualStyleBackColor = true;
            this.radioBtnMaster.CheckedChanged += new System.EventHandler(this.radioBtnMaster_CheckedChanged);
            // 
            // DeviceParametersTC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelTCP);
            this.Controls.Add(this.panelSerial);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.radioBtnMaster);
            this.Controls.Add(this.imageComboProtocols);
            this.Controls.Add(this.radioBtnSlave);
            this.Name = "DeviceParametersTC";
            this.panelTCP.ResumeLayout(false);
            this.panelTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).EndInit();
            this.panelSerial.ResumeLayout(false);
            this.panelSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
