/*
 * A WinForms panel that edits one KNX interface device object of type DeviceABBIPGateway,
 * DeviceSiemensN148 or DeviceSiemensN146, each with its own panel chosen through a combo box. The
 * constructor picks the panel and combo index from the runtime type of the device passed in. When
 * the project flag it checks is set, a device of another type is first rebuilt as a
 * DeviceSiemensN146, and the combo is hidden. Picking another combo entry replaces the held device
 * with a new default instance of that type, keeping only its group addresses. Edit handlers write
 * straight into whichever device is held, CSV import replaces its group addresses, and Properties
 * returns that current object.
 */
using SharedLibrary.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
	public class DeviceParametersKNX : UserControl, IParameterControl
	{
		/// <summary>
		/// The device being edited. It can be swapped for a new object by a combo change, so
		/// callers must read Properties rather than keep the instance they passed in.
		/// </summary>
		private IxvaraNetworkDevice properties;

		private IContainer components;

		private OpenFileDialog csvFileDialog;

		private Panel panelABB;

		private NumericUpDown numericUpDownId;

		private Label label5;

		private Panel panelN146;

		private TextBox txtMulticastAddress;

		private MaskedTextBox txtPortN146;

		private Label label6;

		private Label label7;

		private Panel panelN148;

		private TextBox txtIPAddress;

		private MaskedTextBox txtPortN148;

		private Label label8;

		private Label label9;

		private Panel panelAddresses;

		private Button btnImport;

		private Label label2;

		private Panel panel1;

		private ComboBox comboKNXDevice;

		private Label label3;

		private FlowLayoutPanel flowLayoutPanel1;

		public DeviceParametersKNX(IxvaraNetworkDevice props)
		{
			this.InitializeComponent();
			// On flagged projects only DeviceSiemensN146 is allowed. A device of any other type is
			// converted, keeping its name, icon, image index, address, port and group addresses.
			if (Program.CurrentProject.IsAppleDevice)
			{
				if (props as DeviceSiemensN146 == null)
				{
					string str = "";
					// These defaults ("", 0, null tree, empty list) are what the converted device
					// gets when the input is neither of the two recognised types.
					int num = 0;
					TreeNode groupAddresses = null;
					List<string> groupAddressesAsStrings = new List<string>();
					if (props is DeviceABBIPGateway)
					{
						DeviceABBIPGateway deviceABBIPGateway = (DeviceABBIPGateway)props;
						str = deviceABBIPGateway.FixedIPAddress;
						num = deviceABBIPGateway.SendPort;
						groupAddresses = deviceABBIPGateway.GroupAddresses;
						groupAddressesAsStrings = deviceABBIPGateway.GroupAddressesAsStrings;
					}
					else
					{
						if (props is DeviceSiemensN148)
						{
							DeviceSiemensN148 deviceSiemensN148 = (DeviceSiemensN148)props;
							str = deviceSiemensN148.IPAddress;
							num = deviceSiemensN148.SendPort;
							groupAddresses = deviceSiemensN148.GroupAddresses;
							groupAddressesAsStrings = deviceSiemensN148.GroupAddressesAsStrings;
						}
					}
					// The gateway's FixedIPAddress or the N148's IPAddress becomes the multicast
					// address, and SendPort carries over as SendPort.
					props = new DeviceSiemensN146(props.Name, props.Icon, props.ImageIndex);
					DeviceSiemensN146 deviceSiemensN146 = (DeviceSiemensN146)props;
					deviceSiemensN146.MulticastAddress = str;
					deviceSiemensN146.SendPort = num;
					deviceSiemensN146.GroupAddresses = groupAddresses;
					deviceSiemensN146.GroupAddressesAsStrings = groupAddressesAsStrings;
				}
				// With the selector panel hidden, the user cannot switch away from the N146 type.
				this.panel1.Visible = false;
			}
			// All three panels start hidden and at most one is shown again. A device of an
			// unrecognised type leaves all of them hidden and the combo unselected.
			this.panelABB.Visible = (this.panelN146.Visible = (this.panelN148.Visible = false));
			if (props is DeviceABBIPGateway)
			{
				this.comboKNXDevice.SelectedIndex = 0;
				this.panelABB.Visible = true;
				// Setting NumericUpDown.Value outside Minimum..Maximum throws, so ProjectID is
				// clamped first; for example, 12000 becomes the designer maximum of 10000.
				if (((DeviceABBIPGateway)props).ProjectID < this.numericUpDownId.Minimum)
				{
					((DeviceABBIPGateway)props).ProjectID = (int)this.numericUpDownId.Minimum;
				}
				else
				{
					if (((DeviceABBIPGateway)props).ProjectID > this.numericUpDownId.Maximum)
					{
						((DeviceABBIPGateway)props).ProjectID = (int)this.numericUpDownId.Maximum;
					}
				}
				// The ValueChanged and TextChanged handlers fired by these assignments do nothing
				// yet, because the properties field is still null until the end of the
				// constructor.
				this.numericUpDownId.Value = ((DeviceABBIPGateway)props).ProjectID;
				this.numericUpDownId.Value = ((DeviceABBIPGateway)props).ProjectID;
			}
			else
			{
				if (props is DeviceSiemensN148)
				{
					this.comboKNXDevice.SelectedIndex = 1;
					this.panelN148.Visible = true;
					this.txtIPAddress.Text = ((DeviceSiemensN148)props).IPAddress;
					this.txtPortN148.Text = ((DeviceSiemensN148)props).SendPort.ToString();
				}
				else
				{
					if (props is DeviceSiemensN146)
					{
						this.comboKNXDevice.SelectedIndex = 2;
						this.panelN146.Visible = true;
						this.txtMulticastAddress.Text = ((DeviceSiemensN146)props).MulticastAddress;
						// The N146 panel shows Port, whereas the N148 panel shows SendPort.
						this.txtPortN146.Text = ((DeviceSiemensN146)props).Port.ToString();
					}
				}
			}
			this.btnImport.ForeColor = System.Drawing.Color.Black;
			// The handler is subscribed only after SelectedIndex has been set above, so the
			// initial selection does not replace the device that was passed in.
			this.comboKNXDevice.SelectedIndexChanged += new EventHandler(this.comboKNXDevice_SelectedIndexChanged);
			this.properties = props;
		}

		/// <summary>
		/// Saves the current device's group address tree and string list, builds a fresh device of
		/// the chosen type, and copies both into it. The new device always gets the fixed name
		/// "KNX/EIB Interface", the "EIB" icon and image index 13. Addresses, ports and project ID
		/// from the previous device are lost. The new device's defaults are loaded into the panel;
		/// the resulting change events write those same values back into the new object.
		/// </summary>
		private void comboKNXDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			TreeNode groupAddresses = null;
			List<string> list = new List<string>();
			if (this.properties is DeviceABBIPGateway)
			{
				DeviceABBIPGateway deviceABBIPGateway = (DeviceABBIPGateway)this.properties;
				groupAddresses = deviceABBIPGateway.GroupAddresses;
				list = deviceABBIPGateway.GroupAddressesAsStrings;
			}
			else
			{
				if (this.properties is DeviceSiemensN146)
				{
					DeviceSiemensN146 deviceSiemensN146 = (DeviceSiemensN146)this.properties;
					groupAddresses = deviceSiemensN146.GroupAddresses;
					list = deviceSiemensN146.GroupAddressesAsStrings;
				}
				else
				{
					if (this.properties is DeviceSiemensN148)
					{
						DeviceSiemensN148 deviceSiemensN148 = (DeviceSiemensN148)this.properties;
						groupAddresses = deviceSiemensN148.GroupAddresses;
						list = deviceSiemensN148.GroupAddressesAsStrings;
					}
				}
			}
			this.panelABB.Visible = (this.panelN146.Visible = (this.panelN148.Visible = false));
			if (this.comboKNXDevice.SelectedIndex == 0)
			{
				// Combo positions 0, 1 and 2 map to the gateway, N148 and N146 types, matching the
				// indices the constructor assigns.
				this.properties = new DeviceABBIPGateway("KNX/EIB Interface", Program.MainApplication.Icons16Devices.Images["EIB"], 13);
				((DeviceABBIPGateway)this.properties).GroupAddresses = groupAddresses;
				((DeviceABBIPGateway)this.properties).GroupAddressesAsStrings = list;
				this.numericUpDownId.Value = ((DeviceABBIPGateway)this.properties).ProjectID;
				this.panelABB.Visible = true;
			}
			else
			{
				if (this.comboKNXDevice.SelectedIndex == 1)
				{
					this.properties = new DeviceSiemensN148("KNX/EIB Interface", Program.MainApplication.Icons16Devices.Images["EIB"], 13);
					((DeviceSiemensN148)this.properties).GroupAddresses = groupAddresses;
					((DeviceSiemensN148)this.properties).GroupAddressesAsStrings = list;
					this.txtIPAddress.Text = ((DeviceSiemensN148)this.properties).IPAddress;
					this.txtPortN148.Text = ((DeviceSiemensN148)this.properties).SendPort.ToString();
					this.panelN148.Visible = true;
				}
				else
				{
					if (this.comboKNXDevice.SelectedIndex == 2)
					{
						this.properties = new DeviceSiemensN146("KNX/EIB Interface", Program.MainApplication.Icons16Devices.Images["EIB"], 13);
						((DeviceSiemensN146)this.properties).GroupAddresses = groupAddresses;
						((DeviceSiemensN146)this.properties).GroupAddressesAsStrings = list;
						this.txtMulticastAddress.Text = ((DeviceSiemensN146)this.properties).MulticastAddress;
						this.txtPortN146.Text = ((DeviceSiemensN146)this.properties).Port.ToString();
						this.panelN146.Visible = true;
					}
				}
			}
		}

		/// <summary>
		/// Lets the user pick one CSV file and loads its group addresses into the held device.
		/// SCETSExportedFile.ReadFile must return a list holding a TreeNode at index 0 and a
		/// List&lt;string&gt; at index 1. A read error or a failed cast falls through to the catch
		/// block.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			this.csvFileDialog.Filter = SharedLibrary.Components.RM.GetString("GROUP_ADDRESSES") + " (*.csv)|*.csv";
			this.csvFileDialog.Multiselect = false;
			this.csvFileDialog.Title = SharedLibrary.Components.RM.GetString("GROUP_ADDRESSES");
			this.csvFileDialog.CheckFileExists = true;
			this.csvFileDialog.InitialDirectory = Program.Settings.PathEventList;
			if (this.csvFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The chosen folder is remembered before parsing, so it is kept even if the import
				// fails.
				Program.Settings.PathEventList = Directory.GetParent(this.csvFileDialog.FileName).FullName;
				try
				{
					List<object> list = SCDesigner.Helper.SCETSExportedFile.ReadFile(this.csvFileDialog.FileName);
					if (this.properties is DeviceABBIPGateway)
					{
						((DeviceABBIPGateway)this.properties).GroupAddresses = (TreeNode)list[0];
						((DeviceABBIPGateway)this.properties).GroupAddressesAsStrings = (List<string>)list[1];
					}
					else
					{
						if (this.properties is DeviceSiemensN146)
						{
							((DeviceSiemensN146)this.properties).GroupAddresses = (TreeNode)list[0];
							((DeviceSiemensN146)this.properties).GroupAddressesAsStrings = (List<string>)list[1];
						}
						else
						{
							if (this.properties is DeviceSiemensN148)
							{
								((DeviceSiemensN148)this.properties).GroupAddresses = (TreeNode)list[0];
								((DeviceSiemensN148)this.properties).GroupAddressesAsStrings = (List<string>)list[1];
							}
						}
					}
					// A file that parses but yields no address strings is reported as a warning
					// rather than as a success.
					if (((List<string>)list[1]).Count > 0)
					{
						MessageBox.Show(SharedLibrary.Components.RM.GetString("GROUPADDRESSES_LOADED_SUCCESSFULLY"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(SharedLibrary.Components.RM.GetString("GROUPADDRESSES_EMPTY"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				catch (Exception ex)
				{
					// On failure only the tree is cleared; the string list keeps whatever it held
					// before.
					if (this.properties is DeviceABBIPGateway)
					{
						((DeviceABBIPGateway)this.properties).GroupAddresses = null;
					}
					else
					{
						if (this.properties is DeviceSiemensN146)
						{
							((DeviceSiemensN146)this.properties).GroupAddresses = null;
						}
						else
						{
							if (this.properties is DeviceSiemensN148)
							{
								((DeviceSiemensN148)this.properties).GroupAddresses = null;
							}
						}
					}
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Returns the labels of required text boxes that are empty for the current device type. A
		/// gateway always yields an empty list, since its only field is numeric.
		/// </summary>
		public List<string> GetEmptyControlNames()
		{
			List<string> list = new List<string>();
			if (this.properties is DeviceSiemensN146 && this.txtMulticastAddress.Text == "")
			{
				list.Add("Multicast Address");
			}
			if (this.properties is DeviceSiemensN148 && this.txtIPAddress.Text == "")
			{
				list.Add("IP Address");
			}
			return list;
		}

		public IxvaraDevice Properties
		{
			get
			{
				return this.properties;
			}
		}

		/// <summary>
		/// The decimal value is within 0..10000 by the control's range, so the int cast cannot
		/// overflow.
		/// </summary>
		private void numericUpDownId_ValueChanged(object sender, EventArgs e)
		{
			if (this.properties is DeviceABBIPGateway)
			{
				((DeviceABBIPGateway)this.properties).ProjectID = (int)this.numericUpDownId.Value;
			}
		}

		private void txtMulticastAddress_TextChanged_1(object sender, EventArgs e)
		{
			if (this.properties is DeviceSiemensN146)
			{
				((DeviceSiemensN146)this.properties).MulticastAddress = this.txtMulticastAddress.Text;
			}
		}

		/// <summary>
		/// Text that is empty, non-numeric or too large for int makes int.Parse throw, and the port
		/// becomes 0; for example, "1234" gives 1234 and "" gives 0.
		/// </summary>
		private void txtPortN146_TextChanged(object sender, EventArgs e)
		{
			int port = 0;
			try
			{
				port = int.Parse(this.txtPortN146.Text);
			}
			catch (Exception)
			{
				port = 0;
			}
			if (this.properties is DeviceSiemensN146)
			{
				((DeviceSiemensN146)this.properties).Port = port;
			}
		}

		private void txtIPAddress_TextChanged(object sender, EventArgs e)
		{
			if (this.properties is DeviceSiemensN148)
			{
				((DeviceSiemensN148)this.properties).IPAddress = this.txtIPAddress.Text;
			}
		}

		/// <summary>
		/// Same parsing rule as the N146 port: any unparsable text stores 0 as the SendPort.
		/// </summary>
		private void txtPortN148_TextChanged(object sender, EventArgs e)
		{
			int sendPort = 0;
			try
			{
				sendPort = int.Parse(this.txtPortN148.Text);
			}
			catch (Exception)
			{
				sendPort = 0;
			}
			if (this.properties is DeviceSiemensN148)
			{
				((DeviceSiemensN148)this.properties).SendPort = sendPort;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The decimal built from {10000,0,0,0} gives a Maximum of 10000, and
		/// {1,0,0,0} gives an initial Value of 1. Event handlers are wired here, before the
		/// constructor assigns properties.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceParametersKNX));
			this.csvFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panelABB = new System.Windows.Forms.Panel();
			this.numericUpDownId = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.panelN146 = new System.Windows.Forms.Panel();
			this.txtMulticastAddress = new TCControls.TextboxWithShortcuts();
			this.txtPortN146 = new System.Windows.Forms.MaskedTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.panelN148 = new System.Windows.Forms.Panel();
			this.txtIPAddress = new TCControls.TextboxWithShortcuts();
			this.txtPortN148 = new System.Windows.Forms.MaskedTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panelAddresses = new System.Windows.Forms.Panel();
			this.btnImport = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboKNXDevice = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panelABB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownId).BeginInit();
			this.panelN146.SuspendLayout();
			this.panelN148.SuspendLayout();
			this.panelAddresses.SuspendLayout();
			this.panel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.csvFileDialog.FileName = "openFileDialog1";
			resources.ApplyResources(this.csvFileDialog, "csvFileDialog");
			this.panelABB.AccessibleDescription = null;
			this.panelABB.AccessibleName = null;
			resources.ApplyResources(this.panelABB, "panelABB");
			this.panelABB.BackgroundImage = null;
			this.panelABB.Controls.Add(this.numericUpDownId);
			this.panelABB.Controls.Add(this.label5);
			this.panelABB.Font = null;
			this.panelABB.Name = "panelABB";
			this.numericUpDownId.AccessibleDescription = null;
			this.numericUpDownId.AccessibleName = null;
			resources.ApplyResources(this.numericUpDownId, "numericUpDownId");
			this.numericUpDownId.Font = null;
			NumericUpDown upDownMaximum = this.numericUpDownId;
			int[] array = new int[4];
			array[0] = 10000;
			upDownMaximum.Maximum = new decimal(array);
			this.numericUpDownId.Name = "numericUpDownId";
			NumericUpDown upDownValue = this.numericUpDownId;
			int[] array2 = new int[4];
			array2[0] = 1;
			upDownValue.Value = new decimal(array2);
			this.numericUpDownId.ValueChanged += new System.EventHandler(this.numericUpDownId_ValueChanged);
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			this.panelN146.AccessibleDescription = null;
			this.panelN146.AccessibleName = null;
			resources.ApplyResources(this.panelN146, "panelN146");
			this.panelN146.BackgroundImage = null;
			this.panelN146.Controls.Add(this.txtMulticastAddress);
			this.panelN146.Controls.Add(this.txtPortN146);
			this.panelN146.Controls.Add(this.label6);
			this.panelN146.Controls.Add(this.label7);
			this.panelN146.Font = null;
			this.panelN146.Name = "panelN146";
			this.txtMulticastAddress.AccessibleDescription = null;
			this.txtMulticastAddress.AccessibleName = null;
			resources.ApplyResources(this.txtMulticastAddress, "txtMulticastAddress");
			this.txtMulticastAddress.BackgroundImage = null;
			this.txtMulticastAddress.Font = null;
			this.txtMulticastAddress.Name = "txtMulticastAddress";
			this.txtMulticastAddress.TextChanged += new System.EventHandler(this.txtMulticastAddress_TextChanged_1);
			this.txtPortN146.AccessibleDescription = null;
			this.txtPortN146.AccessibleName = null;
			resources.ApplyResources(this.txtPortN146, "txtPortN146");
			this.txtPortN146.BackgroundImage = null;
			this.txtPortN146.Font = null;
			this.txtPortN146.ForeColor = System.Drawing.Color.Black;
			this.txtPortN146.Name = "txtPortN146";
			this.txtPortN146.TextChanged += new System.EventHandler(this.txtPortN146_TextChanged);
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Font = null;
			this.label7.Name = "label7";
			this.panelN148.AccessibleDescription = null;
			this.panelN148.AccessibleName = null;
			resources.ApplyResources(this.panelN148, "panelN148");
			this.panelN148.BackgroundImage = null;
			this.panelN148.Controls.Add(this.txtIPAddress);
			this.panelN148.Controls.Add(this.txtPortN148);
			this.panelN148.Controls.Add(this.label8);
			this.panelN148.Controls.Add(this.label9);
			this.panelN148.Font = null;
			this.panelN148.Name = "panelN148";
			this.txtIPAddress.AccessibleDescription = null;
			this.txtIPAddress.AccessibleName = null;
			resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
			this.txtIPAddress.BackgroundImage = null;
			this.txtIPAddress.Font = null;
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
			this.txtPortN148.AccessibleDescription = null;
			this.txtPortN148.AccessibleName = null;
			resources.ApplyResources(this.txtPortN148, "txtPortN148");
			this.txtPortN148.BackgroundImage = null;
			this.txtPortN148.Font = null;
			this.txtPortN148.ForeColor = System.Drawing.Color.Black;
			this.txtPortN148.Name = "txtPortN148";
			this.txtPortN148.TextChanged += new System.EventHandler(this.txtPortN148_TextChanged);
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Font = null;
			this.label8.Name = "label8";
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Font = null;
			this.label9.Name = "label9";
			this.panelAddresses.AccessibleDescription = null;
			this.panelAddresses.AccessibleName = null;
			resources.ApplyResources(this.panelAddresses, "panelAddresses");
			this.panelAddresses.BackgroundImage = null;
			this.panelAddresses.Controls.Add(this.btnImport);
			this.panelAddresses.Controls.Add(this.label2);
			this.panelAddresses.Font = null;
			this.panelAddresses.Name = "panelAddresses";
			this.btnImport.AccessibleDescription = null;
			this.btnImport.AccessibleName = null;
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.BackColor = System.Drawing.Color.Transparent;
			this.btnImport.BackgroundImage = null;
			this.btnImport.Font = null;
			this.btnImport.Image = SCDesigner.Properties.Resources.folder1;
			this.btnImport.Name = "btnImport";
			this.btnImport.UseVisualStyleBackColor = false;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.comboKNXDevice);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this.comboKNXDevice.AccessibleDescription = null;
			this.comboKNXDevice.AccessibleName = null;
			resources.ApplyResources(this.comboKNXDevice, "comboKNXDevice");
			this.comboKNXDevice.BackgroundImage = null;
			this.comboKNXDevice.Font = null;
			this.comboKNXDevice.FormattingEnabled = true;
			this.comboKNXDevice.Items.AddRange(new object[]
			{
				resources.GetString("comboKNXDevice.Items"),
				resources.GetString("comboKNXDevice.Items1"),
				resources.GetString("comboKNXDevice.Items2")
			});
			this.comboKNXDevice.Name = "comboKNXDevice";
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			this.flowLayoutPanel1.AccessibleDescription = null;
			this.flowLayoutPanel1.AccessibleName = null;
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.BackgroundImage = null;
			this.flowLayoutPanel1.Controls.Add(this.panel1);
			this.flowLayoutPanel1.Controls.Add(this.panelABB);
			this.flowLayoutPanel1.Controls.Add(this.panelN146);
			this.flowLayoutPanel1.Controls.Add(this.panelN148);
			this.flowLayoutPanel1.Controls.Add(this.panelAddresses);
			this.flowLayoutPanel1.Font = null;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImage = null;
			base.Controls.Add(this.flowLayoutPanel1);
			base.Name = "DeviceParametersKNX";
			this.panelABB.ResumeLayout(false);
			this.panelABB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownId).EndInit();
			this.panelN146.ResumeLayout(false);
			this.panelN146.PerformLayout();
			this.panelN148.ResumeLayout(false);
			this.panelN148.PerformLayout();
			this.panelAddresses.ResumeLayout(false);
			this.panelAddresses.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
