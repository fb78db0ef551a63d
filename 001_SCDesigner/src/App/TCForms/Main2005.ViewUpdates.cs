/*
 * Keeps the designer's side panels in step with the current project after edits. When a template
 * is chosen for the focused object, the object gets it, and so does every control of the same
 * properties type already using a template of that name. The prior templates go onto the undo
 * buffer before the page thumbnails and template previews are refreshed. Other methods rebuild the
 * page selector, the template selector, the element and control tree views, the menu and toolbar
 * enabled states, and the undo/redo dropdowns. All of them read the shared static state on
 * Program: CurrentProject, UndoBuffer, CallObjectEvents and TemplateChangedByDrop. The tree fill
 * methods look up root nodes by the names that InitTreeViewElements gives them, so those roots
 * must exist first.
 */
#pragma warning disable CS0162, CS0067, CS0108, CS0169, CS0219

using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;

using SharedLibrary.Components;
using SharedLibrary.Devices;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;

using SCDesigner.App;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using static SCDesigner.App.AppCode.TCUndoBuffer;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        #region TC Events

        /// <summary>
        /// Applies the template picked in designControl to the focused object and to matching
        /// controls on every page. It records one undo step holding each changed control's previous
        /// template. It may also set the project's default template for that object type.
        /// Afterwards it marks active-page controls for image regeneration and refreshes the
        /// selectors. Any exception inside the try block is swallowed, but the cursor and the event
        /// flag are still restored afterwards.
        /// </summary>
        private void SCObject_TemplateChanged()
        {
            // set flag to squelch object events during template assignment
            Program.CallObjectEvents = false;
            // The wait cursor stays until the reset after the try/catch.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                #region Set Project Template
                // The newly chosen template; every assignment below uses this same instance.
                ControlTemplate objectTemplate = ((DesignPropertiesBase)designControl).Template;
                // Keyed by control Id, with the template each control had before this change; this
                // dictionary becomes the payload of the undo step.
                Dictionary<int, ControlTemplate> oldObjectTemplate = new Dictionary<int, ControlTemplate>();

                //save the current object template on the Focused Object
                oldObjectTemplate.Add(((SCDesigner.App.SCControls.SCObject)Program.CurrentProject.FocusedItem).Id, ((SCDesigner.App.SCControls.SCObject)Program.CurrentProject.FocusedItem).Template);
                //set the object's new template
                (Program.CurrentProject.FocusedItem as SCObject).Template = objectTemplate;                

                (Program.CurrentProject.FocusedItem as SCObject).Properties.CreateObjectImages();

                (Program.CurrentProject.FocusedItem as SCObject).Properties.CheckNoImage(Program.CurrentProject.Properties.NoImageOperation,
                    Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);

                // With the template named by RM.GetString("NO_TEMPLATE"), only the focused object
                // changes; controls that merely share "no template" are left alone.
                if (objectTemplate.Name != RM.GetString("NO_TEMPLATE"))
                {
                    //apply the template to all that are using this template already
                    foreach (PageProperties p in Program.CurrentProject.Pages)
                    {
                        // Every control on every page is checked, not just the active page.
                        foreach (ControlProperties cp in p.Controls)
                        {

                            // A control matches only when its properties have the same concrete
                            // type as the focused object's, it has a template, and that template's
                            // name equals the new one. Matching is by name, not by instance.
                            if (Program.CurrentProject.FocusedItem is SCObject &&
                                cp.GetType().Equals((Program.CurrentProject.FocusedItem as SCObject).Properties.GetType()) &&
                                cp.Template != null &&
                                cp.Template.Name == objectTemplate.Name && objectTemplate.Name != RM.GetString("NO_TEMPLATE"))
                            {
                                // If an Id is already a key, such as the focused object's recorded
                                // above, the first saved template is kept rather than the
                                // already-updated one. Dictionary.Add would also throw on a
                                // duplicate key.
                                if (!oldObjectTemplate.ContainsKey(cp.Id))
                                    oldObjectTemplate.Add(cp.Id, cp.Template);
                                // Same three steps as for the focused object: assign the template,
                                // rebuild the images, then apply the project's no-image settings.
                                cp.Template = objectTemplate;
                                cp.CreateObjectImages();
                                cp.CheckNoImage(Program.CurrentProject.Properties.NoImageOperation,
                                    Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
                            }

                        }
                    }
                }

                // One undo step covers the whole change, including the focused object alone when
                // no other control matched.
                Program.UndoBuffer.AddStep(new TCUndoStep(
                    TCUndoStep.UndoStepType.ObjectTemplateChanged,
                    new List<object> { oldObjectTemplate }));

                // set project's default template for obj. type if it was "Default"
                if (objectTemplate.Name == RM.GetString("DEFAULT_TEMPLATE"))
                {
                    // The first matching type wins; a template of any type not listed here leaves
                    // the project design untouched.
                    if (objectTemplate is ControlTemplateButton)
                    {
                        Program.CurrentProject.Design.TemplateButton =
                            objectTemplate as ControlTemplateButton;
                    }
                    else if (objectTemplate is ControlTemplateChart)
                    {
                        Program.CurrentProject.Design.TemplateChart =
                            objectTemplate as ControlTemplateChart;
                    }
                    else if (objectTemplate is ControlTemplateFader)
                    {
                        Program.CurrentProject.Design.TemplateFader =
                            objectTemplate as ControlTemplateFader;
                    }
                    else if (objectTemplate is ControlTemplateIndicator)
                    {
                        Program.CurrentProject.Design.TemplateIndicator =
                            objectTemplate as ControlTemplateIndicator;
                    }
                    else if (objectTemplate is ControlTemplateKeyboard)
                    {
                        Program.CurrentProject.Design.TemplateKeyboard =
                            objectTemplate as ControlTemplateKeyboard;
                    }
                    else if (objectTemplate is ControlTemplateLabel)
                    {
                        Program.CurrentProject.Design.TemplateLabel =
                            objectTemplate as ControlTemplateLabel;
                    }
                    else if (objectTemplate is ControlTemplateMedia)
                    {
                        Program.CurrentProject.Design.TemplateMedia =
                            objectTemplate as ControlTemplateMedia;
                    }
                    else if (objectTemplate is ControlTemplateStatusbar)
                    {
                        Program.CurrentProject.Design.TemplateStatusbar =
                            objectTemplate as ControlTemplateStatusbar;
                    }
                    else if (objectTemplate is ControlTemplateTextfield)
                    {
                        Program.CurrentProject.Design.TemplateTextfield =
                            objectTemplate as ControlTemplateTextfield;
                    }
                }


                // Only controls on the active page are flagged to regenerate their images;
                // controls changed on other pages are not flagged here.
                foreach (SCObject control in Program.CurrentProject.ActivePage.Controls)
                {
                    control.ForceImageRegeneration = true;
                }

                #endregion

                #region Update Page Selector
                // The parameterless overload, which asks the selector to redraw all page images.
                UpdatePageSelector();
                #endregion Update Page Selector

                #region Update Template Selector
                // The template selector preview is skipped when the change came from a drop.
                if (!Program.TemplateChangedByDrop)
                {
                    // The preview works on a Clone of the focused object's properties, sized to a
                    // fixed 140 x 95 with placeholder text, and renders its images the same way as
                    // a real control.
                    ControlProperties preview = (ControlProperties)
                        (Program.CurrentProject.FocusedItem as SCObject).Properties.Clone();
                    preview.RealSize = new Size(140, 95);   // TP fixed setting
                    preview.Text = "[Text]";
                    preview.CreateObjectImages();
                    preview.CheckNoImage(Program.CurrentProject.Properties.NoImageOperation,
                        Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);

                    // The selector thumbnail is found by template name and object type and gets
                    // the preview's DefaultImage.
                    templateSelector.UpdateTemplateImage(objectTemplate.Name,
                        preview.ObjectType, preview.DefaultImage);

                    // fix design, because changing template "inflates" size
                    ControlTemplate temp = Program.CurrentProject.Properties.GetObjectTemplateByName(
                        objectTemplate.Name,
                        (Program.CurrentProject.FocusedItem as SCObject).ObjectType);
                    // If the project holds a template of that name and type, the list entry at its
                    // index is replaced by the assigned instance; if none is found, the list is
                    // unchanged.
                    if (temp != null)
                    {
                        Program.CurrentProject.Properties.Templates[
                            Program.CurrentProject.Properties.Templates.IndexOf(temp)] = objectTemplate;
                    }
                }
                #endregion
            }
            catch
            {
            }

            // Runs after the try/catch, so the cursor is reset even when an exception was
            // swallowed.
            Cursor.Current = Cursors.Default;

            // Object events are switched back on before the changed event below is raised.
            Program.CallObjectEvents = true;

            // raise "changed" for the touchpanel, will check if all templates and images are available
            (Program.CurrentProject.FocusedItem as SCObject).CallChangedEvent(false);
        }


        /// <summary>
        /// Regenerates the image, size and caption of each existing page preview without rebuilding
        /// the selector. It pairs the i-th preview control under pageSelector.Controls[0] with the
        /// i-th project page. This relies on both having the same count and order.
        /// </summary>
        private void RepaintPageSelector()
        {
            for (int i = 0; i < this.pageSelector.Controls[0].Controls.Count; i++)
            {
                PageProperties page = Program.CurrentProject.Pages[i];
                PagePreview pagePreview = (PagePreview)this.pageSelector.Controls[0].Controls[i];
                Size imgSize = new Size();

                Size resolution = Program.CurrentProject.Properties.Resolution;
                // Landscape example: at 800 x 480 the image is 140 x (140*480/800) = 140 x 84.
                // Portrait example: 480 x 800 gives (105*480/800) x 105 = 63 x 105. A square
                // resolution takes the portrait branch and gives 105 x 105. Integer division
                // truncates the result.
                if (Program.CurrentProject.Properties.Resolution.Width > Program.CurrentProject.Properties.Resolution.Height)
                {
                    imgSize = new Size(140, 140 * resolution.Height / resolution.Width);
                }
                else
                {
                    imgSize = new Size(105 * resolution.Width / resolution.Height, 105);
                }

                pagePreview.Image = page.GeneratePreviewImage(imgSize, true, true, Program.CurrentProject.Properties.NoImageOperation,
                        Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
                // The preview is 10 px wider and 25 px taller than its image, e.g. 150 x 109 for a
                // 140 x 84 image.
                pagePreview.Size = new Size(imgSize.Width + 10, imgSize.Height + 25);
                pagePreview.Text = page.Name;
                // Refresh repaints the preview right away, since its image was replaced.
                pagePreview.Refresh();
            }
        }

        /// <summary>
        /// With repaint set, the selector is emptied and a fresh unselected preview is built for
        /// every page. Otherwise only the active page's preview is selected. Nothing happens when
        /// no project is open.
        /// </summary>
        private void UpdatePageSelector(bool repaint)
        {
            if (Program.CurrentProject != null)
            {
                if (repaint)
                {
                    // BeginUpdate and EndUpdate bracket the clear-and-refill so the selector is
                    // updated as one batch.
                    pageSelector.BeginUpdate();
                    pageSelector.Clear();

                    #region Add preview image for each page to page selector
                    foreach (PageProperties page in Program.CurrentProject.Pages)
                    {
                        // Same sizing rule as in RepaintPageSelector: 140 px wide for landscape,
                        // 105 px high otherwise.
                        PagePreview pagePreview = new PagePreview();   // TP fixed size
                        Size imgSize = new Size();
                        // are we portrait or landscape
                        Size resolution = Program.CurrentProject.Properties.Resolution;
                        if (Program.CurrentProject.Properties.Resolution.Width > Program.CurrentProject.Properties.Resolution.Height)
                        {
                            // landscape
                            imgSize = new Size(140, 140 * resolution.Height / resolution.Width);
                        }
                        else
                        {
                            // portrait
                            imgSize = new Size(105 * resolution.Width / resolution.Height, 105);
                        }

                        pagePreview.Image = page.GeneratePreviewImage(imgSize, true, true, Program.CurrentProject.Properties.NoImageOperation,
                            Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
                        pagePreview.Size = new Size(imgSize.Width + 10, imgSize.Height + 25);
                        pagePreview.Text = page.Name;
                        // Selection is not set here; the repaint=false path selects the active
                        // page.
                        pagePreview.Selected = false;

                        pageSelector.AddPagePreview(pagePreview);
                    }
                    #endregion

                    pageSelector.EndUpdate();
                }
                else
                {
                    pageSelector.SelectPageView(Program.CurrentProject.ActivePageIndex);
                }
            }
        }

        /// <summary>
        /// Redraws the images of the existing page previews; the template-change handler calls this
        /// after reassigning templates.
        /// </summary>
        internal void UpdatePageSelector()
        {
            pageSelector.UpdateAllPageImages();
        }

        /// <summary>
        /// Builds one throwaway SC control per project template and renders it at preview size to
        /// get a thumbnail. With clearBeforeRedraw false, the selector keeps its existing previews,
        /// and the ones built here are not added.
        /// </summary>
        internal void UpdateTemplatesSelector(bool clearBeforeRedraw)
        {
            if (clearBeforeRedraw)
            {
                templateSelector.Clear();
            }

            if (Program.CurrentProject != null)
            {
                for (int i = 0; i < Program.CurrentProject.Properties.Templates.Count; i++)
                {
                    ControlTemplate template = Program.CurrentProject.Properties.Templates[i];

                    SCObject control = null;

                    // Each template is expected to be one of these nine types, since control is
                    // used without a null check below.
                    if (template is ControlTemplateButton)
                        control = new SCButton(template.Size.Width, template.Size.Height, 0, 0);
                    else if (template is ControlTemplateChart)
                        control = new SCChart(template.Size.Width, template.Size.Height, 0, 0);
                    else if (template is ControlTemplateFader)
                        control = new SCFader(template.Size.Width, template.Size.Height, 0, 0);
                    else if (template is ControlTemplateIndicator)
                        control = new SCIndicator(template.Size.Width, template.Size.Height, 0, 0);
                    else if (template is ControlTemplateKeyboard)
                        control = new SCKeyboard(template.Size.Width, template.Size.Height, 0, 0, "1234567890", 5, 2);
                    else if (template is ControlTemplateLabel)
                        control = new SCLabel(template.Size.Height, template.Size.Height, 0, 0, "");
                    else if (template is ControlTemplateMedia)
                        control = new SCMedia(null, template.Size.Width, template.Size.Height, 0, 0);
                    else if (template is ControlTemplateStatusbar)
                        control = new SCStatusBar(template.Size.Width, template.Size.Height, 0, 0);
                    else if (template is ControlTemplateTextfield)
                        control = new SCTextfield(template.Size.Width, template.Size.Height, 0, 0);

                    // The placeholder text and the template are set before the images are created,
                    // so the thumbnail shows the template's look.
                    control.Properties.Text = "[Text]";
                    control.Properties.Template = template;
                    TemplatePreview preview = new TemplatePreview(control.ObjectType);
                    // RealSize is taken from the preview's ImageSize so the images render at
                    // thumbnail size rather than at the template's own size.
                    control.Properties.RealSize = preview.ImageSize;
                    control.Properties.CreateObjectImages();
                    preview.Image = control.Properties.DefaultImage;
                    preview.Text = template.Name;

                    if (clearBeforeRedraw)
                    {
                        templateSelector.AddTemplatePreview(preview);
                    }

                    // This runs inside the loop, so the delete-template button is disabled only
                    // when the project has at least one template, whatever clearBeforeRedraw is.
                    toolbarBtnDeleteTemplate.Enabled = false;

                }
            }
        }

        #endregion

        #region TC Update Items
        /// <summary>
        /// Clears the element tree and adds its root nodes; each Name is the key that the
        /// UpdateTreeView* methods use to find it. The image indexes 0 to 7 follow the order in
        /// which the roots are added. Program.CurrentProject is read without a null check.
        /// </summary>
        private void InitTreeViewElements()
        {
            this.treeViewElements.Nodes.Clear();


            TreeNode devicesNode = new TreeNode(RM.GetString("DEVICES"));
            devicesNode.ImageIndex = devicesNode.SelectedImageIndex = 0;
            devicesNode.Name = "nodeDevices";
            this.treeViewElements.Nodes.Add(devicesNode);

            // Apple-device projects get only the Devices root. Lookups for any other root then
            // return null, so those fill methods must not run for such projects.
            if (!Program.CurrentProject.IsAppleDevice)
            {

                TreeNode variablesNode = new TreeNode(RM.GetString("VARIABLES"));
                variablesNode.ImageIndex = variablesNode.SelectedImageIndex = 1;
                variablesNode.Name = "nodeVariables";
                this.treeViewElements.Nodes.Add(variablesNode);

                TreeNode timersNode = new TreeNode(RM.GetString("TIMERS"));
                timersNode.ImageIndex = timersNode.SelectedImageIndex = 2;
                timersNode.Name = "nodeTimers";
                this.treeViewElements.Nodes.Add(timersNode);

                TreeNode macrosNode = new TreeNode(RM.GetString("MACROS"));
                macrosNode.ImageIndex = macrosNode.SelectedImageIndex = 3;
                macrosNode.Name = "nodeMacros";
                this.treeViewElements.Nodes.Add(macrosNode);

                TreeNode onLoadCommandsNode = new TreeNode(RM.GetString("ONLOAD_COMMANDS"));
                onLoadCommandsNode.ImageIndex = onLoadCommandsNode.SelectedImageIndex = 4;
                onLoadCommandsNode.Name = "nodeOnLoadCommands";
                this.treeViewElements.Nodes.Add(onLoadCommandsNode);

                TreeNode scheduledCommandsNode = new TreeNode(RM.GetString("SCHEDULED_COMMANDS"));
                scheduledCommandsNode.ImageIndex = scheduledCommandsNode.SelectedImageIndex = 5;
                scheduledCommandsNode.Name = "nodeScheduledCommands";
                this.treeViewElements.Nodes.Add(scheduledCommandsNode);

                TreeNode hardwareButtonsNode = new TreeNode(RM.GetString("HARDWARE_BUTTONS"));
                hardwareButtonsNode.ImageIndex = hardwareButtonsNode.SelectedImageIndex = 6;
                hardwareButtonsNode.Name = "nodeHardwareButtons";
                this.treeViewElements.Nodes.Add(hardwareButtonsNode);

                TreeNode audioFilesNode = new TreeNode(RM.GetString("AUDIO_FILES"));
                audioFilesNode.ImageIndex = audioFilesNode.SelectedImageIndex = 7;
                audioFilesNode.Name = "nodeAudioFiles";
                this.treeViewElements.Nodes.Add(audioFilesNode);
            }
        }

        /// <summary>
        /// Rebuilds the roots first and then fills them. The remaining fills, including the
        /// separate control tree, run only for non-Apple projects, matching the roots that
        /// InitTreeViewElements creates.
        /// </summary>
        private void UpdateTreeViewElements()
        {
            this.InitTreeViewElements();
            this.UpdateTreeViewDevices();

            if (!Program.CurrentProject.IsAppleDevice)
            {
                this.UpdateTreeViewTimers();
                this.UpdateTreeViewMacros();
                this.UpdateTreeViewVariables();
                this.UpdateTreeViewOnLoadCommands();
                this.UpdateTreeViewTimedCommands();
                this.UpdateTreeViewHardwareButtons();
                this.UpdateTreeViewAudioFiles();
                this.UpdateTreeViewControls();
            }
        }
        /// <summary>
        /// Rebuilds the control tree with one node per page, its controls placed directly under it
        /// or under a group node per GroupName. The active page is expanded, and the nodes for the
        /// focused page or the selected objects are selected again.
        /// </summary>
        public void UpdateTreeViewControls()
        {
            this.treeViewControls.Nodes.Clear();
            List<TreeNode> selectedNodes = new List<TreeNode>();

            if (Program.CurrentProject != null)
            {
                foreach (PageProperties page in Program.CurrentProject.Pages)
                {
                    #region Pages
                    // Image index 9 is used for both page nodes and group nodes.
                    TreeNode nodePage = new TreeNode(page.Name, 9, 9);

                    List<string> selectedControls = new List<string>();
                    // Selection is worked out only for the page whose name equals the active
                    // page's name.
                    if (Program.CurrentProject.ActivePage.Name == page.Name)
                    {
                        // A focused page selects its own node; otherwise the selected objects are
                        // remembered by name, to be matched as their nodes are created.
                        if (Program.CurrentProject.FocusedItem is SCPage)
                        {
                            selectedNodes.Add(nodePage);
                        }
                        else if (Program.CurrentProject.ActivePage.SelectedObjects.Count > 0)
                        {
                            foreach (SCObject control in Program.CurrentProject.ActivePage.SelectedObjects)
                            {
                                selectedControls.Add(control.Name);
                            }
                        }
                    }

                    nodePage.Checked = true;

                    List<string> addedGroups = new List<string>();
                    #region Controls
                    foreach (ControlProperties control in page.Controls)
                    {
                        string nodeName = control.Name;
                        // A control with a positive RemoteIndex shows it in its label, e.g.
                        // "Button1, R: 3".
                        if (control.RemoteIndex > 0)
                        {
                            nodeName += ", R: " + control.RemoteIndex;
                        }

                        // Control icons use indexes 10 to 19 by ObjectType; any type not listed
                        // keeps 10, the Button icon.
                        int index = 10;
                        switch (control.ObjectType)
                        {
                            case ObjectType.Button:
                                index = 10;
                                break;
                            case ObjectType.Indicator:
                                index = 11;
                                break;
                            case ObjectType.TextField:
                                index = 12;
                                break;
                            case ObjectType.Label:
                                index = 13;
                                break;
                            case ObjectType.Fader:
                                index = 14;
                                break;
                            case ObjectType.Media:
                                index = 15;
                                break;
                            case ObjectType.Keyboard:
                                index = 16;
                                break;
                            case ObjectType.Chart:
                                index = 17;
                                break;
                            case ObjectType.StatusBar:
                                index = 18;
                                break;
                            case ObjectType.TimedCommandCountdown:
                                index = 19;
                                break;
                        }

                        TreeNode nodeControl = new TreeNode(nodeName, index, index);

                        // The node's display text, suffix included, is compared with the
                        // remembered control names.
                        if (selectedControls.Contains(nodeName))
                        {
                            selectedNodes.Add(nodeControl);
                        }

                        // The check box mirrors ShowInDesignView, while page and group nodes are
                        // always checked.
                        nodeControl.Checked = control.ShowInDesignView;
                        // A control with an empty GroupName goes directly under its page. The
                        // first control of a group creates the group node, and later members find
                        // it by Name among the page's direct children. If that lookup finds
                        // nothing, indexing [0] throws, the catch sets nodeGroup to null, and the
                        // control gets no node.
                        if (control.GroupName != "")
                        {
                            TreeNode nodeGroup = null;
                            bool toAdd = false;
                            if (!addedGroups.Contains(control.GroupName))
                            {
                                nodeGroup = new TreeNode(control.GroupName, 9, 9);
                                nodeGroup.Name = control.GroupName;
                                nodeGroup.Checked = true;
                                toAdd = true;
                                addedGroups.Add(control.GroupName);
                            }
                            else
                            {
                                try
                                {
                                    nodeGroup = nodePage.Nodes.Find(control.GroupName, false)[0];
                                }
                                catch
                                {
                                    nodeGroup = null;
                                }
                            }

                            if (nodeGroup != null)
                            {
                                nodeGroup.Nodes.Add(nodeControl);
                            }

                            // A new group node is attached after its first member, so the group
                            // sits where its first control appears in the page's list.
                            if (toAdd && nodeGroup != null)
                            {
                                nodePage.Nodes.Add(nodeGroup);
                            }
                        }
                        else
                        {
                            nodePage.Nodes.Add(nodeControl);
                        }
                    }
                    #endregion
                    // The page node joins the tree only after all of its children are built.
                    this.treeViewControls.Nodes.Add(nodePage);

                    // Only the active page is expanded; the other pages stay collapsed.
                    if (Program.CurrentProject.ActivePage.Name == nodePage.Text)
                    {
                        nodePage.ExpandAll();
                    }
                    #endregion
                }

                // SelectedNodes is assigned only when something was remembered; otherwise the
                // freshly cleared tree keeps its default selection.
                if (selectedNodes.Count > 0)
                    this.treeViewControls.SelectedNodes = selectedNodes;
            }
        }
        /// <summary>
        /// Lists the project's devices under the Devices root and creates the roots first if the
        /// tree is empty. Each device icon is its ImageIndex offset by 20, e.g. 2 becomes 22.
        /// </summary>
        private void UpdateTreeViewDevices()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            // Looked up by the key set in InitTreeViewElements.
            TreeNode nodeDevices = this.treeViewElements.Nodes["nodeDevices"];


            nodeDevices.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (IxvaraDevice d in Program.CurrentProject.Devices)
                {
                    int index = d.ImageIndex + 20;
                    nodeDevices.Nodes.Add(new TreeNode(d.ToString(), index, index));
                }
            }
            nodeDevices.ExpandAll();
        }
        /// <summary>
        /// Lists system variables under the Variables root. Like the other fill methods below, it
        /// expects that root to exist, which is true only for non-Apple projects.
        /// </summary>
        private void UpdateTreeViewVariables()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeVariables = this.treeViewElements.Nodes["nodeVariables"];

            nodeVariables.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (SystemVariable v in Program.CurrentProject.Properties.SystemVariables)
                {
                    // Child nodes reuse their root's icon, as in the other fill methods below.
                    TreeNode node = new TreeNode(v.Name, nodeVariables.ImageIndex, nodeVariables.SelectedImageIndex);
                    node.Name = v.Name;
                    // A " (*)" suffix marks a variable that uses a value source and has a
                    // ValueSourceCommand set.
                    if (v.UseValueSource && v.ValueSourceCommand != null)
                        node.Text += " (*)";

                    nodeVariables.Nodes.Add(node);
                }
            }
            nodeVariables.ExpandAll();
        }
        private void UpdateTreeViewTimers()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeTimers = this.treeViewElements.Nodes["nodeTimers"];

            nodeTimers.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (IxvaraTimer timer in Program.CurrentProject.Properties.Timers)
                {
                    // Each timer shows its interval, e.g. "Timer1 (500 ms)".
                    nodeTimers.Nodes.Add(new TreeNode(timer.Name + " (" + timer.Interval + " ms)",
                        nodeTimers.ImageIndex, nodeTimers.SelectedImageIndex));
                }
            }
            nodeTimers.ExpandAll();
        }
        private void UpdateTreeViewMacros()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeMacros = this.treeViewElements.Nodes["nodeMacros"];

            nodeMacros.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (MacroFunction macro in Program.CurrentProject.Properties.MacroFunctions)
                {
                    string text = macro.Name;
                    // A positive RemoteIndex is shown the same way as for controls, e.g. "Macro1,
                    // R: 2".
                    if (macro.RemoteIndex > 0)
                    {
                        text += ", R: " + macro.RemoteIndex;
                    }
                    nodeMacros.Nodes.Add(new TreeNode(text,
                        nodeMacros.ImageIndex, nodeMacros.SelectedImageIndex));
                }
            }
            nodeMacros.ExpandAll();
        }
        private void UpdateTreeViewOnLoadCommands()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeOnLoadCommands = this.treeViewElements.Nodes["nodeOnLoadCommands"];

            nodeOnLoadCommands.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (IxvaraCommand command in Program.CurrentProject.Properties.OnLoadCommands)
                {
                    // Each on-load command is listed by its DisplayName, in the project's order.
                    nodeOnLoadCommands.Nodes.Add(new TreeNode(command.DisplayName,
                        nodeOnLoadCommands.ImageIndex, nodeOnLoadCommands.SelectedImageIndex));
                }
            }
            nodeOnLoadCommands.ExpandAll();
        }
        private void UpdateTreeViewTimedCommands()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeScheduledCommands = this.treeViewElements.Nodes["nodeScheduledCommands"];

            nodeScheduledCommands.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (ScheduledOperations scheduledOperation in Program.CurrentProject.Properties.ScheduledCommands)
                {
                    // Scheduled operations are listed by their Name under the scheduled-commands
                    // root.
                    nodeScheduledCommands.Nodes.Add(new TreeNode(scheduledOperation.Name,
                        nodeScheduledCommands.ImageIndex, nodeScheduledCommands.SelectedImageIndex));
                }
            }
            nodeScheduledCommands.ExpandAll();
        }
        private void UpdateTreeViewHardwareButtons()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeHardwareButtons = this.treeViewElements.Nodes["nodeHardwareButtons"];

            nodeHardwareButtons.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (IxvaraCommand command in Program.CurrentProject.Properties.HardwareCommands)
                {
                    // Label format is the hardware button code followed by the command, e.g. code
                    // 3 gives "3: " plus its DisplayName.
                    nodeHardwareButtons.Nodes.Add(new TreeNode(
                        command.HardwareButtonCode.ToString() + ": " + command.DisplayName,
                        nodeHardwareButtons.ImageIndex, nodeHardwareButtons.SelectedImageIndex));
                }
            }
            nodeHardwareButtons.ExpandAll();
        }
        private void UpdateTreeViewAudioFiles()
        {
            if (this.treeViewElements.Nodes.Count == 0)
            {
                this.InitTreeViewElements();
            }

            TreeNode nodeAudioFiles = this.treeViewElements.Nodes["nodeAudioFiles"];

            nodeAudioFiles.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (string f in Program.CurrentProject.Properties.AudioFiles)
                {
                    // For example, "C:\a\b.wav" becomes "b.wav".
                    string fileName = System.IO.Path.GetFileName(f);

                    // Only the file name is shown, so two files of the same name in different
                    // folders look alike.
                    nodeAudioFiles.Nodes.Add(new TreeNode(fileName,
                        nodeAudioFiles.ImageIndex, nodeAudioFiles.SelectedImageIndex));
                }
            }
            nodeAudioFiles.ExpandAll();
        }
        #endregion

        #region TC UI Updates
        /// <summary>
        /// Both delete actions are disabled first; then at most one is enabled for the focused
        /// item. If no project is open, the buttons keep their current state.
        /// </summary>
        private void UpdateMenuBar()
        {
            if (Program.CurrentProject != null)
            {
                this.menuBtnDelete.Enabled = toolbarBtnRemovePage.Enabled = false;

                if (Program.CurrentProject.FocusedItem != null)
                {
                    if (Program.CurrentProject.FocusedItem is SCPage &&
                        Program.CurrentProject.Pages.Count > 1)
                    {
                        // A page can be removed only when more than one page exists and its
                        // Properties are not a calendar, playback-viewer or playlist-editor page.
                        toolbarBtnRemovePage.Enabled = !((Program.CurrentProject.FocusedItem as SCPage).Properties is PageCalendarProperties)
                            && !((Program.CurrentProject.FocusedItem as SCPage).Properties is PagePlaybackViewerProperties)
                            && !((Program.CurrentProject.FocusedItem as SCPage).Properties is PagePlaylistEditorProperties);
                    }
                    else if (Program.CurrentProject.FocusedItem is SCObject)
                    {
                        menuBtnDelete.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The edit toolbar is enabled whenever something is focused, but its buttons work only for
        /// an SCObject; a focused page leaves the toolbar on with every button off. CurrentProject
        /// is read without a null check.
        /// </summary>
        private void UpdateToolBars()
        {
            if (Program.CurrentProject.FocusedItem != null)
            {
                this.toolbarEditControl.Enabled = true;

                if (Program.CurrentProject.FocusedItem is SCObject)
                {
                    foreach (ToolbarButton b in this.toolbarEditControl.ItemCollection)
                    {
                        b.Enabled = true;
                    }
                }
                else
                {
                    foreach (ToolbarButton b in this.toolbarEditControl.ItemCollection)
                    {
                        b.Enabled = false;
                    }
                }
            }
            else
            {
                this.toolbarEditControl.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the undo and redo dropdowns from the undo buffer on every call. Both buttons
        /// start disabled with empty menus, so an empty buffer leaves them that way. Each button is
        /// enabled again once its first entry is added.
        /// </summary>
        private void UpdateUndoControls()
        {
            this.undoBtn.Enabled = redoBtn.Enabled = false;

            this.undoBtn.PopupMenuButtons.Clear();
            this.redoBtn.PopupMenuButtons.Clear();

            int undoCount = 0, redoCount = 0;

            if (Program.UndoBuffer.Length > 0)
            {
                // Walks the buffer from the highest index down. Undo entries are appended, so the
                // first one found is "1." at the top. Redo entries are inserted at the front, so
                // the order flips. Example: redo steps at indexes 5 and 4 get "1." and "2." but
                // appear as "2." above "1.".
                for (int i = Program.UndoBuffer.Length - 1; i >= 0; i--)
                {
                    ToolbarMenuButton entry = new ToolbarMenuButton();
                    entry.CmdBarManager = this.commandBarManager1;
                    entry.IgnoreImageArea = true;
                    // IDs count entries across both menus, so each is distinct, e.g. the third
                    // entry overall gets 10002.
                    entry.ID = 10000 + (redoCount + undoCount);

                    // The base padding is two spaces, plus two more while the count is under 10.
                    // The first ten entries, "1." to "10.", get four spaces, and from "11." on
                    // they get two.
                    string number = "  ", text = Program.UndoBuffer.GetUndoStepTextAt(i);
                    TCUndoStep.UndoStepMode stepMode = Program.UndoBuffer.GetUndoStepModeAt(i);

                    if (stepMode == TCUndoStep.UndoStepMode.Undo)
                    {
                        if (undoCount < 10)
                        {
                            number += "  ";
                        }
                        text = (undoCount + 1) + "." + number + text;
                        undoCount++;

                        entry.CommandText = text;
                        entry.Text = text;
                        entry.ExecuteCommand
                            += new ExecuteCommandEventHandler(undoEntry_ExecuteCommand);
                        entry.PropertyChanged
                            += new System.ComponentModel.PropertyChangedEventHandler(undoEntry_PropertyChanged);
                        this.undoBtn.PopupMenuButtons.Add(entry);

                        if (!this.undoBtn.Enabled)
                            this.undoBtn.Enabled = true;
                    }
                    else if (stepMode == TCUndoStep.UndoStepMode.Redo)
                    {
                        if (redoCount < 10)
                        {
                            number += "  ";
                        }
                        text = (redoCount + 1) + "." + number + text;
                        redoCount++;

                        entry.CommandText = text;
                        entry.Text = text;
                        entry.ExecuteCommand
                            += new ExecuteCommandEventHandler(redoEntry_ExecuteCommand);
                        entry.PropertyChanged
                            += new System.ComponentModel.PropertyChangedEventHandler(redoEntry_PropertyChanged);
                        this.redoBtn.PopupMenuButtons.Insert(0, entry);

                        if (!this.redoBtn.Enabled)
                            this.redoBtn.Enabled = true;
                    }
                }


                // The separator and the clear-buffer item go on both menus only when the buffer
                // has steps; the redo menu gets Clone()s of them rather than the same objects.
                ToolbarLabelButton label = new ToolbarLabelButton();
                label.IsSeparator = true;
                label.CmdBarManager = this.commandBarManager1;
                label.ID = 1099;

                this.undoBtn.PopupMenuButtons.Add(label);
                this.redoBtn.PopupMenuButtons.Add((ToolbarButton)label.Clone());

                ToolbarLabelButton clearUndoBufferButton = new ToolbarLabelButton();

                clearUndoBufferButton.CmdBarManager = this.commandBarManager1;
                // Fixed IDs 1099 and 1100 sit outside the 10000-based range used for step entries.
                clearUndoBufferButton.ID = 1100;

                this.undoBtn.PopupMenuButtons.Add(clearUndoBufferButton);
                this.redoBtn.PopupMenuButtons.Add((ToolbarButton)clearUndoBufferButton.Clone());
            }
        }

        #endregion
    }
}
