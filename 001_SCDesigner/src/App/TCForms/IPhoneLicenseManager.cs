/*
 * Shows a dialog that turns a request code typed by the user, plus a hardware ID passed in, a name
 * and a mail address, into an unlock code by looking the request code up in a MySQL licenses
 * table. The lookup picks a license model class from the row's license_type and checks that the
 * row is free or already bound to this hardware ID. It then writes the hardware ID, generated key,
 * name and email back to the row and shows the key. The caller builds the form with the hardware
 * ID, shows it, and reads UnlockCode afterward.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using BCGSoft.Visualization;

using MySql.Data.MySqlClient;
using SharedLibrary.Components;

namespace SCDesigner.App.TCForms
{
	public class IPhoneLicenseManager : BaseWindow
	{
		private IContainer components;
		private BCGSoft.ControlBars.CommandBarManager commandBarManager1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtHardwareID;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtMailAddress;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnGetUnlockCode;
		private System.Windows.Forms.TextBox txtUnlockCode;
		private System.Windows.Forms.PictureBox btnHelp;
		private System.Windows.Forms.Button btnUseCode;
		private System.Windows.Forms.MaskedTextBox txtSerialNumber;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblStatus;

		/// <summary>
		/// Stays empty until an update in btnGetUnlockCode_Click changes exactly one row;
		/// UnlockCode returns it, so callers can tell a successful unlock from a closed dialog.
		/// </summary>
		string unlockCode = "";

		/// <summary>
		/// The hardware ID is put in a read-only box, so the key is always generated for the value
		/// the caller supplied and not one the user typed.
		/// </summary>
		public IPhoneLicenseManager(string hardwareID)
		{
			InitializeComponent();

			//initialize the VisualStyle
			if (DesignMode || Program.Settings.Design == "Carbon")
			{
				commandBarManager1.VisualStyle = VisualStyle.Office2010WithFewColors;
			}
			else
			{
				commandBarManager1.VisualStyle = VisualStyle.Office2007White;
			}

			txtHardwareID.Text = hardwareID;
			txtHardwareID.ReadOnly = true;
			txtSerialNumber.Focus();
			txtSerialNumber.SelectAll();
		}

		public String UnlockCode
		{
			get { return unlockCode; }
		}

		/// <summary>
		/// The designer sets CustomizeButtonID to -1 and AddCustomizeButton to false, so this
		/// branch only runs if those settings are changed.
		/// </summary>
		private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
		{
			//user has clicked the Customize button, display the Customize Dialog
			if (e.CommandID == commandBarManager1.CustomizeButtonID)
				commandBarManager1.ShowCustomizeDialog();
		}

		private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
		{
		}

		private void OnLoadForm(object sender, System.EventArgs e)
		{
           
		}



		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{

		}


		#region Button Actions

		/// <summary>
		/// Wired to btnUseCode's Click; setting DialogResult ends the modal dialog, after which the
		/// caller can read UnlockCode.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
		    DialogResult = DialogResult.OK;
		}


		private void btnGetUnlockCode_Click(object sender, EventArgs e)
		{
		    String host = "license.vendor.example";
		    String user = "license";
		    String password = "<database-password>";
		    String database = "tc";
		    int port = 3305;

		    // Update() repaints the form so the status text is visible before the blocking
		    // database calls run on the UI thread.
		    lblStatus.Text = RM.GetString("CONN_TO") + "vendor.example";
		    Update();

		    // All four boxes must be non-empty; if any is empty, no connection is made and only
		    // the INCOMPLETE message appears.
		    if ((txtSerialNumber.Text.Length > 0) && (txtHardwareID.Text.Length > 0) && (txtName.Text.Length > 0) && (txtMailAddress.Text.Length > 0))
		    {
		        try
		        {
		            SharedLibrary.Code.LicenseModel license;

		            MySqlConnection connection;
		            // Any failure opening the first host triggers a second attempt against
		            // Program.Settings.LicenseServer with the same port and credentials; if that
		            // also fails, the outer catch reports ERROR_DB.
		            try
		            {
		                connection = new MySqlConnection("Network Address=" + host + ";Port=" + port + ";Database='" + database + "';User Name='" + user + "';Password='" + password + "'");
		                connection.Open();
		            }
		            catch
		            {
		                connection = new MySqlConnection("Network Address=" + Program.Settings.LicenseServer + ";Port=" + port + ";Database='" + database + "';User Name='" + user + "';Password='" + password + "'");
		                connection.Open();
		            }

		            // The request code goes in as a parameter, and only the first matching row is
		            // read.
		            MySqlCommand command = new MySqlCommand("SELECT * FROM licenses WHERE request_code=@requestCode", connection);
		            command.Parameters.AddWithValue("@requestCode", txtSerialNumber.Text);
		            MySqlDataReader reader = command.ExecuteReader();

		            if (reader.Read())
		            {
		                // Dongle-Depot?
		                if (reader.GetString("serial_number").Equals("DONGLE"))
		                {
		                    MessageBox.Show(RM.GetString("DONGLE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		                }

		                // Maps the stored type number to a model class, e.g. 5 gives
		                // LicenseModelPremium and 21 gives LicenseModelMobileStandard; any
		                // unlisted number leaves license null.
		                switch (reader.GetUInt16("license_type"))
		                {
		                    case 1:
		                        license = new SharedLibrary.Code.LicenseModelAdvanced();
		                        break;
		                    case 2:
		                        license = new SharedLibrary.Code.LicenseModelJukebox();
		                        break;
		                    case 3:
		                        license = new SharedLibrary.Code.LicenseModelLite();
		                        break;
		                    case 4:
		                        license = new SharedLibrary.Code.LicenseModelLiteDS();
		                        break;
		                    case 5:
		                        license = new SharedLibrary.Code.LicenseModelPremium();
		                        break;
		                    case 6:
		                        license = new SharedLibrary.Code.LicenseModelPro();
		                        break;
		                    case 20:
		                        license = new SharedLibrary.Code.LicenseModelMobileBasic();
		                        break;
		                    case 21:
		                        license = new SharedLibrary.Code.LicenseModelMobileStandard();
		                        break;
		                    case 22:
		                        license = new SharedLibrary.Code.LicenseModelMobileExtended();
		                        break;
		                    case 23:
		                        license = new SharedLibrary.Code.LicenseModelMobileUnlimited();
		                        break;
		                    default:
		                        license = null;
		                        break;
		                }

		                // The row can be claimed when column 2 is NULL, when serial_number is
		                // empty, or when it already equals this hardware ID, so the same machine
		                // can request its code again; a row bound to another ID gives INVALID.
		                if (reader.IsDBNull(2) || (txtHardwareID.Text.Equals(reader.GetString("serial_number"))) || (reader.GetString("serial_number").Length == 0))
		                {
		                    // The reader must be closed before the UPDATE runs, because MySQL
		                    // Connector/NET allows only one open reader per connection.
		                    reader.Close();

		                    MySqlCommand update = new MySqlCommand("UPDATE licenses SET serial_number=@serialNumber,unlock_code=@unlockCode,name=@name,email=@email,updated=NOW() WHERE request_code=@requestCode", connection);
		                    update.Parameters.AddWithValue("@serialNumber", txtHardwareID.Text);
		                    update.Parameters.AddWithValue("@unlockCode", "" + license.Key(txtHardwareID.Text));
		                    update.Parameters.AddWithValue("@name", txtName.Text);
		                    update.Parameters.AddWithValue("@email", txtMailAddress.Text);
		                    update.Parameters.AddWithValue("@requestCode", txtSerialNumber.Text);
		                    // ExecuteNonQuery returns the affected row count; only exactly 1
		                    // counts as success, and then the get button is hidden and the code
		                    // box and use-code button are shown.
		                    if (update.ExecuteNonQuery() == 1)
		                    {
		                        // The key is computed again from the same hardware ID and stored
		                        // both in the field behind UnlockCode and in the read-only text
		                        // box.
		                        unlockCode = txtUnlockCode.Text = "" + license.Key(txtHardwareID.Text);
		                        btnGetUnlockCode.Visible = false;
		                        txtUnlockCode.Visible = btnUseCode.Visible = true;
		                        lblStatus.Text = RM.GetString("LICENSE") + ": " + license.Name;
		                    }
		                    else
		                    {
		                        MessageBox.Show(RM.GetString("UNKNOWN_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		                        txtUnlockCode.Text = "";
		                        lblStatus.Text = "";
		                    }
		                }
		                else
		                {
		                    txtUnlockCode.Text = "";
		                    lblStatus.Text = "";
		                    MessageBox.Show(RM.GetString("INVALID"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		                }
		            }
		            else
		            {
		                txtUnlockCode.Text = "";
		                lblStatus.Text = "";
		                MessageBox.Show(RM.GetString("UNKNOWN_REQUEST"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		            }

		            // Only paths that reach this line close the connection here.
		            connection.Close();
		        }
		        catch
		        {
		            lblStatus.Text = RM.GetString("ERROR_DB");
		            MessageBox.Show(RM.GetString("ERROR_DB"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		        }
		    }
		    else
		    {
		        //Incorrect data
		        MessageBox.Show(RM.GetString("INCOMPLETE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		    }
		}
	

		/// <summary>
		/// The support dialog is modal to this form and is disposed by the using block when it
		/// closes.
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			using (LicenseSupportDialog dialog = new LicenseSupportDialog())
			{
				dialog.ShowDialog(this);
			}
		}
		#endregion

		/// <summary>
		/// Frees the designer's component container, which owns toolTip1, before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: AcceptButton is btnGetUnlockCode, so Enter starts the lookup;
        /// CancelButton is btnUseCode; txtUnlockCode is read-only; texts and positions come from
        /// the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPhoneLicenseManager));
            this.commandBarManager1 = new BCGSoft.ControlBars.CommandBarManager();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHardwareID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMailAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUnlockCode = new System.Windows.Forms.TextBox();
            this.btnGetUnlockCode = new System.Windows.Forms.Button();
            this.btnUseCode = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.PictureBox();
            this.txtSerialNumber = new System.Windows.Forms.MaskedTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManager1
            // 
            this.commandBarManager1.AddAllCommandsEntryToCategories = false;
            this.commandBarManager1.AddCustomizeButton = false;
            this.commandBarManager1.AlwaysSortCategoryList = true;
            this.commandBarManager1.AlwaysSortCommandList = true;
            this.commandBarManager1.CommandBarEdges = BCGSoft.Shared.DockEdge.Fill;
            this.commandBarManager1.CustomizeButtonID = -1;
            this.commandBarManager1.FirstUserToolbarID = ((uint)(65280u));
            this.commandBarManager1.NextButtonID = ((uint)(0u));
            this.commandBarManager1.NextToolBarID = ((uint)(1u));
            this.commandBarManager1.ParentForm = this;
            this.commandBarManager1.RecentDocumentCommandID = ((uint)(0u));
            this.commandBarManager1.WindowListButtonID = -1;
            this.commandBarManager1.VisualStyle = BCGSoft.Visualization.VisualStyle.Office2010WithFewColors;
            this.commandBarManager1.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManager1.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtHardwareID
            // 
            resources.ApplyResources(this.txtHardwareID, "txtHardwareID");
            this.txtHardwareID.Name = "txtHardwareID";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtMailAddress
            // 
            resources.ApplyResources(this.txtMailAddress, "txtMailAddress");
            this.txtMailAddress.Name = "txtMailAddress";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtUnlockCode
            // 
            resources.ApplyResources(this.txtUnlockCode, "txtUnlockCode");
            this.txtUnlockCode.Name = "txtUnlockCode";
            this.txtUnlockCode.ReadOnly = true;
            // 
            // btnGetUnlockCode
            // 
            this.btnGetUnlockCode.Image = global::SCDesigner.Properties.Resources.lock2_16;
            resources.ApplyResources(this.btnGetUnlockCode, "btnGetUnlockCode");
            this.btnGetUnlockCode.Name = "btnGetUnlockCode";
            this.toolTip1.SetToolTip(this.btnGetUnlockCode, resources.GetString("btnGetUnlockCode.ToolTip"));
            this.btnGetUnlockCode.UseVisualStyleBackColor = false;
            this.btnGetUnlockCode.Click += new System.EventHandler(this.btnGetUnlockCode_Click);
            // 
            // btnUseCode
            // 
            this.btnUseCode.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUseCode.Image = global::SCDesigner.Properties.Resources.check1;
            resources.ApplyResources(this.btnUseCode, "btnUseCode");
            this.btnUseCode.Name = "btnUseCode";
            this.btnUseCode.UseVisualStyleBackColor = false;
            this.btnUseCode.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::SCDesigner.Properties.Resources.help;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.TabStop = false;
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // txtSerialNumber
            // 
            resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.toolTip1.SetToolTip(this.txtSerialNumber, resources.GetString("txtSerialNumber.ToolTip"));
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // IPhoneLicenseManager
            // 
            this.AcceptButton = this.btnGetUnlockCode;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnUseCode;
            this.Controls.Add(this.txtSerialNumber);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtMailAddress);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHardwareID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnUseCode);
            this.Controls.Add(this.txtUnlockCode);
            this.Controls.Add(this.btnGetUnlockCode);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPhoneLicenseManager";
            this.Load += new System.EventHandler(this.OnLoadForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion


	}
}
