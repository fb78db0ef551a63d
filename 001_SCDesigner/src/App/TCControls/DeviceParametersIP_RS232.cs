/*
 * Edits the connection settings of one network-or-serial device in place. The constructor loads
 * the device's protocol, serial and network values into the controls, and each change handler
 * writes its control's value straight back into that same object. The protocol selector decides
 * which of two panels is visible; both panels sit at the same spot. GetEmptyControlNames reports
 * missing network fields by their display labels, and Properties returns the edited object to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SharedLibrary.Controls;
using SharedLibrary;
using SharedLibrary.Code;

namespace SCDesigner.App.TCControls{
    /// <summary>
    /// Settings panel that edits a IxvaraNetworkAndRS232Device directly: every control handler
    /// writes its value straight into the shared device object.
    /// </summary>
    public class DeviceParametersIP_RS232 : UserControl, IParameterControl{
        
        #region private fields
        private SharedLibrary.Devices.IxvaraNetworkAndRS232Device properties;
        #endregion

        public string MasterType = "Lite"; 

		#region Constructor
        /// <summary>
        /// InitializeComponent must run first because every following line uses its controls.
        /// Setting SelectedIndex fires the protocol handler, which writes Protocol back and shows
        /// the matching panel. The later assignments can also fire their handlers, which write the
        /// loaded values back into props.
        /// </summary>
        public DeviceParametersIP_RS232(SharedLibrary.Devices.IxvaraNetworkAndRS232Device props){			
			InitializeComponent();
            properties = props;

            // The handler compares the combo's text against these same three resource strings, so
            // the items and the checks stay in step.
            comboBoxParity.Items.Clear();
            comboBoxParity.Items.Add(Components.RM.GetString("NONE"));
            comboBoxParity.Items.Add(Components.RM.GetString("EVEN"));
            comboBoxParity.Items.Add(Components.RM.GetString("ODD"));

            // Both panels share one position, so only the one made visible by the protocol handler
            // shows.
            panelSerial.Location = panelTCP.Location = new Point(0, 30);
            this.Size = new Size(this.Size.Width, 115);
            if (props.Protocol == SharedLibrary.Devices.DeviceSocketType.Serial) {
                // Any protocol other than Serial or Udp selects item 0.
                imageComboProtocols.SelectedIndex = 2;
            } else if (props.Protocol == SharedLibrary.Devices.DeviceSocketType.Udp) {
                imageComboProtocols.SelectedIndex = 1;
            } else {
                imageComboProtocols.SelectedIndex = 0;
            }

            comboBoxBaudrate.Text = props.BaudRate.ToString();
            comboBoxPortNumber.Text = props.PortName;
            // NumericUpDown.Value throws when given a value outside Minimum..Maximum. The value is
            // therefore clamped first, and the clamped value is stored back into props. With the
            // designer range 5..8, a stored 9 becomes 8 and a stored 4 becomes 5.
            if (props.DataBits < numericUpDownDatabits.Minimum) {
                props.DataBits = (int) numericUpDownDatabits.Minimum;
            } else if (props.DataBits > numericUpDownDatabits.Maximum) {
                props.DataBits = (int) numericUpDownDatabits.Maximum;
            }
            numericUpDownDatabits.Value = props.DataBits;
            comboBoxParity.Text = props.Parity.ToString();
            // StopBits maps None to 0, One to 1 and anything else to 2. For example, OnePointFive
            // is shown as 2.
            if (props.StopBits == System.IO.Ports.StopBits.None) {
                numericUpDownStopbits.Value = 0;
            } else if (props.StopBits == System.IO.Ports.StopBits.One) {
                numericUpDownStopbits.Value = 1;
            } else {
                numericUpDownStopbits.Value = 2;
            }

            maskedTxtIP.Text = props.IPAddress;
            maskedTxtPort.Text = props.SendPort.ToString();
            // SendInterval is clamped to the control's range for the same reason as DataBits.
            if (props.SendInterval < numericUpDownSendInterval.Minimum) {
                props.SendInterval = (int) numericUpDownSendInterval.Minimum;
            } else if (props.SendInterval > numericUpDownSendInterval.Maximum) {
                props.SendInterval = (int) numericUpDownSendInterval.Maximum;
            }
            numericUpDownSendInterval.Value = props.SendInterval;
		}

        /// <summary>
        /// Only Tcp and Udp are checked, so a serial device always yields an empty list. The IP is
        /// read from the device object, while the port is read from the textbox text. The entries
        /// are display labels, not control names.
        /// </summary>
        public List<string> GetEmptyControlNames() {
            List<string> list = new List<string>();

            if (properties.Protocol == SharedLibrary.Devices.DeviceSocketType.Udp || 
                properties.Protocol == SharedLibrary.Devices.DeviceSocketType.Tcp) {
                if (properties.IPAddress == "") {
                    list.Add("IP-Adresse");
                }
                if (maskedTxtPort.Text == "") {
                    list.Add("Port");
                }
            }


            return list;
        }
        #endregion

		#region properties
        /// <summary>
        /// Returns the same object the constructor received, typed as its base device type.
        /// </summary>
        public SharedLibrary.Devices.IxvaraDevice Properties {
            get { return properties; }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// selected protocol changed
        /// </summary>
        void imageComboProtocols_SelectedIndexChanged(object sender, EventArgs e){
            // The choice is made from the item's text: anything other than "TCP" or "UDP" counts
            // as Serial.
            if (imageComboProtocols.Text == "TCP") {
                properties.Protocol = SharedLibrary.Devices.DeviceSocketType.Tcp;
            } else if (imageComboProtocols.Text == "UDP") {
                properties.Protocol = SharedLibrary.Devices.DeviceSocketType.Udp;
            } else {
                properties.Protocol = SharedLibrary.Devices.DeviceSocketType.Serial;
            }
            // The two visibility flags are complementary, so exactly one panel is shown.
            panelTCP.Visible = properties.Protocol == SharedLibrary.Devices.DeviceSocketType.Tcp || 
                                properties.Protocol == SharedLibrary.Devices.DeviceSocketType.Udp;
            panelSerial.Visible = properties.Protocol == SharedLibrary.Devices.DeviceSocketType.Serial;
		}

        void comboBoxPortNumber_SelectedIndexChanged(object sender, EventArgs e) {
            properties.PortName = comboBoxPortNumber.Text;
        }

        void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e) {
            int num;
            try {
                // Any parse failure, including empty text, stores 0. For example, "9600" gives
                // 9600 and "" gives 0.
                num = int.Parse(comboBoxBaudrate.Text);
            } catch (Exception) {
                num = 0;
            }
            properties.BaudRate = num;
        }

        void numericUpDownDatabits_ValueChanged(object sender, EventArgs e) {
            properties.DataBits = (int)numericUpDownDatabits.Value;
        }

        void comboBoxParity_SelectedIndexChanged(object sender, EventArgs e) {
            // Text that matches none of the three strings leaves Parity unchanged.
            if (comboBoxParity.Text == Components.RM.GetString("NONE")) {
                properties.Parity = System.IO.Ports.Parity.None;
            } else if (comboBoxParity.Text == Components.RM.GetString("EVEN")) {
                properties.Parity = System.IO.Ports.Parity.Even;
            } else if (comboBoxParity.Text == Components.RM.GetString("ODD")) {
                properties.Parity = System.IO.Ports.Parity.Odd;
            }
        }

        void numericUpDownStopbits_ValueChanged(object sender, EventArgs e) {
            // This reverses the constructor's mapping. The control's Maximum of 2 limits the
            // values to 0, 1 or 2.
            if (numericUpDownStopbits.Value == 0) {
                properties.StopBits = System.IO.Ports.StopBits.None;
            } else if (numericUpDownStopbits.Value == 1){
                properties.StopBits = System.IO.Ports.StopBits.One;
            } else {
                properties.StopBits = System.IO.Ports.StopBits.Two;
            }
        }

        void maskedTxtIP_TextChanged(object sender, EventArgs e) {
            properties.IPAddress = maskedTxtIP.Text;
        }

        void maskedTxtPort_TextChanged(object sender, EventArgs e) {
            int num;
            try {
                // Empty or unparsable text stores SendPort as 0.
                num = int.Parse(maskedTxtPort.Text);
            } catch (Exception) {
                num = 0;
            }
            properties.SendPort = num;
        }

        void numericUpDownSendInterval_ValueChanged(object sender, EventArgs e) {
            // Math.Min caps the decimal before the cast, because casting a decimal above the int
            // range throws OverflowException.
            properties.SendInterval = (int)Math.Min(numericUpDownSendInterval.Value, int.MaxValue);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// The designer container is disposed together with the control in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing){
			if(disposing){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceParametersIP_RS232));
            this.label2 = new System.Windows.Forms.Label();
            this.imageComboProtocols = new SharedLibrary.Controls.ImageCombo();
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
            this.panelSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).BeginInit();
            this.panelTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // imageComboProtocols
            // 
            this.imageComboProtocols.AccessibleDescription = null;
            this.imageComboProtocols.AccessibleName = null;
            resources.ApplyResources(this.imageComboProtocols, "imageComboProtocols");
            this.imageComboProtocols.BackgroundImage = null;
            this.imageComboProtocols.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboProtocols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboProtocols.Font = null;
            this.imageComboProtocols.FormattingEnabled = true;
            this.imageComboProtocols.Items.AddRange(new object[] {
            resources.GetString("imageComboProtocols.Items"),
            resources.GetString("imageComboProtocols.Items1"),
            resources.GetString("imageComboProtocols.Items2")});
            this.imageComboProtocols.Name = "imageComboProtocols";
            this.imageComboProtocols.SelectedIndexChanged += new System.EventHandler(this.imageComboProtocols_SelectedIndexChanged);
            // 
            // panelSerial
            // 
            this.panelSerial.AccessibleDescription = null;
            this.panelSerial.AccessibleName = null;
            resources.ApplyResources(this.panelSerial, "panelSerial");
            this.panelSerial.BackgroundImage = null;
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
            this.panelSerial.Font = null;
            this.panelSerial.Name = "panelSerial";
            // 
            // numericUpDownStopbits
            // 
            this.numericUpDownStopbits.AccessibleDescription = null;
            this.numericUpDownStopbits.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownStopbits, "numericUpDownStopbits");
            this.numericUpDownStopbits.Font = null;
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
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // numericUpDownDatabits
            // 
            this.numericUpDownDatabits.AccessibleDescription = null;
            this.numericUpDownDatabits.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownDatabits, "numericUpDownDatabits");
            this.numericUpDownDatabits.Font = null;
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
            this.comboBoxPortNumber.AccessibleDescription = null;
            this.comboBoxPortNumber.AccessibleName = null;
            resources.ApplyResources(this.comboBoxPortNumber, "comboBoxPortNumber");
            this.comboBoxPortNumber.BackgroundImage = null;
            this.comboBoxPortNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPortNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortNumber.Font = null;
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
            this.comboBoxPortNumber.Name = "comboBoxPortNumber";
            this.comboBoxPortNumber.SelectedIndexChanged += new System.EventHandler(this.comboBoxPortNumber_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.AccessibleDescription = null;
            this.comboBoxBaudrate.AccessibleName = null;
            resources.ApplyResources(this.comboBoxBaudrate, "comboBoxBaudrate");
            this.comboBoxBaudrate.BackgroundImage = null;
            this.comboBoxBaudrate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.Font = null;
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
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.AccessibleDescription = null;
            this.comboBoxParity.AccessibleName = null;
            resources.ApplyResources(this.comboBoxParity, "comboBoxParity");
            this.comboBoxParity.BackgroundImage = null;
            this.comboBoxParity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.Font = null;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // panelTCP
            // 
            this.panelTCP.AccessibleDescription = null;
            this.panelTCP.AccessibleName = null;
            resources.ApplyResources(this.panelTCP, "panelTCP");
            this.panelTCP.BackgroundImage = null;
            this.panelTCP.Controls.Add(this.maskedTxtIP);
            this.panelTCP.Controls.Add(this.maskedTxtPort);
            this.panelTCP.Controls.Add(this.label9);
            this.panelTCP.Controls.Add(this.label10);
            this.panelTCP.Controls.Add(this.label7);
            this.panelTCP.Controls.Add(this.label8);
            this.panelTCP.Controls.Add(this.numericUpDownSendInterval);
            this.panelTCP.Font = null;
            this.panelTCP.Name = "panelTCP";
            // 
            // maskedTxtIP
            // 
            this.maskedTxtIP.AccessibleDescription = null;
            this.maskedTxtIP.AccessibleName = null;
            resources.ApplyResources(this.maskedTxtIP, "maskedTxtIP");
            this.maskedTxtIP.BackgroundImage = null;
            this.maskedTxtIP.Font = null;
            this.maskedTxtIP.Name = "maskedTxtIP";
            this.maskedTxtIP.TextChanged += new System.EventHandler(this.maskedTxtIP_TextChanged);
            // 
            // maskedTxtPort
            // 
            this.maskedTxtPort.AccessibleDescription = null;
            this.maskedTxtPort.AccessibleName = null;
            resources.ApplyResources(this.maskedTxtPort, "maskedTxtPort");
            this.maskedTxtPort.BackgroundImage = null;
            this.maskedTxtPort.Font = null;
            this.maskedTxtPort.Name = "maskedTxtPort";
            this.maskedTxtPort.ForeColor = System.Drawing.Color.Black;
            this.maskedTxtPort.TextChanged += new System.EventHandler(this.maskedTxtPort_TextChanged);
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // numericUpDownSendInterval
            // 
            this.numericUpDownSendInterval.AccessibleDescription = null;
            this.numericUpDownSendInterval.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownSendInterval, "numericUpDownSendInterval");
            this.numericUpDownSendInterval.Font = null;
            this.numericUpDownSendInterval.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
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
            // DeviceParametersIP_RS232
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelTCP);
            this.Controls.Add(this.panelSerial);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.imageComboProtocols);
            this.Name = "DeviceParametersIP_RS232";
            this.panelSerial.ResumeLayout(false);
            this.panelSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).EndInit();
            this.panelTCP.ResumeLayout(false);
            this.panelTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        private System.Windows.Forms.Label label2;
        private SharedLibrary.Controls.ImageCombo imageComboProtocols;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.NumericUpDown numericUpDownStopbits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownDatabits;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelTCP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownSendInterval;
        private MaskedTextBox maskedTxtPort;
        private Label label9;
        private Label label10;
        private IPTextbox maskedTxtIP;

        private ImageCombo comboBoxPortNumber;
        private ImageCombo comboBoxBaudrate;
        /// <summary>
        /// comboBoxParity gets no items from the designer; the constructor fills it with the
        /// localized parity names.
        /// </summary>
        private ImageCombo comboBoxParity;
		#endregion
		#endregion
    }
}
