/*
 * Edits the current project's settings in a tabbed dialog: Load copies values from
 * Program.CurrentProject into the controls, and btnOK_Click writes them back. Design and
 * resolution edits go to working state first, tempDesign and tempResolution, which the handlers
 * update and UpdatePreview reads to redraw a sample page. The preview is built by
 * GeneratePreviewPage, which lays out one of each control kind plus a page label, with the styles
 * of tempDesign. A design only replaces the project's design on OK when designChanged is set, and
 * the public UpdateMediafields flag reports whether a media-related setting changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using SCDesigner.App.SCControls;
using SharedLibrary.Code.Templates;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code;
using BCGSoft.Localization;
using System.Xml.Serialization;
using System.IO;

namespace SCDesigner.App.TCForms
{
    public partial class TCProjectPropertiesDialog : BaseWindow
    {
        /// <summary>
        /// Set by the design combo handler and the New, Edit and Delete buttons; btnOK_Click copies
        /// tempDesign into the project only while this is true.
        /// </summary>
        private bool designChanged = false;
        /// <summary>
        /// Working copy of the chosen design, used by the preview and by the design wizard; it
        /// reaches the project only through btnOK_Click.
        /// </summary>
        private ProjectDesign tempDesign = null;
        /// <summary>
        /// Becomes true when the no-image operation, the no-image text or the chosen media image
        /// changes; it is never reset inside this class.
        /// </summary>
        public bool UpdateMediafields = false;
        /// <summary>
        /// Last resolution accepted by UpdatePreview from the two text boxes; it stays 800x600
        /// until Load seeds it from the project.
        /// </summary>
        private Size tempResolution = new Size(800, 600);

        public TCProjectPropertiesDialog()
        {
            // ApplyLocale runs after InitializeComponent so the controls it localizes already
            // exist.
            InitializeComponent();
            Localizer.ApplyLocale(Program.BcgLocalization);

            DialogOpen.Filter = "Images (*.bmp;*.jpg;*.gif;*.tif;*.png)|*.bmp;*.jpg;*.gif;*.tif;*.png";
            DialogOpen.Multiselect = false;
            DialogOpen.Title = SharedLibrary.Components.RM.GetString("TITLE_NEW_IMAGE");
            DialogOpen.CheckFileExists = true;

            Program.HelpProvider.SetHelpKeyword(this, "100025");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);

            // Each tab's panel gets its own help topic, so help opened on a tab shows that tab's
            // page rather than the dialog's general topic.
            Program.HelpProvider.SetHelpKeyword(tabGeneral.RelatedControl, "100025");
            Program.HelpProvider.SetHelpNavigator(tabGeneral.RelatedControl, HelpNavigator.TopicId);
            Program.HelpProvider.SetHelpKeyword(tabDesign.RelatedControl, "100026");
            Program.HelpProvider.SetHelpNavigator(tabDesign.RelatedControl, HelpNavigator.TopicId);
            Program.HelpProvider.SetHelpKeyword(tabDigitalSignage.RelatedControl, "100027");
            Program.HelpProvider.SetHelpNavigator(tabDigitalSignage.RelatedControl, HelpNavigator.TopicId);
        }

        // Projekteigenschaften aus Projekt holen und im Dialog anzeigen
        private void TCProjectPropertiesDialog_Load(object sender, EventArgs e)
        {
            txtProjectName.Text = Program.CurrentProject.Name;

            foreach (PageProperties pagProps in Program.CurrentProject.Pages)
                comboStartpage.Items.Add(pagProps.Name);
            // The stored index is used as is; it matches the combo only because the pages are
            // added above in project order.
            comboStartpage.SelectedIndex = Program.CurrentProject.Properties.StartPageIndex;

            // All three radios are cleared first so the branch below decides alone which one ends
            // up checked.
            radioMediaHide.Checked = radioMediaShowImage.Checked = radioMediaNoImageText.Checked = false;
            txtTextNoImage.Text = Program.CurrentProject.Properties.DefaultImageText;
            if (Program.CurrentProject.Properties.NoImageOperation == NoImageOperation.ShowText)
            {
                radioMediaNoImageText.Checked = true;
            }
            else if (Program.CurrentProject.Properties.NoImageOperation == NoImageOperation.Hide)
            {
                radioMediaHide.Checked = true;
            }
            else
            {
                // Checking this radio raises its CheckedChanged handler, which already loads the
                // default image and enables the search button.
                radioMediaShowImage.Checked = true;
                pictureBoxMediaImage.Image = Program.CurrentProject.Properties.DefaultImage;
            }

            // tempResolution is seeded before the text boxes are filled, because each assignment
            // raises TextChanged and so UpdatePreview, which overwrites it only when both fields
            // parse and are at most 9600.
            tempResolution = Program.CurrentProject.Properties.Resolution;
            txtResolutionWidth.Text = Program.CurrentProject.Properties.Resolution.Width.ToString();
            txtResolutionHeight.Text = Program.CurrentProject.Properties.Resolution.Height.ToString();
            txtGridWidth.Text = Program.CurrentProject.GridSize.Width.ToString();
            txtGridHeight.Text = Program.CurrentProject.GridSize.Height.ToString();

            // The design names are reread from disk so the combo lists what is in the designs
            // folder now.
            Program.Settings.LoadDefaultDesigns();
            FillDesignCombo();

            // When the index changes, setting it raises comboDesign_SelectedIndexChanged, which
            // replaces tempDesign with the design read from its file or with a blank one for "-".
            tempDesign = Program.CurrentProject.Design;
            if (tempDesign != null && tempDesign.Name != null)
                comboDesign.SelectedIndex = comboDesign.FindStringExact(tempDesign.Name);
            else
                comboDesign.SelectedIndex = 0;
            designChanged = false; //Hier wird designChanged wieder gelöscht, da auch im SelectedIndexChanged auf "true" gesetzt wird.
            UpdatePreview();

            // The two wait radios share a group box, so checking the image radio unchecks the text
            // radio, and false leaves the text radio checked.
            radioShowWaitImage.Checked = Program.CurrentProject.Properties.PleaseStandByOperation == PleaseStandByOperation.ShowPicture;

            chkIsDSSlave.Checked = Program.CurrentProject.Properties.IsDigitalSignageSlave;

            comboMacroFunctions.Items.Clear();
            foreach (MacroFunction function in Program.CurrentProject.Properties.MacroFunctions) {
                comboMacroFunctions.Items.Add(function.Name);
            }
            // An index of -1 means no macro runs at the end of the playlist.
            if (Program.CurrentProject.Properties.PlaylistEndMacroFunctionIndex == -1) {
                chkExecuteMacroOnPlaylistEnd.Checked = false;
                comboMacroFunctions.SelectedIndex = -1;
            } else {
                chkExecuteMacroOnPlaylistEnd.Checked = true;
                comboMacroFunctions.SelectedIndex = Program.CurrentProject.Properties.PlaylistEndMacroFunctionIndex;
            }
        }

        private void TCProjectPropertiesDialog_Shown(object sender, EventArgs e)
        {
            // The designer leaves the Design tab active, so the first tab and the name box are
            // selected here when the dialog appears.
            tabControlEx1.SelectedIndex = 0;
            txtProjectName.SelectAll();
            txtProjectName.Focus();
        }

        // Änderungen aus dem Dialog übernehmen
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler returns.
            Program.CurrentProject.Name = txtProjectName.Text;
            Program.CurrentProject.Properties.StartPageIndex = comboStartpage.SelectedIndex;
            // The previous operation is kept so a switch between the three modes can be detected
            // and reported through UpdateMediafields.
            NoImageOperation noImageOperationBackup = Program.CurrentProject.Properties.NoImageOperation;
            if (radioMediaNoImageText.Checked) {
                Program.CurrentProject.Properties.NoImageOperation = NoImageOperation.ShowText;
                // The no-image text is only stored while the text mode is selected; in the other
                // modes the edited text is not kept.
                if (Program.CurrentProject.Properties.DefaultImageText != txtTextNoImage.Text) {
                    Program.CurrentProject.Properties.DefaultImageText = txtTextNoImage.Text;
                    UpdateMediafields = true;
                }
            }
            if (radioMediaHide.Checked)
                Program.CurrentProject.Properties.NoImageOperation = NoImageOperation.Hide;
            else if (radioMediaShowImage.Checked)
                Program.CurrentProject.Properties.NoImageOperation = NoImageOperation.ShowImage;
            if (noImageOperationBackup != Program.CurrentProject.Properties.NoImageOperation)
                UpdateMediafields = true;
            // The picture box is empty unless the image mode is selected, so the stored image is
            // kept in the other modes; a clone is stored so the project does not share the
            // displayed image object.
            if (pictureBoxMediaImage.Image != null) {
                Program.CurrentProject.Properties.DefaultImage = (Image)pictureBoxMediaImage.Image.Clone();
            }
            if (radioShowWaitImage.Checked)
                Program.CurrentProject.Properties.PleaseStandByOperation = PleaseStandByOperation.ShowPicture;
            else
                Program.CurrentProject.Properties.PleaseStandByOperation = PleaseStandByOperation.ShowText;
            if (pictureBoxWaitImage.Image != null) {
                Program.CurrentProject.Properties.PleaseStandByImage = (Image)pictureBoxWaitImage.Image.Clone();
            }
            // tempResolution holds the last valid size from the text boxes, so this branch runs
            // only when the user entered a different resolution.
            if (Program.CurrentProject.Properties.Resolution != tempResolution)
            {
                try
                {
                    Size newResolution = tempResolution;
                    if (MessageBox.Show(SharedLibrary.Components.RM.GetString("QUESTION_SCALE"), Application.ProductName, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Scaling is optional; answering No still changes the resolution below but
                        // leaves objects at their present positions and sizes.
                        Program.CurrentProject.ScaleProject(newResolution.Width, newResolution.Height);
                    }
                    Program.CurrentProject.Resolution = newResolution;
                }
                catch (Exception ex)
                {
                }
            }
            // Text is compared with the current size as strings, and a value that does not parse
            // leaves the grid size unchanged.
            if (Program.CurrentProject.GridSize.Width.ToString() != txtGridWidth.Text
                   || Program.CurrentProject.GridSize.Height.ToString() != txtGridHeight.Text)
            {
                try
                {
                    Program.CurrentProject.GridSize = new Size(int.Parse(txtGridWidth.Text), int.Parse(txtGridHeight.Text));
                }
                catch (Exception ex)
                {
                }
            }

            if (tempDesign != null && designChanged)
                Program.CurrentProject.Design = tempDesign;

            Program.CurrentProject.Properties.IsDigitalSignageSlave = chkIsDSSlave.Checked;

            // Unchecking the box stores -1 regardless of the combo's selection.
            int macroIndex = chkExecuteMacroOnPlaylistEnd.Checked ? comboMacroFunctions.SelectedIndex : -1;
            if (Program.CurrentProject.Properties.PlaylistEndMacroFunctionIndex != macroIndex)
                Program.CurrentProject.Properties.PlaylistEndMacroFunctionIndex = macroIndex;
        }

        private void chkExecuteMacroOnPlaylistEnd_CheckedChanged(object sender, EventArgs e) {
            // The macro combo only accepts a choice while end-of-playlist execution is enabled.
            comboMacroFunctions.Enabled = chkExecuteMacroOnPlaylistEnd.Checked;
        }

        private void btnSearchMediaImage_Click(object sender, EventArgs e)
        {
            // A file that cannot be read as an image restores the project's stored default image
            // in the box.
            if (DialogOpen.ShowDialog(this) == DialogResult.OK) {
                try {
                    pictureBoxMediaImage.Image = Image.FromFile(DialogOpen.FileName);
                    UpdateMediafields = true;
                } catch (Exception ex) {
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_INVALID_FILE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pictureBoxMediaImage.Image = Program.CurrentProject.Properties.DefaultImage;
                }
            }
        }

        private void buttonSearchWaitImage_Click(object sender, EventArgs e)
        {
            // Same flow as the media image, but the stand-by image does not set UpdateMediafields.
            if (DialogOpen.ShowDialog(this) == DialogResult.OK) {
                try {
                    pictureBoxWaitImage.Image = Image.FromFile(DialogOpen.FileName);
                } catch (Exception ex) {
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_INVALID_FILE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pictureBoxWaitImage.Image = Program.CurrentProject.Properties.PleaseStandByImage;
                }
            }
        }

        /// <summary>
        /// Draws the original onto a new bitmap of the same width and height and returns it, or
        /// null if any step throws.
        /// </summary>
        private Image CopyImage(Image orig)
        {
            try
            {
                Image newImage = new Bitmap(orig.Width, orig.Height);
                Graphics new_graphics = Graphics.FromImage(newImage);
                new_graphics.DrawImage(orig, 0, 0, orig.Width, orig.Height);
                return newImage;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Index 0 is the "-" entry meaning no design, which gets a blank ProjectDesign and
        /// disables Edit and Delete.
        /// </summary>
        private void comboDesign_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDesignDelete.Enabled = btnDesignEdit.Enabled = comboDesign.SelectedIndex > 0;
            designChanged = true;
            if (comboDesign.SelectedIndex > 0)
            {
                if (comboDesign.FindStringExact(comboDesign.Text) == -1) {
                    tempDesign = new ProjectDesign();
                    UpdatePreview();
                } else {
                    try
                    {
                        // A design named "Blue" is read from PathDesigns + "\Blue.tde"; a file
                        // that cannot be read falls back to a blank design after the message.
                        tempDesign = ProjectDesign.Deserialize(Program.Settings.PathDesigns + "\\" + comboDesign.Text + ".tde");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Projekt konnte nicht geladen werden (falsches Dateiformat)!");
                        tempDesign = new ProjectDesign();
                    }
                    UpdatePreview();
                }
            }
            else
            {
                tempDesign = new ProjectDesign();
                UpdatePreview();
            }
        }

        /// <summary>
        /// Aktualisiert die Bildschirmvorschau
        /// </summary>
        private void UpdatePreview()
        {
            try
            {
                // Both fields must parse; if either throws, the sizing step is skipped and
                // tempResolution keeps its previous value.
                int width = int.Parse(txtResolutionWidth.Text);
                int height = int.Parse(txtResolutionHeight.Text);
                if (width <= 9600 && height <= 9600) {
                    tempResolution = new Size(width, height);
                    // The preview fits a 340x255 box with the page's aspect ratio: 1920x1080 gives
                    // 1.78, which is at least 4/3, so the box becomes 340 by (int)(340/1.78) =
                    // 191; 600x800 gives 0.75, so it becomes (int)(255*0.75) = 191 by 255.
                    double vorher = ((double)width) / ((double)height);
                    if (vorher >= 4.0 / 3.0) {
                        pictureBoxPreviewDesign.Size = new Size(340, (int)(340 / vorher));
                    } else {
                        pictureBoxPreviewDesign.Size = new Size((int)(255 * vorher), 255);
                    }
                    pictureBoxPreviewDesign.Show();
                } else {
                    pictureBoxPreviewDesign.Hide();
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_PAGESIZE"));
                }
            }
            catch
            {
            }

            // The old preview bitmap is disposed before being dropped, since a new one is
            // generated on every call.
            if (pictureBoxPreviewDesign.Image != null)
            {
                pictureBoxPreviewDesign.Image.Dispose();
                pictureBoxPreviewDesign.Image = null;
            }
            // Load triggers UpdatePreview through TextChanged before tempDesign is set, and this
            // check skips drawing in that case.
            if (tempDesign != null)
            {
                try
                {
                    SCPage getPage = GeneratePreviewPage();
                    // The sample page is rendered at the picture box size using the project's
                    // current no-image settings, not the values edited in this dialog.
                    pictureBoxPreviewDesign.Image = getPage.Properties.GeneratePreviewImage(pictureBoxPreviewDesign.Size, false, true, Program.CurrentProject.Properties.NoImageOperation, Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
                }
                catch
                {
                    pictureBoxPreviewDesign.Image = null;
                }
            }
        }

        private SCPage GeneratePreviewPage()
        {
            // The sample page has the size of tempResolution, so layout coordinates are in page
            // pixels, not preview pixels.
            PageProperties props = new PageProperties(SharedLibrary.Components.RM.GetString("PREVIEW"), tempResolution);
            SCPage page = new SCPage(props);

            page.Template = tempDesign.TemplatePage;

            // Fader and status bar are set to 50 within 0 to 100 so their templates are shown half
            // filled.
            SCObject button = new SCButton(100, 50);
            button.Template = tempDesign.TemplateButton;
            button.Text = "Button";

            SCObject fader = new SCFader(100, 50);
            fader.Template = tempDesign.TemplateFader;
            fader.Value = 50;
            fader.MinValue = 0;
            fader.MaxValue = 100;

            SCObject statusbar = new SCStatusBar(100, 25);
            statusbar.Value = 50;
            statusbar.MinValue = 0;
            statusbar.MaxValue = 100;
            statusbar.Template = tempDesign.TemplateStatusbar;
            SCObject indicator = new SCIndicator(50, 50);
            indicator.Template = tempDesign.TemplateIndicator;
            
            AlignObjectsAndLabelOnPage(page, new List<SCObject>() { button, fader, statusbar, indicator }, true);
            return page;
        }

        private void AlignObjectsAndLabelOnPage(SCPage page, List<SCObject> objects, bool scale_objects)
        {
            // The page is cleared and rebuilt each time, and the label is added before the
            // objects.
            page.Controls.Clear();
            GeneratePageLabel(page);

            int width = tempResolution.Width;
            int height = tempResolution.Height;

            if (objects != null && objects.Count > 0)
            {
                // Objects fill a grid where every cell is followed by a gap of the same size. With
                // 4 objects on 800x600, nbrRows = 2, h = 600/4 = 150, w = 800/(2*2) = 200, and
                // placement starts at (100, 75): row one gets (100,75) and (500,75), then x = 900
                // exceeds 800-200, and row two at y = 375 gets the other two.
                int nbrRows = (int)Math.Ceiling(Math.Sqrt((double)objects.Count));
                int h = height / (2 * nbrRows);
                // objects.Count / nbrRows is integer division and at least 1 for any non-empty
                // list, since the ceiling of the square root never exceeds the count.
                int w = width / (2 * (objects.Count / nbrRows));
                int x = width / 8;
                int y = height / 8;
                int obj_index = 0;
                int line = 0;
                // Only nbrRows rows are filled, so an object not placed when the last row ends is
                // not added to the page.
                while (line < nbrRows)
                {
                    while (x <= (tempResolution.Width - w) && obj_index < objects.Count)
                    {
                        // With scaling on, every object gets the cell size w by h regardless of
                        // the size it was created with.
                        if (scale_objects)
                            objects[obj_index].RealSize = new Size(w, h);
                        page.Controls.Add(objects[obj_index]);
                        objects[obj_index].RealLocation = new Point(x, y);
                        x += 2 * w;
                        obj_index++;
                    }
                    y += 2 * h;
                    x = width / 8;
                    line++;
                }
            }
        }

        private void GeneratePageLabel(SCPage page)
        {
            // The label takes its colors and font from the design's label template and the page
            // name as its text, then sizes itself to that text.
            SCObject label = new SCLabel(100, 100, 10, 10, "abc");
            label.Template = tempDesign.TemplateLabel;
            label.BackColor = label.Template.BackColor;
            label.ForeColor = label.Template.ForeColor;
            label.Font = label.Template.Font;
            label.Text = page.Name;
            (label as SCLabel).UpdateAutoSize();
            (label as SCLabel).ForceImageRegeneration = true;

            page.AddControl(label, false);
        }

        private void FillDesignCombo()
        {
            comboDesign.Items.Clear();
            // "-" is always item 0; handlers treat index 0 as "no design", and design files are
            // listed from index 1 on.
            comboDesign.Items.Add("-");
            comboDesign.Items.AddRange(Program.Settings.DefaultDesignNames.ToArray());
        }

        private void btnDesignImport_Click(object sender, EventArgs e)
        {
            fileOpenDialogDesigns.Filter = "Designs  (*.tde)|*.tde";
            fileOpenDialogDesigns.Multiselect = true;
            fileOpenDialogDesigns.Title = SharedLibrary.Components.RM.GetString("OPEN");
            fileOpenDialogDesigns.CheckFileExists = true;
            fileOpenDialogDesigns.FileName = "";

            if (fileOpenDialogDesigns.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Remembers the first selected file so it can be selected after the list is
                    // reloaded.
                    string newSelectedValue = "";
                    foreach (string datei in fileOpenDialogDesigns.FileNames)
                    {
                        string fileName = System.IO.Path.GetFileName(datei);
                        if (!System.IO.Path.GetFullPath(datei).Equals(System.IO.Path.GetFullPath(Program.Settings.PathDesigns + "\\" + fileName))) // Original-Datei in Designs-Ordner wird nicht kopiert.
                        {
                            // An existing file is overwritten only after the user agrees; if they
                            // decline, the existing design is still the one selected below.
                            if (!System.IO.File.Exists(Program.Settings.PathDesigns + "\\" + fileName)
                               || MessageBox.Show(SharedLibrary.Components.RM.GetString("QUESTION_OVERWRITE"), Application.ProductName,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                System.IO.File.Copy(datei, Program.Settings.PathDesigns + "\\" + fileName, true);
                            }
                        }
                        if (newSelectedValue == "")
                            newSelectedValue = fileName;
                    }
                    Program.Settings.LoadDefaultDesigns();
                    FillDesignCombo();
                    // Replace removes every ".tde" in the name, so "Blue.tde" is found as "Blue";
                    // selecting it raises the combo handler, which loads that design into
                    // tempDesign.
                    comboDesign.SelectedIndex = comboDesign.FindStringExact(newSelectedValue.Replace(".tde", ""));
                    UpdatePreview();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_OPEN") + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDesignNew_Click(object sender, EventArgs e)
        {
            // The clone lets Cancel restore the design that was shown before the wizard opened.
            ProjectDesign tempDesignBackup = tempDesign.Clone();
            tempDesign = new ProjectDesign();
            using (DesignWizard wizard = new DesignWizard(tempDesign))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                {
                    tempDesign = wizard.Design;
                    FillDesignCombo();
                    // If the new name is found and differs from the current selection, setting the
                    // index also makes the combo handler reload tempDesign from the design's file.
                    comboDesign.SelectedIndex = comboDesign.FindStringExact(tempDesign.Name);
                    designChanged = true;
                    UpdatePreview();
                }
                else
                    tempDesign = tempDesignBackup;
            }
        }

        private void btnDesignEdit_Click(object sender, EventArgs e)
        {
            // The wizard receives tempDesign itself, so the clone taken here is what Cancel
            // restores.
            ProjectDesign tempDesignBackup = tempDesign.Clone();
            using (DesignWizard wizard = new DesignWizard(tempDesign))
            {
                string oldName = tempDesign.Name;
                if (wizard.ShowDialog(this) == DialogResult.OK)
                {
                    tempDesign = wizard.Design;
                    // After a rename, the file under the old name is deleted so the list does not
                    // keep both names; a failed delete is passed over.
                    if (!tempDesign.Name.Equals(oldName))
                    {
                        try
                        {
                            System.IO.File.Delete(Program.Settings.PathDesigns + "\\" + oldName + ".tde");
                            Program.Settings.LoadDefaultDesigns();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    FillDesignCombo();
                    comboDesign.SelectedIndex = comboDesign.FindStringExact(tempDesign.Name);
                    designChanged = true;
                    UpdatePreview();
                }
                else
                {
                    tempDesign = tempDesignBackup;
                    UpdatePreview();
                }
            }
        }

        private void btnDesignDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(SharedLibrary.Components.RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The shown name decides which file is deleted; selecting "-" afterwards gives
                    // a blank design, and designChanged makes OK store that blank design in the
                    // project.
                    System.IO.File.Delete(Program.Settings.PathDesigns + "\\" + comboDesign.Text + ".tde");
                    Program.Settings.LoadDefaultDesigns();
                    FillDesignCombo();
                    comboDesign.SelectedIndex = 0;
                    designChanged = true;
                    UpdatePreview();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_DELETE") + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Dropbox für "Standardbild" soll Bild aus Projekt anzeigen
        private void radioMediaShowImage_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to image mode shows the project's stored image; leaving it clears the box,
            // which also keeps btnOK_Click from overwriting the stored image.
            if (radioMediaShowImage.Checked) {
                pictureBoxMediaImage.Image = Program.CurrentProject.Properties.DefaultImage;
                btnSearchMediaImage.Enabled = true;
            } else {
                pictureBoxMediaImage.Image = null;
                btnSearchMediaImage.Enabled = false;
            }
        }

        private void radioShowWaitImage_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the stand-by image, with the search button enabled only in image
            // mode.
            if (radioShowWaitImage.Checked) {
                pictureBoxWaitImage.Image = Program.CurrentProject.Properties.PleaseStandByImage;
                btnSearchWaitImage.Enabled = true;
            } else {
                pictureBoxWaitImage.Image = null;
                btnSearchWaitImage.Enabled = false;
            }
        }

        private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Only the command bar's customize button is handled here; other command IDs do
            // nothing.
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                this.commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {

        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void txtResolutionWidth_TextChanged(object sender, EventArgs e) {
            try {
                // The value is parsed only to validate the field; on failure the error label is
                // shown and the text is selected for retyping, and on success UpdatePreview parses
                // both fields again and may update tempResolution.
                int width = int.Parse(txtResolutionWidth.Text);
                lblErrorWidth.Visible = false;
                UpdatePreview();
            } catch(Exception ex) {
                lblErrorWidth.Visible = true;
                txtResolutionWidth.SelectAll();
            }
        }

        private void txtResolutionHeight_TextChanged(object sender, EventArgs e) {
            try {
                // Mirrors the width handler for the height field and its own error label.
                int height = int.Parse(txtResolutionHeight.Text);
                lblErrorHeight.Visible = false;
                UpdatePreview();
            } catch(Exception ex) {
                lblErrorHeight.Visible = true;
                txtResolutionHeight.SelectAll();
            }
        }
        
    }
}
