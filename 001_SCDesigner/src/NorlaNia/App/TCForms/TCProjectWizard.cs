/*
 * Builds a new DesignerProject through a four-tab wizard: target device, graphic design and
 * resolution, connected devices, and generation options. The event handlers wired in
 * InitializeComponent write each choice straight into the shared project field as the user edits,
 * so the project is always current; isDSAdmin and doorplayerCalendar hold state that depends on
 * the chosen target. Any of the four OK buttons refreshes the device list and summary, then
 * GenerateProject adds pages, controls and navigation, or, for Apple targets, trims the device
 * list. Callers read the result through CreatedProject after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.IO;
using System.Linq;

using BCGSoft.Localization;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using SharedLibrary.Code.Templates;
using SharedLibrary.Code;
using SharedLibrary.Components;
using NorlaNia.Properties;
using SharedLibrary.Controls;
using SCDesigner;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;

namespace NorlaNia.App.TCForms
{
    /// <summary>
    /// Project Wizard
    /// </summary>
    public partial class TCProjectWizard : BaseWindow
    {
        /// <summary>
        /// new project data
        /// </summary>
        private DesignerProject project;
        /// <summary>
        /// is admin a digitaSlignage master?
        /// </summary>
        private bool isDSAdmin = false;
        /// <summary>
        /// calendar device added for the door player target
        /// </summary>
        private IxvaraDevice doorplayerCalendar = null;

        /// <summary>
        /// opens an instance of the TCProjectWizard class with default values
        /// </summary>
        public TCProjectWizard()
		{
			//
			// Windows Forms-Designer Support
			//
			InitializeComponent();
			//    initialize the instance of the BaseWindow class with default values
			StartPosition = FormStartPosition.CenterScreen;
			// Runs after InitializeComponent so that the controls exist when the language is
			// applied to the window.
			Localizer.ApplyLocale(Program.BcgLocalization); // apply language to window
            // The project must exist before Load, because OnLoadForm sets texts whose TextChanged
            // handlers write into it.
            project = new DesignerProject();
			Program.HelpProvider.SetHelpKeyword(this, "100012"); // 100012 -> Project Wizard
			// Makes the help provider treat the keyword set above as a topic ID.
			Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
		}

		/// <summary>
		/// Project
		/// </summary>
        public DesignerProject CreatedProject
		{
			// Returns the same instance that the handlers edited. It holds pages only after an OK
			// button has run GenerateProject.
			get { return project; }
		}

		/// <summary>
		/// generates a preview picture
		/// </summary>
		private void UpdatePreview()
		{
			// If either text box does not parse, int.Parse throws and the empty catch skips
			// resizing. The preview is then still redrawn below at the box's previous size.
			try
			{
				int width = int.Parse(txtResolutionWidth.Text);
				int height = int.Parse(txtResolutionHeight.Text);
                // Each side is capped at 9600; a larger value hides the preview and shows an
                // error. The old image is still disposed and redrawn below even while the box is
                // hidden.
                if (width <= 9600 && height <= 9600)
                {
                    // calculate image size
                    double aRatio = (double)width / (double)height;

                    // Fits the ratio into a 463 x 348 box. For 800x600 the ratio is 1.333, so the
                    // box is 463 x 347. For 1920x1080 it is 463 x 260. For 240x320 the ratio is
                    // 0.75, so the branch below gives 261 x 348.
                    if (aRatio >= 4d / 3d)
                        pictureBoxPreviewDesign.Size = new Size(463, (int)(463d / aRatio));
                    else
                        pictureBoxPreviewDesign.Size = new Size((int)(348d * aRatio), 348);
                    pictureBoxPreviewDesign.Show();
                }
                else
                {
                    pictureBoxPreviewDesign.Hide();
                    MessageBox.Show(RM.GetString("ERROR_PAGESIZE"));
                }
			}
			catch (Exception)
			{
			}

            // Frees the previous bitmap before replacing it and clears the reference. A missing
            // design or a failed render then leaves an empty box rather than a disposed image.
            if (pictureBoxPreviewDesign.Image != null)
            {
                pictureBoxPreviewDesign.Image.Dispose();
                pictureBoxPreviewDesign.Image = null;
            }

			// With no design there is nothing to render, so the box stays empty.
			if (project.Design != null)
			{
				try
				{
                    PageProperties preview = GeneratePreviewPage();

					preview.Template = project.Design.TemplatePage;

                    // Renders at the box size just computed, so the image matches the shape of the
                    // target resolution.
                    pictureBoxPreviewDesign.Image = preview.GeneratePreviewImage(pictureBoxPreviewDesign.Size, false,
                        false, NoImageOperation.NoImage, null, "");
                }
				catch (Exception)
				{
					// Any rendering failure leaves the preview blank instead of reporting an
					// error.
					pictureBoxPreviewDesign.Image = null;
				}
			}
		}

		/// <summary>
		/// Index 0 is always the "-" entry. comboDesign_SelectedIndexChanged treats it as "empty
		/// new design" and disables Edit and Delete for it. Stored design names from
		/// Program.Settings follow from index 1 on.
		/// </summary>
		private void FillDesignCombo()
		{
			comboDesign.Items.Clear();
			comboDesign.Items.Add("-");
			comboDesign.Items.AddRange(Program.Settings.DefaultDesignNames.ToArray());
		}

        /// <summary>
        /// generates thr Project according to the settings made
        /// </summary>
		private void GenerateProject()
		{
            // Non-Apple targets get a master page first, and optionally per-device, admin and
            // navigation pages. Apple targets get no graphics; only their device list is filtered.
            if (!project.IsAppleDevice) // generate project only for non-Apple devices
            {
                // create master page
                PageProperties master = new PageProperties(project.Name, project.Properties.Resolution, project.Properties.CreateUniquePageID());
                // Relies on project.Design being set. comboDesign_SelectedIndexChanged assigns one
                // on every selection, and OnLoadForm triggers it by selecting index 0.
                master.Template = project.Design.TemplatePage;

                // The master page always sits at index 0. GenerateNavigation places its page
                // buttons on project.Pages[0].
                project.InsertPage(0, master, false);

                // create further pages if selected
                if (this.chkGeneratePages.Checked)
                {
                    // Devices before index 3 get no page. GenerateAdminObjects starts its
                    // indicators at the same index. With five devices, pages for devices 3 and 4
                    // are appended after the master page.
                    for (int i = 3; i < project.Devices.Count; ++i)
                    {
                        PageProperties page = new PageProperties(project.Devices[i].Name, project.Properties.Resolution, project.Properties.CreateUniquePageID());
                        page.Template = project.Design.TemplatePage;
                        // A device page receives only a label with its own name.
                        GeneratePageLabel(page);
                        project.InsertPage(project.Pages.Count, page, false);
                    }
                    // generate admin site
                    if (chkGenerateAdminSite.Checked)
                    {
                        PageProperties page = new PageProperties("Administration", project.Properties.Resolution, project.Properties.CreateUniquePageID());
                        page.Template = project.Design.TemplatePage;
                        // This password is the same fixed value that UpdateSummary shows to the
                        // user, so both must change together.
                        page.Password = "1234";
                        List<ControlProperties> controls = GenerateAdminObjects();
                        // Clears the new page, adds its name label, and lays out the admin
                        // controls in a grid scaled to the resolution.
                        AlignObjectsAndLabelOnPage(page, controls, true);

                        project.InsertPage(project.Pages.Count, page, false);
                    }
                    // Navigation between pages
                    if (chkGenerateNavigation.Checked)
                    {
                        // Runs after every page, including the admin page, has been inserted, so
                        // every page gets a jump button to each of the others.
                        GenerateNavigation();
                    }
                }

                // Names and IDs are given last, once every generated control is on a page.
                NameAndIDObjects();
            }
            else // for Apple devices, no graphic
            {
                // Devices to drop are collected first and removed afterwards, because removing
                // them inside the foreach would change the collection being enumerated.
                List<IxvaraDevice> devicesToRemove = new List<IxvaraDevice>();

                foreach(IxvaraDevice d in project.Devices) {
                    bool shouldRemove = true;

                    // These types form an allow-list. Every other device, including any the user
                    // added in the wizard, is removed for Apple targets.
                    if (d is DeviceABBIPGateway ||
                        d is DeviceSiemensN146 ||
                        d is DeviceSiemensN148 ||
                        d is DeviceIRTrans ||
                        d is DeviceUserDevice ||
                        d is DeviceWingsPlatinum ||
                        d is DeviceLANDMX512InOut ||
                        d is DeviceWebResource)
                    {
                        shouldRemove = false;
                    }

                    if (shouldRemove)
                    {
                        devicesToRemove.Add(d);
                    }
                }

                foreach (IxvaraDevice d in devicesToRemove)
                {
                    project.Devices.Remove(d);
                }
            }
		}

		/// <summary>
		/// Builds a sample page with one button, fader, statusbar and indicator, using the current
		/// design's templates. It exists only to render the preview.
		/// </summary>
		private PageProperties GeneratePreviewPage()
		{
			PageProperties page = new PageProperties(RM.GetString("PREVIEW"), project.Properties.Resolution, project.Properties.CreateUniquePageID());
			page.Template = project.Design.TemplatePage;
            ControlProperties button = new ControlPropertiesButton(100, 50, 0, 0);
			button.Template = project.Design.TemplateButton;
			button.Text = "Button";
			ControlProperties fader = new ControlPropertiesFader(70, 100, 0, 0);
			fader.Template = project.Design.TemplateFader;
			fader.Value = 50;
			fader.MinValue = 0;
			fader.MaxValue = 100;
			ControlProperties statusbar = new ControlPropertiesStatusbar(100, 10, 0, 0);
			statusbar.Value = 50;
			statusbar.MinValue = 0;
			statusbar.MaxValue = 100;
			statusbar.Template = project.Design.TemplateStatusbar;
			ControlProperties indicator = new ControlPropertiesIndicator(30, 30, 0, 0);
			indicator.Template = project.Design.TemplateIndicator;
            // With scaling off, the controls keep their constructed sizes and are only centred in
            // grid cells. Four objects give 2 lines with 2 cells each.
            AlignObjectsAndLabelOnPage(page, new List<ControlProperties>() { button, fader, statusbar, indicator },
                    false);
            return page;
		}

        /// <summary>
        /// The list is empty, so the page ends up cleared with only its name label.
        /// </summary>
        private void GeneratePageControls(PageProperties page, IxvaraDevice dev)
        {
            List<ControlProperties> objects = new List<ControlProperties>();

            AlignObjectsAndLabelOnPage(page, objects, true);
        }

		/// <summary>
		/// Returns, in order: 3 command buttons, 3 text fields, a WiFi label and statusbar, a
		/// battery label and statusbar, then a label and indicator for each device from index 3.
		/// That is 10 + 2*(Devices.Count - 3) controls, for example 14 with five devices. The
		/// commands come by name from Program.BaseDevices[0].
		/// </summary>
		private List<ControlProperties> GenerateAdminObjects()
		{
			// create admin commands
			List<ControlProperties> controls = new List<ControlProperties>();
			List<IxvaraCommand> commands = new List<IxvaraCommand>();
			commands.Add(Program.BaseDevices[0].CreateCommand("ProgramClose"));
			commands.Add(Program.BaseDevices[0].CreateCommand("ReconnectAll"));
			commands.Add(Program.BaseDevices[0].CreateCommand("SoftReset"));

			// create command buttons for device administration
			for (int i = 0; i < commands.Count; ++i)
			{
                ControlProperties button = new ControlPropertiesButton(100, 50, 0, 0);
                button.Template = project.Properties.Design.TemplateButton;
				button.Text = commands[i].DisplayName;
				button.BackColor = button.Template.BackColor;
				button.ForeColor = button.Template.ForeColor;
				button.Font = button.Template.Font;

				// Each button gets its own clone of the command. The trigger is set after the Add,
				// but the list holds the same reference, so the button sees the change.
				IxvaraCommand command = (IxvaraCommand)commands[i].Clone();
                button.Commands.Add(command);
				command.Trigger = CommandTrigger.ButtonClicked;
				controls.Add(button);
			}

			// create additional commands
			commands = new List<IxvaraCommand>();
			commands.Add(Program.BaseDevices[0].CreateCommand("GetDateTime"));
            commands.Add(Program.BaseDevices[0].CreateCommand("GetMacAddress"));
            commands.Add(Program.BaseDevices[0].CreateCommand("GetLocalIP"));

			// create textfield controls
			for (int i = 0; i < commands.Count; ++i)
			{
                ControlProperties textfield = new ControlPropertiesTextfield(100, 50, 0, 0);
                textfield.Template = project.Properties.Design.TemplateTextfield;
                textfield.Text = commands[i].DisplayName;
				textfield.BackColor = textfield.Template.BackColor;
				textfield.ForeColor = textfield.Template.ForeColor;
				textfield.Font = textfield.Template.Font;
				IxvaraCommand command = (IxvaraCommand)commands[i].Clone();
				textfield.Commands.Add(command);
				// The text fields fire on DeviceConnected rather than on a click, so they fill in
				// when the connection comes up.
				command.Trigger = CommandTrigger.DeviceConnected;
				controls.Add(textfield);
			}

			// wlan controls
			ControlProperties wlan_label = new ControlPropertiesLabel(100, 50, 0, 0);
			wlan_label.Text = "WiFi:";
			wlan_label.Template = project.Properties.Design.TemplateLabel;
			wlan_label.BackColor = wlan_label.Template.BackColor;
			wlan_label.ForeColor = wlan_label.Template.ForeColor;
			wlan_label.Font = wlan_label.Template.Font;
			controls.Add(wlan_label);
			ControlProperties wlan_statusbar = new ControlPropertiesStatusbar(100, 10, 0, 0);
			wlan_statusbar.Template = project.Properties.Design.TemplateStatusbar;
			wlan_statusbar.BackColor = wlan_statusbar.Template.BackColor;
			wlan_statusbar.ForeColor = wlan_statusbar.Template.ForeColor;
			wlan_statusbar.Font = wlan_statusbar.Template.Font;
			// Created fresh for this statusbar, so no clone is needed; the same applies to the
			// battery and per-device commands below.
			IxvaraCommand wlan_command = Program.BaseDevices[0].CreateCommand("GetWiFiStrength");
			wlan_statusbar.Commands.Add(wlan_command);
			wlan_command.Trigger = CommandTrigger.DeviceConnected;
			controls.Add(wlan_statusbar);

			// battery controls
			ControlProperties batt_label = new ControlPropertiesLabel(100, 50, 0, 0);
			batt_label.Text = "Batt:";
			batt_label.Template = project.Properties.Design.TemplateLabel;
			batt_label.BackColor = batt_label.Template.BackColor;
			batt_label.ForeColor = batt_label.Template.ForeColor;
			batt_label.Font = batt_label.Template.Font;
			controls.Add(batt_label);
			ControlProperties batt_statusbar = new ControlPropertiesStatusbar(100, 10, 0, 0);
			batt_statusbar.Template = project.Properties.Design.TemplateStatusbar;
			batt_statusbar.BackColor = batt_statusbar.Template.BackColor;
			batt_statusbar.ForeColor = batt_statusbar.Template.ForeColor;
			batt_statusbar.Font = batt_statusbar.Template.Font;
			IxvaraCommand batt_command = Program.BaseDevices[0].CreateCommand("GetBatteryState");
			batt_statusbar.Commands.Add(batt_command);
			batt_command.Trigger = CommandTrigger.DeviceConnected;
			controls.Add(batt_statusbar);

			// device controls
            for (int i = 3; i < project.Properties.Devices.Count; ++i)
			{
                ControlProperties device_label = new ControlPropertiesLabel(100, 50, 0, 0);
				device_label.Text = project.Properties.Devices[i].Name + ":";
				device_label.Template = project.Design.TemplateLabel;
				device_label.BackColor = device_label.Template.BackColor;
				device_label.ForeColor = device_label.Template.ForeColor;
				device_label.Font = device_label.Template.Font;
				controls.Add(device_label);
                ControlProperties device_indicator = new ControlPropertiesIndicator(10, 10, 0, 0);
				device_indicator.Template = project.Design.TemplateIndicator;
				device_indicator.BackColor = device_indicator.Template.BackColor;
				device_indicator.ForeColor = device_indicator.Template.ForeColor;
				device_indicator.Font = device_indicator.Template.Font;
				IxvaraCommand device_command = Program.BaseDevices[0].CreateCommand("GetConnectionState");
				device_indicator.Commands.Add(device_command);
				device_command.Trigger = CommandTrigger.DeviceConnected;
				// The first parameter is the device's position in Devices. The indicator therefore
				// depends on that order staying the same.
				device_command.Parameters[0].Value = i;
				controls.Add(device_indicator);
			}

			// The caller passes this list to AlignObjectsAndLabelOnPage with scaling on, which
			// sets the final sizes and positions.
			return controls;
		}

		/// <summary>
		/// First places one jump button per page on the master page, in a grid. Then appends a
		/// bottom row of jump buttons to every page. The master page therefore ends up with both
		/// sets.
		/// </summary>
		private void GenerateNavigation()
		{
            List<ControlProperties> buttons = new List<ControlProperties>();

			// create controls for navigation between pages
			for (int i = 0; i < project.Pages.Count; ++i)
			{
                ControlPropertiesButton button = new ControlPropertiesButton(100, 50, 0, 0);
				button.Template = project.Design.TemplateButton;
				button.Text = project.Pages[i].Name;
				button.BackColor = button.Template.BackColor;
				button.ForeColor = button.Template.ForeColor;
				button.Font = button.Template.Font;
				// PageJump comes from Program.BaseDevices[1]. Its first parameter is the index of
				// the target page.
				IxvaraCommand command = Program.BaseDevices[1].CreateCommand("PageJump");
				command.Parameters[0].Value = i;
				command.Trigger = CommandTrigger.ButtonClicked;
				button.Commands.Add(command);
				buttons.Add(button);
			}

			// place buttons on master page
			AlignObjectsAndLabelOnPage(project.Pages[0], buttons, true);

			// copy the navigation buttons to all pages
            int lineHeight = project.Properties.Resolution.Height / 10;
            // Splits the width evenly and rounds down. At least one page exists because
            // GenerateProject inserts the master page first. For 800x600 with 3 pages: lineHeight
            // is 60, width is 266, buttons start at x 0, 266 and 532 with y 540, and the last one
            // is 268 wide so the row fills exactly 800.
            int width = (int)Math.Floor((double)project.Properties.Resolution.Width / (double)buttons.Count);

			for (int i = 0; i < project.Pages.Count; ++i)
			{
				for (int j = 0; j < project.Pages.Count; ++j)
				{
                    ControlProperties c = null;
					// The remainder left by rounding down goes to the last button, so the row
					// reaches the right edge.
					if (j == project.Pages.Count - 1) // last button should fill the rest of the page
						c = new ControlPropertiesButton(project.Properties.Resolution.Width - j * width, lineHeight, j * width, project.Properties.Resolution.Height - lineHeight);
					else
						c = new ControlPropertiesButton(width, lineHeight, j * width, project.Properties.Resolution.Height - lineHeight);
					c.Template = project.Design.TemplateButton;
					c.Text = project.Pages[j].Name;
					c.BackColor = c.Template.BackColor;
					c.ForeColor = c.Template.ForeColor;
					c.Font = c.Template.Font;
					IxvaraCommand command = Program.BaseDevices[1].CreateCommand("PageJump");
					command.Trigger = CommandTrigger.ButtonClicked;
					command.Parameters[0].Value = j;
					c.Commands.Add(command);
					project.Pages[i].Controls.Add(c);
				}
			}
		}

		/// <summary>
		/// Places the label at (10,10) and sizes it with UpdateAutoSize. AlignObjectsAndLabelOnPage
		/// depends on it being Controls[0].
		/// </summary>
		private void GeneratePageLabel(PageProperties page)
		{
            ControlPropertiesLabel label = new ControlPropertiesLabel(100, 100, 10, 10);
            label.Template = project.Design.TemplateLabel;
            label.BackColor = label.Template.BackColor;
            label.ForeColor = label.Template.ForeColor;
            label.Font = label.Template.Font;
            label.Text = page.Name;
            label.UpdateAutoSize();
            page.Controls.Add(label);
		}

		/// <summary>
		/// Clears the page first, so any existing controls are dropped. The name label then becomes
		/// Controls[0]; its height and Y offset define the top band, and twice that band is
		/// reserved out of the page height. With null or empty objects, only the label remains.
		/// </summary>
		private void AlignObjectsAndLabelOnPage(PageProperties page, List<ControlProperties> objects, bool scale_objects)
		{
			// insert master label
			page.Controls.Clear();
			GeneratePageLabel(page);

			// find available area
			int width = project.Properties.Resolution.Width;
            // With a label 20 high at y 10 on a 600-high page, the band is 20 + 2*10 = 40, leaving
            // 600 - 2*40 = 520.
            int height = project.Properties.Resolution.Height - 2 * (page.Controls[0].RealSize.Height + page.Controls[0].RealLocation.Y * 2);

			// calculate max objects per line/column
			if (objects != null && objects.Count > 0)
			{
				// Uses a near-square grid. For 14 objects: lines = ceil(sqrt(14)) = 4, lineheight
				// = 520/4 = 130, ceil(14/4) = 4 cells per line, and objectsPerLine = floor(800/4)
				// = 200. Despite its name, objectsPerLine is a cell width in pixels.
				int lines = (int)Math.Ceiling(Math.Sqrt(objects.Count));
				int lineheight = height / lines;
				int objectsPerLine = (int)Math.Floor((double)width / Math.Ceiling((double)objects.Count / lines));

				// loop for placement on page
                int x = 0;
                // Starts one line above the band, so the first y += lineheight lands right below
                // the label. In the example: 40 - 130 + 130 = 40.
                int y = page.Controls[0].RealSize.Height + page.Controls[0].RealLocation.Y * 2 - lineheight;
                int w = 0;
                int currentLineObjectsPerLine = objectsPerLine;
				for (int i = 0; i < lines; ++i)
				{
                    y += lineheight;
                    x = 0;
					// Fills cells left to right while a whole cell still fits. For a width of 800
					// and cells of 200, x takes 0, 200, 400 and 600. The w check stops once every
					// object is placed, even if lines remain.
					while (x <= (project.Properties.Resolution.Width - objectsPerLine) && w < objects.Count)
					{
                        currentLineObjectsPerLine = objectsPerLine;
                        if (scale_objects)
                        {
                            if (objects[w].ObjectType == ObjectType.Slider)
                            {
                                // Sliders fill the cell minus a 20-pixel margin. For 200 x 130
                                // cells, that is 180 x 110.
                                objects[w].RealSize = new Size(objectsPerLine - 20, lineheight - 20);
                            }
                            else
                            {
                                double aratio = (double)objects[w].RealSize.Width / (double)objects[w].RealSize.Height;
                                // A label keeps its own size, and for this object the cell width
                                // becomes the label's width. The label therefore sits at the
                                // cell's left edge, and x advances only by its width. The saved
                                // width is restored after placement.
                                if (objects[w] is ControlPropertiesLabel)
                                {
                                    currentLineObjectsPerLine = objectsPerLine;
                                    objectsPerLine = objects[w].RealSize.Width;
                                }
                                else if (objects[w].RealSize.Width > objects[w].RealSize.Height)
                                    objects[w].RealSize = new Size(objectsPerLine - 20, (int)((objectsPerLine - 20) / aratio));
                                else
                                    objects[w].RealSize = new Size((int)((lineheight - 20) * aratio), lineheight - 20);
                            }
                        }
                        page.Controls.Add(objects[w]);
                        // Centres the object in its cell. A 180x90 button in the first 200x130
                        // cell lands at (10, 60).
                        objects[w].RealLocation = new Point(x + (objectsPerLine - objects[w].RealSize.Width) / 2, y + (lineheight - objects[w].RealSize.Height) / 2);
                        x += objectsPerLine;
						objectsPerLine = currentLineObjectsPerLine;
						w++;
					}
				}
			}
		}

		/// <summary>
		/// Renames every control on every page to ObjectType_N and gives it a fresh ID. This
		/// overwrites any name set earlier.
		/// </summary>
		private void NameAndIDObjects()
		{
			foreach (PageProperties page in project.Pages)
			{
                foreach (ControlProperties c in page.Controls)
				{
					// The name list is queried again for each control, after the previous control
					// has already been renamed.
					c.Name = c.ObjectType + "_" + Program.FindUniqueIndex(project.GetAllObjectNames(), c.ObjectType + "_");
					c.Id = project.Properties.CreateUniqueId();
				}
			}
		}

		/// <summary>
		/// Rebuilds the list from project.Devices, hiding the three built-in device types. Tag
		/// keeps the device, so EditDevice can find its real position after filtering and sorting.
		/// </summary>
		private void UpdateDeviceList()
		{
			listViewDevices.Items.Clear();
			foreach(IxvaraDevice dev in project.Devices)
            {
                bool sholdAdd = true;
                // skip OwnApplication and OwnDevice
                if (dev is DeviceOwnApplication || dev is DeviceOwnDevice || dev is DeviceLogic)
                {
                    sholdAdd = false;
                }
                if (sholdAdd)
                {
                    ListViewItem item = new ListViewItem(new string[] { dev.ToString() });
                    item.Tag = dev;
                    listViewDevices.Items.Add(item);
                }
            }
			// Sorting by text means a row index no longer matches a position in project.Devices.
			listViewDevices.Sort();
		}

		/// <summary>
		/// Shows the admin password line only when the admin page is both checked and enabled. It
		/// is enabled only while chkGeneratePages is checked.
		/// </summary>
		private void UpdateSummary()
		{
			this.labelSummary.Text = "";

			if (chkGenerateAdminSite.Checked && chkGenerateAdminSite.Enabled)
			{
				labelSummary.Text += ("" + "\r\n" + "Admin Password: 1234");
			}
		}

		/// <summary>
		/// The new device is appended at the end of Devices, and the list is rebuilt only if the
		/// dialog returns OK. Program.CurrentProject.IsAppleDevice is switched temporarily and
		/// restored afterwards.
		/// </summary>
		private void AddDevice()
		{
            // save value of project.Properties.IsAppleDevice
            bool oldIsAppleDevice = Program.CurrentProject.IsAppleDevice;
		    // we have to set this value to the value of the current project, so the DeviceWizard works on the right project
            Program.CurrentProject.IsAppleDevice = project.IsAppleDevice;

            using (DeviceWizard dlg = new DeviceWizard(project.Properties))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
                    project.InsertDevice(dlg.Device, project.Devices.Count, false);
					UpdateDeviceList();
				}
				// Keeps the wizard's own DialogResult at None, so the modal wizard does not close
				// along with the device dialog.
				DialogResult = DialogResult.None;
			}

            // restore value of project.Properties.IsAppleDevice
            Program.CurrentProject.IsAppleDevice = oldIsAppleDevice;
		}

		private void EditDevice()
		{
            // save value of project.Properties.IsAppleDevice
            bool oldIsAppleDevice = Program.CurrentProject.IsAppleDevice;
            // we have to set this value to the value of the current project, so the DeviceWizard works on the right project
            Program.CurrentProject.IsAppleDevice = project.IsAppleDevice;

            // Requires exactly one selected row. With none, nothing happens except restoring the
            // flag.
            if (this.listViewDevices.SelectedItems.Count == 1)
			{
				try
				{
                    // The list view leaves out some devices and is sorted, so the offset from the
                    // list row to the position in project.Devices comes from the row's device.
                    int addIndex = project.Devices.IndexOf((IxvaraDevice)this.listViewDevices.SelectedItems[0].Tag) - this.listViewDevices.SelectedIndices[0]; // offset from the list row to the selected device
					// The dialog edits a clone, so Cancel leaves the stored device untouched. Row
					// index + addIndex equals the device's real position: for a device at position
					// 5 shown in row 2, addIndex is 3 and 2 + 3 = 5.
					using (DeviceWizard dlg = new DeviceWizard((IxvaraDevice)
                        project.Devices[this.listViewDevices.SelectedIndices[0] + addIndex].Clone(), project.Properties))
					{
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
                            // On OK the edited copy replaces the entry at the same position, so
                            // device indices used by commands stay valid.
                            project.Devices[this.listViewDevices.SelectedIndices[0] + addIndex] = dlg.Device;
							UpdateDeviceList();
						}
					}
				}
				catch
				{
					// Any failure, in the lookup, the clone or the dialog, ends in this message,
					// and the device is left as it was.
					MessageBox.Show(RM.GetString("ERROR_CANNOT_EDIT_DEVICE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}

            // restore value of project.Properties.IsAppleDevice
            Program.CurrentProject.IsAppleDevice = oldIsAppleDevice;
		}

		private void RemoveDevice()
		{
            if (this.listViewDevices.SelectedItems.Count == 1)
            {
                // Compares the row text with the DisplayName of the device at the same index in
                // Devices. Only when they differ is the device found by name and removed;
                // otherwise the error message is shown.
                if (listViewDevices.SelectedItems[0].Text != project.Devices[listViewDevices.SelectedIndices[0]].DisplayName)
                {
                    int ind = project.Devices.IndexOf(project.Properties.FindDevice(listViewDevices.SelectedItems[0].Text));

                    // remove device at index
                    project.RemoveDeviceAt(ind, false);
                    // Given the removed index right after removal and before the list is rebuilt.
                    project.UpdateCommandsAfterDeviceRemoval(ind, -1);
                    UpdateDeviceList();
                }
                else
                {
                    MessageBox.Show(RM.GetString("ERROR_CANNOT_DELETE_DEVICE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
		}

		#region Dialog Events

        private void TCProjectWizard_Shown(object sender, EventArgs e)
        {
            // Always opens on the first tab, whichever tab was active in the designer.
            tabEndDevice.Selected = true;
        }

		/// <summary>
		/// Order matters. Setting the resolution texts fires their handlers, which update
		/// Resolution. Selecting index 0 creates an empty design and draws the preview. Finally the
		/// first tab is shown.
		/// </summary>
		private void OnLoadForm(object sender, System.EventArgs e)
		{
			FillDesignCombo();
			txtProjectName.Text = RM.GetString("NEW_PROJECT");

			txtResolutionWidth.Text = Program.Settings.DefaultResolution.Width.ToString();
			txtResolutionHeight.Text = Program.Settings.DefaultResolution.Height.ToString();
			// Always true after FillDesignCombo, which adds at least the "-" entry.
			if (comboDesign.Items.Count > 0)
				comboDesign.SelectedIndex = 0;

            btnPrev_Device_Click(null, null);
		}

		private void listViewAppDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewAppDevice.SelectedItems.Count > 0)
			{
                // Every selection first resets what the Apple, Digital Signage and Doorplayer cases
                // change, so switching away from them restores the tabs and the Next button.
                project.IsAppleDevice = false;
                btnNext_Generation.Enabled = true;
                tabDesign.Visible = tabGeneration.Visible = true;
                isDSAdmin = false;
                project.Properties.IsDigitalSignageSlave = false;
                if (doorplayerCalendar != null)
                {
                    int calendarIndex = project.Devices.IndexOf(doorplayerCalendar);
                    if (calendarIndex >= 0)
                    {
                        project.RemoveDeviceAt(calendarIndex, false);
                        project.UpdateCommandsAfterDeviceRemoval(calendarIndex, -1);
                    }
                    doorplayerCalendar = null;
                }

                // Matches the item text from the form resources. If an item is renamed there, it
                // falls through to the default case, which sets 800x600 and applies no special
                // behaviour.
                switch (listViewAppDevice.SelectedItems[0].Text)
                {
                    case "Ixvara Touch M84":
                        // Setting the text fires txtResolutionWidth_TextChanged, which updates the
                        // project resolution and the preview. The same happens for the height and
                        // in every case below.
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;

                    case "Ixvara Touch M104":
                        txtResolutionWidth.Text = "1024";
                        txtResolutionHeight.Text = "768";
                        break;

                    case "Ixvara Touch W84":
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;

						case "SC MediaEngine SMA67":
						case "SC MediaEngine SMH16":
                        txtResolutionWidth.Text = "1920";
                        txtResolutionHeight.Text = "1080";
                        break;

                    case "Ixvara Touch W70":
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "480";
                        break;

                    case "Pocket PC / SmartPhone":
                        txtResolutionWidth.Text = "240";
                        txtResolutionHeight.Text = "320";
                        break;

                    case "PC / Tablet PC / Notebook":
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;

                    case "iPod touch / iPhone":
                    case "iPod touch / iPhone / iPad":
                        txtResolutionWidth.Text = "240";
                        txtResolutionHeight.Text = "320";
                        // Apple targets skip the design and generation tabs. The navigation
                        // buttons check IsAppleDevice to jump over the design tab, and
                        // GenerateProject later filters the devices.
                        project.IsAppleDevice = true;
                        project.IPhoneStructure = new List<SCDesigner.IPhone.Floor>();
                        btnNext_Generation.Enabled = false;
                        tabDesign.Visible = tabGeneration.Visible = false;
                        break;

                    case "Digital Signage Master":
                        isDSAdmin = true;
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;

                    case "Digital Signage Slave":
                        project.Properties.IsDigitalSignageSlave = true;
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;

                    case "Digital Doorplayer":
                        // The calendar device is appended to Devices and remembered, so selecting
                        // any other target removes it again at the top of this handler.
                        doorplayerCalendar = new DeviceOutlookCalendar("Outlook Calendar / Exchange Server", Program.MainApplication.Icons16Devices.Images["OutlookCalendar"], 15);
                        project.InsertDevice(doorplayerCalendar, project.Devices.Count, false);
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;

                    default:
                        txtResolutionWidth.Text = "800";
                        txtResolutionHeight.Text = "600";
                        break;
                } // switch
            }

		}

		private void comboAppLicense_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void comboAppOS_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void chkD3D_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void txtProjectName_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps the project name in step with the text box; GenerateProject uses it as the
			// master page's name.
			project.Name = txtProjectName.Text;
		}

		private void txtResolutionWidth_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps the height and replaces only the width. Empty, non-numeric or out-of-range
				// text makes int.Parse throw; the resolution is then left unchanged, the error
				// label is shown and the text is selected.
				project.Properties.Resolution = new Size(int.Parse(txtResolutionWidth.Text), project.Properties.Resolution.Height);
				lblErrorWidth.Visible = false;
				UpdatePreview();
			}
			catch (Exception)
			{
				lblErrorWidth.Visible = true;
				txtResolutionWidth.SelectAll();
			}
		}

		private void txtResolutionHeight_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                // Same as the width handler, but keeps the width and replaces only the height.
                project.Properties.Resolution = new Size(project.Properties.Resolution.Width, int.Parse(txtResolutionHeight.Text));
				lblErrorHeight.Visible = false;
				UpdatePreview();
			}
			catch (Exception)
			{
				lblErrorHeight.Visible = true;
				txtResolutionHeight.SelectAll();
			}
		}

		private void comboDesign_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit and Delete need a stored design, so they are disabled for the "-" entry at
			// index 0.
			btnDesignEdit.Enabled = btnDesignDelete.Enabled = comboDesign.SelectedIndex > 0;
			if (comboDesign.SelectedIndex > 0)
			{
				// When the text is not a list item, a design is created only if none exists, and
				// an empty text is replaced by the localized new-design name. This path draws no
				// preview.
				if (comboDesign.FindStringExact(comboDesign.Text) == -1)
				{
					if (project.Design == null)
					{
						project.Design = new ProjectDesign();
						if (comboDesign.Text.Length == 0)
						{
							comboDesign.Text = RM.GetString("NEW_DESIGN");
							comboDesign.SelectAll();
							comboDesign.Focus();
						}
					}
				}
				else
				{
					try
					{
						// Loads the design file named after the selected entry from the designs
						// folder. A read failure falls back to an empty design.
						project.Design = ProjectDesign.Deserialize(Program.Settings.PathDesigns + "\\" + comboDesign.Text + ".tde");
					}
					catch (Exception)
					{
						MessageBox.Show("Projekt konnte nicht geladen werden (falsches Dateiformat)!");
						project.Design = new ProjectDesign();
					}
					UpdatePreview();
				}
			}
			else
			{
				// Index 0 (and -1) always starts a fresh empty design.
				project.Design = new ProjectDesign();
				UpdatePreview();
			}
		}

		private void btnDesignNew_Click(object sender, System.EventArgs e)
		{
			// Keeps a clone so that Cancel can restore the previous design.
			ProjectDesign old_design = project.Design.Clone();
				project.Design = new ProjectDesign();
			using (DesignWizard dlg = new DesignWizard(project.Design))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					project.Design = dlg.Design;
					FillDesignCombo();
					// Setting the index fires comboDesign_SelectedIndexChanged, which reloads a
					// listed design from its file. If the name is not found, the index becomes -1,
					// and that handler treats it as an empty design.
					comboDesign.SelectedIndex = comboDesign.FindStringExact(project.Design.Name);
					UpdatePreview();
				}
				else
				{
					project.Design = old_design;
				}
			}
		}

		private void btnDesignDelete_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					// Deletes the file named after the selected entry, reloads the stored design
					// list, and selects "-", which resets the project to an empty design.
					File.Delete(Program.Settings.PathDesigns + "\\" + comboDesign.Text + ".tde");
					Program.Settings.LoadDefaultDesigns();
					FillDesignCombo();
					comboDesign.SelectedIndex = 0;
					UpdatePreview();
				}
				catch (Exception x)
				{
					MessageBox.Show(RM.GetString("ERROR_DELETE") + "\r\n" + x.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

        private void btnDesignEdit_Click(object sender, EventArgs e)
        {
            // The wizard receives the live design, so the clone is what restores it on Cancel.
            ProjectDesign old_design = project.Design.Clone();
            using (DesignWizard dlg = new DesignWizard(project.Design))
            {
                string oldName = project.Design.Name;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    project.Design = dlg.Design;
                    // A renamed design is saved under its new name by the wizard path. The old
                    // file is deleted, and failures are ignored.
                    if (!project.Design.Name.Equals(oldName))
                    {
                        try // on Save As/Copy
                        {
                            File.Delete(Program.Settings.PathDesigns + "\\" + oldName + ".tde");
                            Program.Settings.LoadDefaultDesigns();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    FillDesignCombo();
                    comboDesign.SelectedIndex = comboDesign.FindStringExact(project.Design.Name);
                    UpdatePreview();
                }
                else
                {
                    this.project.Design = old_design;
                    UpdatePreview();
                }
            }
        }

		/// <summary>
		/// Accepts several .tde files. Each one not already in the designs folder is copied there,
		/// with a question before overwriting. The first selected file is then chosen in the combo.
		/// </summary>
		private void btnDesignImport_Click(object sender, System.EventArgs e)
		{
			fileOpenDialogDesigns.Filter = "Designs  (*.tde)|*.tde";
			fileOpenDialogDesigns.Multiselect = true;
			fileOpenDialogDesigns.Title = RM.GetString("OPEN");
			fileOpenDialogDesigns.CheckFileExists = true;
			fileOpenDialogDesigns.FileName = "";
			if (fileOpenDialogDesigns.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					string firstFileName = "";
					foreach(string f in fileOpenDialogDesigns.FileNames)
					{
						string fileName = Path.GetFileName(f);
						// Comparing full paths skips files that already are the target file, so a
						// file is never copied onto itself.
						if (!Path.GetFullPath(f).Equals(Path.GetFullPath(Program.Settings.PathDesigns + "\\" + fileName)))
						{
							if (!File.Exists(Program.Settings.PathDesigns + "\\" + fileName) || (MessageBox.Show(RM.GetString("QUESTION_OVERWRITE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
							{
								File.Copy(f, Program.Settings.PathDesigns + "\\" + fileName, true);
							}
						}
						// Records the first selected name even if its copy was skipped or
						// declined, so an existing design with that name is still selected.
						if (firstFileName == "")
						{
							firstFileName = fileName;
						}
					}
					Program.Settings.LoadDefaultDesigns();
					FillDesignCombo();
					// The first selected name without ".tde" picks the entry; for example
					// "Blue.tde" selects "Blue". Any exception in the loop stops the remaining
					// copies and shows the error.
					comboDesign.SelectedIndex = comboDesign.FindStringExact(firstFileName.Replace(".tde", ""));
					UpdatePreview();
				}
				catch (Exception x)
				{
					MessageBox.Show(RM.GetString("ERROR_OPEN") + "\r\n" + x.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void btnDeviceAdd_Click(object sender, System.EventArgs e)
		{
			AddDevice();
		}

		private void btnDeviceRemove_Click(object sender, System.EventArgs e)
		{
			RemoveDevice();
		}

		private void btnDeviceEdit_Click(object sender, System.EventArgs e)
		{
			EditDevice();
		}

		private void listViewDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit and Remove act on a selected row, so they are enabled only while one is
			// selected.
			this.btnDeviceRemove.Enabled = this.listViewDevices.SelectedIndices.Count > 0;
			this.btnDeviceEdit.Enabled = this.listViewDevices.SelectedIndices.Count > 0;
		}

		private void listViewDevices_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row edits it; double-clicking empty space adds a device.
			if (this.listViewDevices.SelectedItems.Count == 1)
			{
				EditDevice();
			}
			else if (this.listViewDevices.SelectedItems.Count == 0)
			{
				AddDevice();
			}
		}

		private void chkEnableJukebox_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void chkGeneratePages_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateSummary();
			// The sub-options take effect only inside the pages branch of GenerateProject, so they
			// are enabled only with it.
			this.chkGenerateControls.Enabled = this.chkGeneratePages.Checked;
			this.chkGenerateNavigation.Enabled = this.chkGeneratePages.Checked;
			this.chkGenerateAdminSite.Enabled = this.chkGeneratePages.Checked;
		}

		private void chkGenerateNavigation_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateSummary();
		}

		private void chkGenerateControls_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateSummary();
		}

		private void chkGenerateAdminSite_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateSummary();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Shared by the OK buttons of all four tabs. It refreshes the device list and summary
			// first, then generates. Setting OK closes the modal dialog so the caller can read
			// CreatedProject.
			tabControlEx1_TabIndexChanged(null, null);
			GenerateProject();
			this.DialogResult = DialogResult.OK;
		}

		private void btnNext_Design_Click(object sender, System.EventArgs e)
		{
			// Tab indices follow TabCollection: 0 is the target device, 1 the design, 2 the
			// devices and 3 generation. Apple targets skip the hidden design tab.
			if (project.IsAppleDevice)
            {
                tabControlEx1.SelectedIndex = 2;
            }
            else
            {
                tabControlEx1.SelectedIndex = 1;
            }
		}

		private void btnPrev_Device_Click(object sender, System.EventArgs e)
		{
			tabControlEx1.SelectedIndex = 0;
		}

		private void btnNext_Devices_Click(object sender, System.EventArgs e)
		{
			tabControlEx1.SelectedIndex = 2;
		}

		private void btnPrev_Design_Click(object sender, System.EventArgs e)
		{
			// Going back from the devices tab mirrors btnNext_Design_Click: Apple targets return
			// to the target device tab.
			if (project.IsAppleDevice)
            {
                tabControlEx1.SelectedIndex = 0;
            }
            else
            {
                tabControlEx1.SelectedIndex = 1;
            }
		}

		private void btnNext_Generation_Click(object sender, System.EventArgs e)
		{
			tabControlEx1.SelectedIndex = 3;
		}

		private void btnPrev_Devices_Click(object sender, System.EventArgs e)
		{
			tabControlEx1.SelectedIndex = 2;
		}

		private void tabControlEx1_TabIndexChanged(object sender, System.EventArgs e)
		{
			// Also called directly by btnOK_Click, so the list and summary are current before
			// generation.
			UpdateDeviceList();
			UpdateSummary();
		}

		#endregion

		#region Dialog Generated Events

		/// <summary>
		/// Handles the command dialog events
		/// </summary>
		/// <param name="sender">BCGSoft.Controls.Shared.ExecuteCommandEventHandler object</param>
		/// <param name="e">BCGSoft.Controls.Shared.ExecuteCommandEventArgs object</param>
		private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
		{
			// Only the customize command is handled; any other command ID is ignored.
			if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
				commandBarManagerDefault.ShowCustomizeDialog();
		}

		/// <summary>
		/// Handles the update events for of the user interface elements of a window
		/// </summary>
		/// <param name="sender">BCGSoft.ControlBars.UpdateCmdUIHandler object</param>
		/// <param name="e">BCGSoft.ControlBars.UpdateCmdUIEventArgs object</param>
		private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
		{		
		}

		/// <summary>
		/// Handles the shut down events of the window
		/// </summary>
		/// <param name="sender">BaseWindow object</param>
		/// <param name="e">FormClosingEventArgs object</param>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
        }

		#endregion

		/// <summary>
		/// Releases the used resources
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to released unmanaged resources only</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the components container that holds the image lists and tooltip, then lets
			// the base window clean up.
			if (disposing && (components != null))
				components.Dispose();
			
            base.Dispose(disposing);
		}
	}
}
