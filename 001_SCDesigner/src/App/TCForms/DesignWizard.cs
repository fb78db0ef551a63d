using System;
using System.Windows.Forms;
using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SharedLibrary.Code.Projects;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Server;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Dialog for creation and modification of designs. This class displays the controls to manipulate the design-settings
    /// for the all control types.
    /// </summary>
    public partial class DesignWizard : BaseWindow
    {
        /// <summary>
        /// This is the caller's own instance; nothing here copies it, and Design returns this same
        /// object.
        /// </summary>
        private SharedLibrary.Code.Templates.ProjectDesign design;
        /// <summary>
        /// This is null while the page tab is shown; the mouse handlers then render the page alone.
        /// </summary>
        private SCControls.SCObject currentControl;
        
        /// <summary>
        /// Default constructor. Initializes this dialog with standard values.
        /// </summary>
        public DesignWizard()
            :this(new ProjectDesign())
        { }

        /// <summary>
        /// Constructor. Initializes this dialog and the provided design.
        /// </summary>
        /// <param name="design"></param>
        public DesignWizard(ProjectDesign design)
        {
            // Every mouse handler re-renders the preview from currentControl in the matching
            // state.
            InitializeComponent();
            pictureBoxPreview.MouseEnter += new EventHandler(pictureBoxPreview_MouseEnter);
            pictureBoxPreview.MouseLeave += new EventHandler(pictureBoxPreview_MouseLeave);
            pictureBoxPreview.MouseDown += new MouseEventHandler(pictureBoxPreview_MouseDown);
            pictureBoxPreview.MouseUp += new MouseEventHandler(pictureBoxPreview_MouseUp);

            // This must be assigned before the page editor opens below, because it reads
            // design.TemplatePage.
            this.design = design;
            // OK saves under whatever name is in this box, so a changed name writes a new file and
            // leaves the old one in place.
            txtDesignName.Text = design.Name;

            //show default page properties
            this.btnPage_Click(null, null);

            // Context-sensitive help START:
            Program.HelpProvider.SetHelpKeyword(this, "100055");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
            // Context-sensitive help END.
        }

        #region preview image events

        void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.MOUSE_DOWN);
        }

        void pictureBoxPreview_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
        }

        void pictureBoxPreview_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.MOUSE_ENTER);
        }

        void pictureBoxPreview_MouseUp(object sender, MouseEventArgs e)
        {
            // The pointer is still over the box after release, so the preview returns to hover
            // rather than normal.
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.MOUSE_ENTER);
        }

        #endregion

        #region properties and variables

        /// <summary>
        /// Gets the modified design of this dialog.
        /// </summary>
        public ProjectDesign Design
        {
            get
            {
                return design;
            }
        }

        #endregion

        #region events

        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
        {
        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// This reset has to run before the clicked item's own Click handler checks its button and
        /// adds its editor. The separator is skipped because only ToolStripButton items carry a
        /// check.
        /// </summary>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //remove check from all items
            foreach (ToolStripItem item in toolStrip1.Items)
                if (item is ToolStripButton)
                    ((ToolStripButton)item).Checked = false;

            //remove all images
            panelTemplatePlaceholder.Controls.Clear();
        }

        private void PageTemplateChangedEvent()
        {
            pictureBoxPreview.Image = this.GeneratePreviewImage(null, ObjectStatus.NORMAL);
        }

        /// <summary>
        /// Builds a throwaway page with the design's page template and places the control in the
        /// middle at half size. Example: a 200×100 page gives a 100×50 control at (50,25). Odd
        /// sizes truncate, so a 201-wide page gives 100 wide at 50, leaving 51 on the right.
        /// </summary>
        private System.Drawing.Image GeneratePreviewImage(SCControls.SCObject obj, ObjectStatus status)
        {
            SCPage preview = new SCPage(new PageProperties(SharedLibrary.Components.RM.GetString("PREVIEW"), pictureBoxPreview.Size, 0));
            preview.Template = this.Design.TemplatePage;
            if (obj != null)
            {
                // The same currentControl instance is reused, so size, location and status are
                // overwritten on every render.
                obj.RealSize = new System.Drawing.Size(preview.RealSize.Width / 2, preview.RealSize.Height / 2);
                obj.RealLocation = new System.Drawing.Point(preview.RealSize.Width / 4, preview.RealSize.Height / 4);
                obj.MouseStatus = status;

                // special handling for indicators
                if (obj is SCIndicator) // indicator
                {
                    // The indicator shows its on state only while pressed, and any other status
                    // turns it off again.
                    if (status == ObjectStatus.MOUSE_DOWN)
                        ((SCIndicator)obj).StateIsOn = true;
                    else
                        ((SCIndicator)obj).StateIsOn = false;
                }

                //generate the images of the control and add the control to the page
                obj.Properties.CreateObjectImages();
                // This reads the current project's no-image settings, so Program.CurrentProject
                // must be set whenever the preview renders.
                obj.Properties.CheckNoImage(Program.CurrentProject.Properties.NoImageOperation, Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
                // The page is new on each call, so controls never pile up across renders.
                preview.Properties.Controls.Add(obj.Properties);
            }

            //generate the image of the page
            return preview.Properties.GeneratePreviewImage(pictureBoxPreview.Size, false, false, NoImageOperation.None, null, "");
        }

        private void ControlTemplateChangedEvent()
        {
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
        }

        #endregion

        #region button events for templates

        /// <summary>
        /// currentControl is cleared first so later mouse events preview the page alone. The change
        /// handler is attached after the first render, so that render comes from here and not from
        /// the event.
        /// </summary>
        private void btnPage_Click(object sender, EventArgs e)
        {
            currentControl = null;
            btnPage.Checked = true;
            DesignPropertiesPage page = new DesignPropertiesPage(design.TemplatePage);
            page.BackColor = System.Drawing.Color.Transparent;
            page.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(page);
            pictureBoxPreview.Image = this.GeneratePreviewImage(null, ObjectStatus.NORMAL);
            page.TemplateChangedEvent += new DesignPropertiesPage.TemplateChanged(PageTemplateChangedEvent);
        }

        /// <summary>
        /// The editor and the preview control share the same template object from the design, so
        /// edits appear on the next ControlTemplateChangedEvent.
        /// </summary>
        private void btnButton_Click(object sender, EventArgs e)
        {
            btnButton.Checked = true;
            DesignPropertiesButton control = new DesignPropertiesButton(design.TemplateButton);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCButton();
            currentControl.Template = this.Design.TemplateButton;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnFader_Click(object sender, EventArgs e)
        {
            btnFader.Checked = true;
            DesignPropertiesFader control = new DesignPropertiesFader(design.TemplateFader);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCFader();
            currentControl.Template = this.Design.TemplateFader;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnTextfield_Click(object sender, EventArgs e)
        {
            btnTextfield.Checked = true;
            DesignPropertiesTextfield control = new DesignPropertiesTextfield(design.TemplateTextfield);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCTextfield();
            currentControl.Template = this.Design.TemplateTextfield;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            btnKeyboard.Checked = true;
            DesignPropertiesKeyboard control = new DesignPropertiesKeyboard(design.TemplateKeyboard);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            // Sample keyboard: 12 keys fill a 4 by 3 grid exactly.
            currentControl = new SCControls.SCKeyboard();
            ((SCKeyboard)currentControl).Keys = "ABCDabcd1234";
            ((ControlPropertiesKeyboard)((SCKeyboard)currentControl).Properties).ButtonCountHoriz = 4;
            ((ControlPropertiesKeyboard)((SCKeyboard)currentControl).Properties).ButtonCountVert = 3;
            currentControl.Template = this.Design.TemplateKeyboard;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            btnLabel.Checked = true;
            DesignPropertiesLabel control = new DesignPropertiesLabel(design.TemplateLabel);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCLabel();
            currentControl.Template = this.Design.TemplateLabel;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnIndicator_Click(object sender, EventArgs e)
        {
            btnIndicator.Checked = true;
            DesignPropertiesIndicator control = new DesignPropertiesIndicator(design.TemplateIndicator);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCIndicator();
            currentControl.Template = this.Design.TemplateIndicator;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnStatusbar_Click(object sender, EventArgs e)
        {
            btnStatusbar.Checked = true;
            DesignPropertiesStatusbar control = new DesignPropertiesStatusbar(design.TemplateStatusbar);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCStatusBar();
            currentControl.Template = this.Design.TemplateStatusbar;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnMediafield_Click(object sender, EventArgs e)
        {
            btnMediafield.Checked = true;
            DesignPropertiesMediafield control = new DesignPropertiesMediafield(design.TemplateMedia);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCMedia();
            currentControl.Template = this.Design.TemplateMedia;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        private void btnDiagram_Click(object sender, EventArgs e)
        {
            btnDiagram.Checked = true;
            DesignPropertiesChart control = new DesignPropertiesChart(design.TemplateChart);
            control.BackColor = System.Drawing.Color.Transparent;
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTemplatePlaceholder.Controls.Add(control);
            currentControl = new SCControls.SCChart();
            currentControl.Template = this.Design.TemplateChart;
            pictureBoxPreview.Image = this.GeneratePreviewImage(currentControl, ObjectStatus.NORMAL);
            control.TemplateChangedEvent += new DesignPropertiesBase.TemplateChanged(ControlTemplateChangedEvent);
        }

        #endregion

        /// <summary>
        /// An empty name shows an error and keeps the dialog open. If the file exists and the user
        /// answers No, nothing is saved and the dialog stays open. Example: the name Dark is
        /// written to PathDesigns\Dark.tde.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtDesignName.Text.Length > 0)
            {
                // The file-exists test short-circuits, so the overwrite prompt appears only when
                // the file is already there; the test uses the same path as the save below.
                if (!System.IO.File.Exists(Program.Settings.PathDesigns + "\\" + txtDesignName.Text + ".tde") ||
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("OVERWRITE_DESIGN"), 
                    Application.ProductName, 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //save design to .tde file
                    Design.Name = txtDesignName.Text;
                    ProjectDesign.Serialize(Design,
                        Program.Settings.PathDesigns + "\\" + Design.Name + ".tde");

                    //reload designs
                    Program.Settings.LoadDefaultDesigns();

                    // This is reached only after saving and reloading the designs, and setting it
                    // closes the dialog with OK.
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_INVALID_NAME"),
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
