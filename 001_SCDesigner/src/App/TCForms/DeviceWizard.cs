/*
 * Lets the user pick a device type from a tree and edit its settings, or edit the settings of an
 * existing device. The parameterless constructor fills the tree from Program.AdditionalDevices.
 * Selecting a node clones the matching template, and LoadAndFillDeviceComponents then swaps a
 * type-specific parameter control into panelSettings. The device constructor hides the tree and
 * builds the control straight from the passed device. On OK, btnOK_Click collects empty fields,
 * checks that the name is unused, writes name and active flag onto the device and sets
 * DialogResult, after which callers read Device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using BCGSoft.Controls.Shared;
using SCDesigner.App.TCControls;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;
using SharedLibrary.Devices;
using SCDesigner.Properties;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Der Geräte-Assistent
    /// </summary>
    public partial class DeviceWizard : BaseWindow
    {
        #region Member

        /// <summary>
        /// Display name the device had when editing began, empty for new devices; btnOK_Click
        /// accepts a name equal to this value even though FindDevice finds it.
        /// </summary>
        private string nameOnWizardLoad;
        /// <summary>
        /// Device being created or edited; for a new device it is a clone of the selected template,
        /// and on OK it is replaced by the parameter control's Properties.
        /// </summary>
        private IxvaraDevice device;
        /// <summary>
        /// Type-specific parameter control currently hosted in panelSettings; btnOK_Click casts it
        /// to IParameterControl, so every control created in LoadAndFillDeviceComponents has to
        /// implement that interface or the cast throws.
        /// </summary>
        private UserControl addedControl;
        /// <summary>
        /// When set, the duplicate-name check in btnOK_Click searches these properties instead of
        /// Program.CurrentProject.Properties.
        /// </summary>
        private // Wenn Geräte einem existierenden Projekt hinzugefügt werden sollen, muss das entsprechende Projekt beim Aufruf
        // dieses Dialoges mit übergeben werden
        ProjectProperties projectProps;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor für die Erzeugung eines Geräts.
        /// </summary>
        public DeviceWizard()
        {
            // Must run first so that the tree, panels and text box exist before they are filled
            // below.
            InitializeComponent();

            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);


            // Node image indices come from each device's ImageIndex, so they index into this icon
            // list.
            treeViewDevices.ImageList = Program.MainApplication.Icons16Devices;
            nameOnWizardLoad = "";


            // Each entry acts as a template; the node key is the device's Name, which
            // treeViewDevices_AfterSelect matches to find the template again.
            foreach (IxvaraDevice device in Program.AdditionalDevices)
            {
                bool addnode = true;

                // bei Apple-Produkten sind nicht alle Controller zugelässig
                if (Program.CurrentProject.IsAppleDevice)
                {
                    // For projects with IsAppleDevice set, only the seven types listed below get a
                    // node; other projects list every template.
                    addnode = false;

                    if (
                        device is DeviceABBIPGateway ||
                        device is DeviceSiemensN146 ||
                        device is DeviceSiemensN148 ||
                        device is DeviceIRTrans ||
                        device is DeviceUserDevice ||
                        device is DeviceLANDMX512InOut ||
                        device is DeviceWebResource
                        )
                    {
                        addnode = true;
                    }
                }

                if (addnode)
                {
                    treeViewDevices.Nodes.Add(device.Name, device.DisplayName, device.ImageIndex, device.ImageIndex);
                }
            }

            // Preselects the first node; device and addedControl are only filled by
            // treeViewDevices_AfterSelect, so they stay null until that handler runs.
            treeViewDevices.SelectedNode = treeViewDevices.Nodes[0];

            // Hidden by default; LoadAndFillDeviceComponents shows it only for DeviceUPnP devices.
            panelUpnpInfo.Visible = false;

            // F1 on this dialog opens the help entry with this keyword, which the navigator set
            // next treats as a topic ID.
            Program.HelpProvider.SetHelpKeyword(this, "100004");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
        }

        /// <summary>
        /// Konstruktor für die Erzeugung eines Geräts in einem neues Projekt.
        /// </summary>
        /// <param name="props"></param>
        public DeviceWizard(ProjectProperties props)
            : this()
        {
            // Assigned after the chained constructor has built the tree; only the name check in
            // btnOK_Click reads it.
            this.projectProps = props;
        }

        /// <summary>
        /// Konstruktor für die Einstellungen eines bereits vorhandenen Geräts.
        /// </summary>
        /// <param name="device"></param>
        public DeviceWizard(IxvaraDevice device)
        {
            // Edit mode does not chain to the parameterless constructor, so the tree stays empty
            // and device refers to the passed instance rather than a clone.
            InitializeComponent();

            this.panelDevices.Visible = false;
            // With the tree panel hidden, the settings panel moves into its place.
            panelSettings.Location = panelDevices.Location;
            this.Text = device.Name;
            this.chkIsActive.Checked = device.IsActive;
            // Keeping the unchanged name must pass the duplicate check in btnOK_Click, where the
            // device would otherwise find itself.
            this.nameOnWizardLoad = device.DisplayName;

            this.device = device;
            txtName.Text = device.DisplayName;

            // false is passed as enableCheckboxes, which only the SCMaster and iTach parameter
            // controls receive.
            LoadAndFillDeviceComponents(device, false);
            // Width is the panel width plus 10; height is the parameter control's bottom edge plus
            // 110, e.g. Y 77 and height 200 give 387.
            this.Size = new Size(panelSettings.Width + 10, addedControl.Location.Y + addedControl.Size.Height + 110);

        }

        /// <summary>
        /// Konstruktor für die Einstellungen eines bereits vorhandenen Geräts im neuen Projekt.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="props"></param>
        public DeviceWizard(IxvaraDevice device, ProjectProperties props)
            : this(device)
        {
            // Assigned after the device constructor has run; used only by the name check on OK.
            this.projectProps = props;
        }
        #endregion

        #region Form -Events

        private void DeviceWizard_Shown(object sender, EventArgs e)
        {
            // Focus only takes effect once the form is visible, hence the Shown event.
            txtName.Focus();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gibt das vom Benutzer gewählte bzw. erstellte Gerät zurück
        /// </summary>
        public IxvaraDevice Device
        {
            get
            {
                // After OK this is the object returned by the parameter control's Properties, not
                // necessarily the clone made on selection.
                return device;
            }
        }

        /// <summary>
        /// Liest/schreibt den Namen des in der GUI gewählten Geräts anhand des Textfelds.
        /// </summary>
        public string DeviceName
        {
            get
            {
                // Reads the text box directly, so it reflects typed text even when the dialog was
                // cancelled.
                return txtName.Text;
            }
            set
            {
                txtName.Text = value;
            }
        }

        #endregion

        #region Button Events
        /// <summary>
        /// Behandelt den Click auf OK
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {

            if (txtName.Text == null && txtName.Text == "")
            {
                txtName.Text = device.GetType().ToString();
            }

            List<string> emptyControls;

            // Without a parameter control, only the name is validated.
            if (addedControl != null)
            {
                emptyControls = ((IParameterControl)addedControl).GetEmptyControlNames();
            }
            else
            {
                emptyControls = new List<string>();
            }


            // An empty name is reported together with the control's empty fields in one message.
            if (txtName.Text == "")
            {
                emptyControls.Add("Gerätename");
            }

            // keine leeren Einstellungen
            if (emptyControls.Count == 0)
            {

                // Duplicates are looked up in projectProps when one was passed, otherwise in the
                // currently open project.
                bool exists = false;
                if (projectProps != null)
                {
                    exists = (projectProps.FindDevice(txtName.Text) != null);
                }
                else
                {
                    exists = (Program.CurrentProject.Properties.FindDevice(txtName.Text) != null);
                }

                // Editing "Lamp" and keeping "Lamp" passes although FindDevice finds it; a new
                // device named "Lamp" in a project that already has one fails.
                if (nameOnWizardLoad == txtName.Text || !exists)
                {

                    // Wenn es ein Userdevice ist, dann
                    if (device is DeviceUserDevice)
                    {
                        // An edited driver is reloaded from DriverFilename and its commands are
                        // pushed into the project at the device's index; resetting the flag makes
                        // this happen once per edit.
                        DeviceUserDevice cd = (DeviceUserDevice)device;
                        if (cd.DriverEdited)
                        {
                            int index = Program.CurrentProject.Devices.IndexOf(device);
                            SerialDriver newDriver = SerialDriver.LoadFromFile(((DeviceUserDevice)device).DriverFilename);
                            // IndexOf gives -1 for a device not in the current project, such as a
                            // fresh clone, and then no update is made.
                            if (newDriver != null && index > -1)
                            {
                                Program.CurrentProject.UpdateCommandsFromDriver(index, newDriver);
                            }
                            cd.DriverEdited = false;
                        }
                    }

                    if (addedControl != null)
                    {
                        // Name and active flag below are written onto the object the parameter
                        // control returns.
                        device = ((IParameterControl)addedControl).Properties;
                    }

                    device.DisplayName = txtName.Text;
                    device.IsActive = chkIsActive.Checked;
                    // Setting DialogResult closes the modal dialog; after a failed check the
                    // dialog stays open.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(RM.GetString("ERROR_INVALID_DEVICENAME"));
                }
            }
            else
            {
                // Each missing field is appended on its own line, prefixed with "- ".
                string msg = RM.GetString("ERROR_INVALID_DEVICE_SETTINGS");

                foreach (string s in emptyControls)
                {
                    msg += "\r\n- " + s;
                }

                MessageBox.Show(msg, RM.GetString("ERROR_INVALID_DEVICE_SETTINGS_TITLE"));

            }

        }

        /// <summary>
        /// Called when [execute command].
        /// </summary>
        /// <param name = "sender">The source of the event.</param>
        /// <param name = "e">The <see cref = "BCGSoft.Controls.Shared.ExecuteCommandEventArgs" /> instance containing the event data.</param>
        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Only the customize button is handled; other commands are ignored.
            if(e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        /// <summary>
        /// Called when [update cmd UI handler].
        /// </summary>
        /// <param name = "sender">The source of the event.</param>
        /// <param name = "e">The <see cref = "BCGSoft.ControlBars.UpdateCmdUIEventArgs" /> instance containing the event data.</param>
        private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {
        }

        /// <summary>
        /// Called when [load form].
        /// </summary>
        /// <param name = "sender">The source of the event.</param>
        /// <param name = "e">The <see cref = "System.EventArgs" /> instance containing the event data.</param>
        private void OnLoadForm(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Called when [form closing].
        /// </summary>
        /// <param name = "sender">The source of the event.</param>
        /// <param name = "e">The <see cref = "System.Windows.Forms.FormClosingEventArgs" /> instance containing the event data.</param>
        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }
        #endregion

        private void treeViewDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The clone keeps the template in Program.AdditionalDevices unchanged while its
            // settings are edited.
            foreach(IxvaraDevice device in Program.AdditionalDevices)
            {
                if(device.Name == treeViewDevices.SelectedNode.Name)
                {
                    this.device = (IxvaraDevice)device.Clone();
                    // Selecting another node overwrites any name typed so far with the template's
                    // display name.
                    txtName.Text = this.device.DisplayName;
                    // true enables the checkboxes on the SCMaster and iTach controls when creating
                    // a device.
                    LoadAndFillDeviceComponents(this.device, true);
                    break;
                }
            }
            txtName.Focus();

        }

        private void LoadAndFillDeviceComponents(IxvaraDevice device, bool enableCheckboxes)
        {
            // Removes the previous control so that switching nodes never leaves two parameter
            // controls in panelSettings.
            if (addedControl != null)
            {
                panelSettings.Controls.Remove(addedControl);
                addedControl = null;
            }

            // Panels generell parametrisieren
            if (device is DeviceABBIPGateway)
            {
                // Only the first matching branch applies, so a device that is several of these
                // types gets the control of the earliest one; a type matching none leaves
                // addedControl null.
                this.addedControl = new DeviceParametersKNX((DeviceABBIPGateway)device);

            }
            else if (device is DeviceKeyboard)
            {
                this.addedControl = new DeviceParametersKeyboard((DeviceKeyboard)device);
            }
            else if (device is DeviceOutlookCalendar)
            {
                this.addedControl = new DeviceParametersOutlook((DeviceOutlookCalendar)device);
            }
            else if (device is DeviceEMail)
            {
                this.addedControl = new DeviceParametersEMail((DeviceEMail)device);
            }
            else if (device is DeviceRSSFeed)
            {
                this.addedControl = new DeviceParametersRSS((DeviceRSSFeed)device);
            }
            else if (device is DeviceSiemensN146)
            {
                this.addedControl = new DeviceParametersKNX((DeviceSiemensN146)device);
            }
            else if (device is DeviceSiemensN148)
            {
                this.addedControl = new DeviceParametersKNX((DeviceSiemensN148)device);
            }
            else if (device is DeviceUserDevice)
            {
                this.addedControl = new DeviceParametersUser((DeviceUserDevice)device);
            }
            else if (device is DeviceTouchControlRemote)
            {
                this.addedControl = new DeviceParametersTC((DeviceTouchControlRemote)device);
            }
            else if (device is DeviceWebResource)
            {
                this.addedControl = new DeviceParametersWebResource((DeviceWebResource)device);
            }
            else if (device is DeviceLANDMX512InOut)
            {
                this.addedControl = new DeviceParametersSCLAN((DeviceLANDMX512InOut)device);
            }
            else if (device is DeviceMasterBase)
            {
                // enableCheckboxes reaches only this control and the iTach one.
                this.addedControl = new DeviceParametersSCMaster((DeviceMasterBase)device, enableCheckboxes);
            }
            else if (device is DeviceITachBase)
            {
                this.addedControl = new DeviceParametersiTach((DeviceITachBase)device, enableCheckboxes);
            }
            else if (device is IxvaraNetworkAndRS232Device)
            {
                this.addedControl = new DeviceParametersIP_RS232((IxvaraNetworkAndRS232Device)device);
            }
            else if (device is IxvaraNetworkDevice)
            {
                this.addedControl = new DeviceParametersIPPortInterval((IxvaraNetworkDevice)device);
            }

            if (addedControl != null)
            {
                // Fixed position in panelSettings; the edit constructor computes the form height
                // from it, and BringToFront keeps the control above the panel's other children.
                addedControl.Location = new Point(7, 77);
                addedControl.TabIndex = 2;
                panelSettings.Controls.Add(addedControl);
                addedControl.BringToFront();

                // The device icon is only updated when a parameter control was created.
                pictureBoxDeviceImage.Image = device.Icon;

            }

            // The UPnP panel's visibility depends only on the device type, whether or not a
            // parameter control matched.
            if (device is DeviceUPnP)
            {
                panelUpnpInfo.Visible = true;
            }
            else
            {
                panelUpnpInfo.Visible = false;
            }
        }

    }
}
