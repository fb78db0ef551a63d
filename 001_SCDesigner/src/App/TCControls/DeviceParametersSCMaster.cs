/*
 * A WinForms user control that edits a master device's connection settings (protocol, serial
 * parameters, IP address, port, send interval) and lets the user switch the device's concrete
 * type. The constructor copies the device's values into the controls. Data bits and send interval
 * are clamped to the up-down ranges, and the clamped values are written back to the device. Each
 * change handler writes its control's value straight into the held device object. The type radio
 * buttons replace that object with a new instance that carries the old settings, so callers must
 * read Properties after editing rather than keep the object they passed in.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections.Generic;

using SharedLibrary.Components;
using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
	public class DeviceParametersSCMaster : UserControl, IParameterControl
	{
		private DeviceMasterBase properties;

		System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private SharedLibrary.Controls.ImageCombo imageComboProtocols;
		private System.Windows.Forms.Panel panelSerial;
		private System.Windows.Forms.NumericUpDown numericUpDownStopbits;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDownDatabits;
		private SharedLibrary.Controls.ImageCombo comboBoxPortNumber;
		private System.Windows.Forms.Label label5;
		private SharedLibrary.Controls.ImageCombo comboBoxBaudrate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private SharedLibrary.Controls.ImageCombo comboBoxParity;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panelTCP;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericUpDownSendInterval;
		private System.Windows.Forms.MaskedTextBox maskedTxtPort;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private SharedLibrary.Controls.IPTextbox maskedTxtIP;
		private System.Windows.Forms.Panel panelType;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton chk16;
		private System.Windows.Forms.RadioButton chk4;
		private System.Windows.Forms.RadioButton chkLite;
		private System.Windows.Forms.Label label11;

		public DeviceParametersSCMaster(DeviceMasterBase props, bool enableCheckboxes)
		{
			InitializeComponent();

			this.properties = props;
			panelType.Enabled = enableCheckboxes;
			if(props is DeviceMasterLite)
				this.chkLite.Checked = true;
			else if (props is SharedLibrary.Devices.DeviceMaster4)
				this.chk4.Checked = true;
			else
				this.chk16.Checked = true;

			// Checking chk4 or chk16 above fires its handler, which can swap properties for a
			// fresh copy when the panel is enabled; reassigning here keeps the caller's own
			// object.
			this.properties = props;
			
			// serial port settings
			this.comboBoxParity.Items.Clear();
			this.comboBoxParity.Items.Add(RM.GetString("NONE"));
			this.comboBoxParity.Items.Add(RM.GetString("EVEN"));
			this.comboBoxParity.Items.Add(RM.GetString("ODD"));		

			// network settings 
			this.panelTCP.Location = panelSerial.Location;
			// panelTCP now sits exactly over panelSerial and only one is visible at a time, so a
			// single fixed height fits both.
			this.Size = new System.Drawing.Size(this.Size.Width, 145);

			// Index 2 is serial, 1 is UDP and 0 is TCP. Setting the index fires the protocol
			// handler, which sets Protocol again and shows the matching panel.
			if(props.Protocol == DeviceSocketType.Serial)
				this.imageComboProtocols.SelectedIndex = 2;
			else
				if(props.Protocol == DeviceSocketType.UDP)
					this.imageComboProtocols.SelectedIndex = 1;
			else
				this.imageComboProtocols.SelectedIndex = 0;
			
			this.comboBoxBaudrate.Text = props.BaudRate.ToString();
			this.comboBoxPortNumber.Text = props.PortName;
			
			// Assigning a NumericUpDown value outside Minimum..Maximum throws, so out-of-range
			// values are clamped first. For example, 9 data bits becomes the maximum of 8 and is
			// stored back on the device.
			if (props.DataBits<numericUpDownDatabits.Minimum)
				props.DataBits=(int)numericUpDownDatabits.Minimum;
			else if (props.DataBits>numericUpDownDatabits.Maximum)
				props.DataBits=(int)numericUpDownDatabits.Maximum;
			numericUpDownDatabits.Value=props.DataBits;

			// Any parity other than None or Even shows as Odd. Selecting it fires the parity
			// handler, which then stores Odd on the device.
			if (props.Parity==Parity.None)
				this.comboBoxParity.SelectedIndex = 0;
			else if (props.Parity==Parity.Even)
				this.comboBoxParity.SelectedIndex = 1;
			else
				this.comboBoxParity.SelectedIndex = 2;

			// Any stop-bit setting other than None or One, such as OnePointFive, shows as 2 and is
			// stored back as Two by the value-changed handler.
			if (props.StopBits==StopBits.None)
				this.numericUpDownStopbits.Value = 0;
			else if (props.StopBits==StopBits.One)
				this.numericUpDownStopbits.Value = 1;
			else
				this.numericUpDownStopbits.Value = 2;

			this.maskedTxtIP.Text = props.IPAddress;
			this.maskedTxtPort.Text = props.SendPort.ToString();
			
			// Clamped for the same reason as the data bits.
			if (props.SendInterval<numericUpDownSendInterval.Minimum)
				props.SendInterval=(int)numericUpDownSendInterval.Minimum;
			else if (props.SendInterval>numericUpDownSendInterval.Maximum)
				props.SendInterval=(int)numericUpDownSendInterval.Maximum;
			this.numericUpDownSendInterval.Value = props.SendInterval;
			
		}

		/// <summary>
		/// Only TCP and UDP are checked, so serial devices always get an empty list. The IP is read
		/// from the device object, while the port is read from the text box.
		/// </summary>
		public List<string> GetEmptyControlNames()
		{
			List<string> list = new List<string>();
			if (properties.Protocol == DeviceSocketType.TCP || properties.Protocol == DeviceSocketType.UDP)
			{
				if (properties.IPAddress == "" ) list.Add("IP-Adresse");
				if (maskedTxtPort.Text == "" ) list.Add("Port");
			}
			return list;
		}

		/// <summary>
		/// Returns the current object, which differs from the constructor argument once the type
		/// has been switched.
		/// </summary>
		public IxvaraDevice Properties
		{
			get { return this.properties; }
		}

		/// <summary>
		/// Matches the item text, so any text other than TCP or UDP selects serial.
		/// </summary>
		private void imageComboProtocols_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.imageComboProtocols.Text == "TCP")
				properties.Protocol = DeviceSocketType.TCP;
			else
				if(this.imageComboProtocols.Text == "UDP")
					properties.Protocol = DeviceSocketType.UDP;
			else
				properties.Protocol = DeviceSocketType.Serial;

			this.panelTCP.Visible = properties.Protocol == DeviceSocketType.TCP || properties.Protocol == DeviceSocketType.UDP;
			this.panelSerial.Visible = properties.Protocol == DeviceSocketType.Serial;
		}

		private void comboBoxPortNumber_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			properties.PortName = this.comboBoxPortNumber.Text;
		}

		private void comboBoxBaudrate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int baudrate = 0;
			// Any text that does not parse becomes a baud rate of 0.
			try{baudrate = System.Int32.Parse(this.comboBoxBaudrate.Text);}
			catch{baudrate = 0;}
			properties.BaudRate = baudrate;
		}

		private void numericUpDownDatabits_ValueChanged(object sender, System.EventArgs e)
		{
			properties.DataBits = (int) this.numericUpDownDatabits.Value;
		}

		private void comboBoxParity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// If the text matches none of the three strings, Parity keeps its previous value.
			if(this.comboBoxParity.Text == RM.GetString("NONE"))
				properties.Parity = Parity.None;

			else
				if(this.comboBoxParity.Text == RM.GetString("EVEN"))
				properties.Parity = Parity.Even;
			else 
				if(this.comboBoxParity.Text == RM.GetString("ODD"))
				properties.Parity = Parity.Odd;
		}

		private void numericUpDownStopbits_ValueChanged(object sender, System.EventArgs e)
		{
			// 0 maps to None, 1 to One, and anything else to Two.
			if(this.numericUpDownStopbits.Value == 0)
				properties.StopBits = StopBits.None;
			else
				if(this.numericUpDownStopbits.Value == 1)
				properties.StopBits = StopBits.One;
			else
				properties.StopBits = StopBits.Two;
		}

		private void maskedTxtIP_TextChanged(object sender, System.EventArgs e)
		{
			properties.IPAddress = this.maskedTxtIP.Text;
		}

		private void maskedTxtPort_TextChanged(object sender, System.EventArgs e)
		{
			int port = 0;
			// An empty or non-numeric port text is stored as 0.
			try{port = System.Int32.Parse(this.maskedTxtPort.Text);}
			catch{port = 0;}
			properties.SendPort = port;
		}

		private void numericUpDownSendInterval_ValueChanged(object sender, System.EventArgs e)
		{
			// Capping at int.MaxValue keeps the cast from decimal to int within range.
			properties.SendInterval = (int)Math.Min(this.numericUpDownSendInterval.Value, int.MaxValue);
		}

		private void chkLite_CheckedChanged(object sender, EventArgs e)
		{
			// do the update only if we are in edit mode
			if (this.panelType.Enabled && chkLite.Checked)
			{
				// Name, Icon and ImageIndex carry over, and the connection settings are copied
				// from the replaced object, so they match what the controls show.
				properties = CopySettings(properties, new DeviceMasterLite(properties.Name, properties.Icon, properties.ImageIndex));
			}
		}

		/// <summary>
		/// The radio button that loses its check also fires CheckedChanged, but its Checked is
		/// false, so only the newly chosen type builds a replacement.
		/// </summary>
		private void chk4_CheckedChanged(object sender, EventArgs e)
		{
			// do the update only if we are in edit mode
			if (this.panelType.Enabled && chk4.Checked)
			{
				properties = CopySettings(properties, new DeviceMaster4(properties.Name, properties.Icon, properties.ImageIndex));
			}
		}

		private void chk16_CheckedChanged(object sender, EventArgs e)
		{
			// do the update only if we are in edit mode
			if (this.panelType.Enabled && chk16.Checked)
			{
				properties = CopySettings(properties, new DeviceMaster16(properties.Name, properties.Icon, properties.ImageIndex));
			}
		}

		/// <summary>
		/// Copies the nine connection fields onto the target and returns it. Name, Icon and
		/// ImageIndex are not copied here, because each handler passes them to the new instance's
		/// constructor.
		/// </summary>
		private static DeviceMasterBase CopySettings(DeviceMasterBase from, DeviceMasterBase to)
		{
			to.Protocol = from.Protocol;
			to.BaudRate = from.BaudRate;
			to.PortName = from.PortName;
			to.DataBits = from.DataBits;
			to.Parity = from.Parity;
			to.StopBits = from.StopBits;
			to.IPAddress = from.IPAddress;
			to.SendPort = from.SendPort;
			to.SendInterval = from.SendInterval;
			return to;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Each control's initial value is set before its change handler is attached, so these
		/// designer defaults don't fire handlers while properties is still null.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCDesigner.App.TCControls.DeviceParametersSCMaster));
			this.label2 = new System.Windows.Forms.Label();
			this.panelSerial = new System.Windows.Forms.Panel();
			this.numericUpDownStopbits = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownDatabits = new System.Windows.Forms.NumericUpDown();
			this.comboBoxPortNumber = new SharedLibrary.Controls.ImageCombo();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxBaudrate = new SharedLibrary.Controls.ImageCombo();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxParity = new SharedLibrary.Controls.ImageCombo();
			this.label3 = new System.Windows.Forms.Label();
			this.panelTCP = new System.Windows.Forms.Panel();
			this.maskedTxtIP = new SharedLibrary.Controls.IPTextbox();
			this.maskedTxtPort = new System.Windows.Forms.MaskedTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDownSendInterval = new System.Windows.Forms.NumericUpDown();
			this.panelType = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.chk16 = new System.Windows.Forms.RadioButton();
			this.chk4 = new System.Windows.Forms.RadioButton();
			this.chkLite = new System.Windows.Forms.RadioButton();
			this.label11 = new System.Windows.Forms.Label();
			this.imageComboProtocols = new SharedLibrary.Controls.ImageCombo();
			this.panelSerial.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).BeginInit();
			this.panelTCP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).BeginInit();
			this.panelType.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			this.panelSerial.Controls.Add(this.label1);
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxParity
			// 
			this.comboBoxParity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxParity.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxParity, "comboBoxParity");
			this.comboBoxParity.Name = "comboBoxParity";
			this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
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
			// panelType
			// 
			this.panelType.Controls.Add(this.label12);
			this.panelType.Controls.Add(this.chk16);
			this.panelType.Controls.Add(this.chk4);
			this.panelType.Controls.Add(this.chkLite);
			this.panelType.Controls.Add(this.label11);
			resources.ApplyResources(this.panelType, "panelType");
			this.panelType.Name = "panelType";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// chk16
			// 
			resources.ApplyResources(this.chk16, "chk16");
			this.chk16.Name = "chk16";
			this.chk16.UseVisualStyleBackColor = true;
			this.chk16.CheckedChanged += new System.EventHandler(this.chk16_CheckedChanged);
			// 
			// chk4
			// 
			resources.ApplyResources(this.chk4, "chk4");
			this.chk4.Name = "chk4";
			this.chk4.UseVisualStyleBackColor = true;
			this.chk4.CheckedChanged += new System.EventHandler(this.chk4_CheckedChanged);
			// 
			// chkLite
			// 
			resources.ApplyResources(this.chkLite, "chkLite");
			this.chkLite.Checked = true;
			this.chkLite.Name = "chkLite";
			this.chkLite.TabStop = true;
			this.chkLite.UseVisualStyleBackColor = true;
			this.chkLite.CheckedChanged += new System.EventHandler(this.chkLite_CheckedChanged);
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
			// DeviceParametersSCMaster
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelType);
			this.Controls.Add(this.panelTCP);
			this.Controls.Add(this.panelSerial);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.imageComboProtocols);
			this.Name = "DeviceParametersSCMaster";
			this.panelSerial.ResumeLayout(false);
			this.panelSerial.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).EndInit();
			this.panelTCP.ResumeLayout(false);
			this.panelTCP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).EndInit();
			this.panelType.ResumeLayout(false);
			this.panelType.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
