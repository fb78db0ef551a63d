/*
 * Manages object templates, the menu and toolbar commands, object lookup and keyboard input for
 * the designer form. Templates come from .tte files through TemplateDeserialize. Project templates
 * live in Project.Templates and shipped ones in DefaultTemplates, and a template whose name
 * already appears in either list view is refused. Selecting a template enables the matching
 * buttons and shows a preview, built by reusing one preview control per object type and centring
 * it with FitControl. Most command handlers hand off to project, page and object methods of the
 * same class, then flag the project through InvalidateProject. The static finders search the
 * active page before all pages, and PreFilterMessage, registered at load, takes key presses before
 * any control sees them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Net.Sockets;


namespace scdesigner
{
    public partial class SCDesigner : Form, IMessageFilter
    {


        /// <summary>
        /// Compares the clicked button with each template button in turn. Every branch returns, so
        /// one click runs at most one action, and a button not matched here does nothing.
        /// </summary>
        private void toolbar_templates_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Equals(tb_button_template_add))
            {
                TemplateNew();
                return;
            }

            if (e.Button.Equals(tb_button_template_rem))
            {
                // Acts only when exactly one item is selected; with none or several selected the
                // click is ignored. The selected ListViewItem is cast straight to
                // SCObjectTemplate, so the pool's items are the template objects themselves.
                if (template_pool.SelectedItems.Count == 1)
                {
                    this.TemplateRemove((SCObjectTemplate)template_pool.SelectedItems[0]);
                    InvalidateProject();
                    return;
                }
                return;
            }

            if (e.Button.Equals(tb_button_template_props))
            {
                TemplateProperties();
                return;
            }

            if (e.Button.Equals(tb_button_template_load))
            {
                // Multiselect lets several .tte files be imported in one go. Each file has its own
                // try block, so a bad file shows an error box without stopping the files after it.
                DialogOpen.InitialDirectory = LastUsedPathTemplates;
                DialogOpen.Filter = RM.GetString("TEMPLATES") + " (*.tte)|*.tte";
                DialogOpen.Multiselect = true;
                DialogOpen.Title = RM.GetString("TITLE_TEMPLATE");
                DialogOpen.CheckFileExists = true;
                DialogOpen.FileName = "";
                if (DialogOpen.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < DialogOpen.FileNames.Length; i++)
                    {
                        // The remembered folder comes from the first selected file, since the
                        // files picked in one open dialog share a folder.
                        LastUsedPathTemplates = Directory.GetParent(DialogOpen.FileNames[0]).FullName;
                        try
                        {
                            SCObjectTemplate tpl = TemplateDeserialize(DialogOpen.FileNames[i]);
                            // Each pool loop stops at its first match, so duplicates ends as 0, 1
                            // or 2, and any nonzero value refuses the file. Example: an imported
                            // template named like an entry in the default pool gives duplicates =
                            // 1 and raises TEMPLATE_EXISTS.
                            int duplicates = 0;

                            // Names are compared with case-sensitive string.Equals against the
                            // item text, so "Fader" and "fader" count as different templates.
                            for (int n = 0; n < template_pool.Items.Count; n++)
                            {
                                if (template_pool.Items[n].Text.Equals(tpl.Name))
                                {
                                    duplicates++;
                                    break;
                                }
                            }

                            for (int n = 0; n < template_standard_pool.Items.Count; n++)
                            {
                                if (template_standard_pool.Items[n].Text.Equals(tpl.Name))
                                {
                                    duplicates++;
                                    break;
                                }
                            }

                            // The result of add is assigned back to Project.Templates. Throwing in
                            // the else branch sends a duplicate name to the same catch and message
                            // box as a file that fails to parse.
                            if (duplicates == 0)
                                Project.Templates = Project.Templates.add(tpl);
                            else
                                throw new Exception(RM.GetString("TEMPLATE_EXISTS"));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(RM.GetString("TEMPLATE_ERROR") + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The list refresh and the project flag run once, after every selected file
                    // has been tried, even if all of them failed.
                    UpdateTemplateList();
                    InvalidateProject();
                    return;
                }
                return;

            }

            if (e.Button.Equals(tb_button_template_save))
            {
                // Saving writes only the single selected project template; default templates
                // cannot be saved from here.
                if (template_pool.SelectedItems.Count == 1)
                {
                    DialogSave.InitialDirectory = LastUsedPathTemplates;
                    DialogSave.Filter = RM.GetString("TEMPLATES") + " (*.tte)|*.tte";
                    DialogSave.Title = RM.GetString("TITLE_TEMPLATE_SAVE");
                    DialogSave.FileName = "";
                    if (DialogSave.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            LastUsedPathTemplates = Directory.GetParent(DialogSave.FileName).FullName;
                            TemplateSerialize((SCObjectTemplate)template_pool.SelectedItems[0], DialogSave.FileName);
                            // Reloading the defaults picks up the new file if it was saved into
                            // the default template folder. LoadDefaultTemplates ends with
                            // UpdateTemplateList, so both lists are rebuilt.
                            LoadDefaultTemplates();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(RM.GetString("TEMPLATE_ERROR_SAVE") + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                return;
            }


        }

        /// <summary>
        /// Keeps the context menu items and toolbar buttons in step with the selection. All seven
        /// are enabled, and a preview is shown, only when exactly one project template is selected.
        /// TemplateRemove also calls this directly with null arguments to reset the state after a
        /// delete.
        /// </summary>
        private void template_pool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (template_pool.SelectedItems.Count == 1)
            {
                cmi_template_delete.Enabled = true;
                cmi_template_properties.Enabled = true;
                cmi_template_duplicate.Enabled = true;
                cmi_template_save_to_default.Enabled = true;

                tb_button_template_rem.Enabled = true;
                tb_button_template_props.Enabled = true;
                tb_button_template_save.Enabled = true;

                this.TemplatePreview((SCObjectTemplate)template_pool.SelectedItems[0]);
            }
            else
            {
                cmi_template_delete.Enabled = false;
                cmi_template_properties.Enabled = false;
                cmi_template_duplicate.Enabled = false;
                cmi_template_save_to_default.Enabled = false;

                tb_button_template_rem.Enabled = false;
                tb_button_template_props.Enabled = false;
                tb_button_template_save.Enabled = false;

                TemplatePreviewClear();
            }
        }

        /// <summary>
        /// Default templates only get a preview. Remove, properties and save act on template_pool
        /// alone, so no buttons change here.
        /// </summary>
        private void template_standard_pool_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (template_standard_pool.SelectedItems.Count == 1)
            {
                this.TemplatePreview((SCObjectTemplate)template_standard_pool.SelectedItems[0]);
            }
            else
            {
                TemplatePreviewClear();
            }
        }

        /// <summary>
        /// Renders a template by reusing the preview control for its type. It sets template, font
        /// and colour, sizes and centres the control with FitControl, adds it to the group box and
        /// forces its image to be rebuilt. A type with no case in the switch leaves the box empty.
        /// </summary>
        private void TemplatePreview(SCObjectTemplate tpl)
        {
            gb_preview_template.SuspendLayout();
            // Clearing first means the group box holds at most one preview control at a time.
            gb_preview_template.Controls.Clear();
            if (tpl != null)
            {
                switch (tpl.Type)
                {
                    // Only buttons and labels show the template name as text; the other preview
                    // kinds show no caption.
                    case ObjectType.Button:
                        preview_object_button.Template = tpl;
                        preview_object_button.Font = tpl.Font;
                        preview_object_button.ForeColor = tpl.ForeColor;
                        this.preview_object_button.Text = tpl.Name;
                        this.FitControl(this.gb_preview_template, this.preview_object_button, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_button);
                        // The regeneration flag is set after the size and parent are final, so the
                        // redraw uses them. Update then paints the invalid area straight away.
                        this.preview_object_button.ForceImageRegeneration = true;
                        this.preview_object_button.Update();
                        break;
                    // Both fader orientations share one preview control; the template's own size
                    // decides its shape.
                    case ObjectType.FaderVertical:
                    case ObjectType.FaderHorizontal:
                        preview_object_fader.Template = tpl;
                        preview_object_fader.Font = tpl.Font;
                        preview_object_fader.ForeColor = tpl.ForeColor;
                        this.FitControl(this.gb_preview_template, this.preview_object_fader, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_fader);
                        this.preview_object_fader.ForceImageRegeneration = true;
                        this.preview_object_fader.Update();
                        break;
                    case ObjectType.Image:
                        preview_object_image.Template = tpl;
                        preview_object_image.Font = tpl.Font;
                        preview_object_image.ForeColor = tpl.ForeColor;
                        this.FitControl(this.gb_preview_template, this.preview_object_image, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_image);
                        this.preview_object_image.ForceImageRegeneration = true;
                        this.preview_object_image.Update();
                        break;
                    case ObjectType.Indicator:
                        preview_object_indicator.Template = tpl;
                        preview_object_indicator.Font = tpl.Font;
                        preview_object_indicator.ForeColor = tpl.ForeColor;
                        this.FitControl(this.gb_preview_template, this.preview_object_indicator, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_indicator);
                        this.preview_object_indicator.ForceImageRegeneration = true;
                        this.preview_object_indicator.Update();
                        break;
                    case ObjectType.Keyboard:
                        preview_object_keyboard.Template = tpl;
                        preview_object_keyboard.Font = tpl.Font;
                        preview_object_keyboard.ForeColor = tpl.ForeColor;
                        this.FitControl(this.gb_preview_template, this.preview_object_keyboard, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_keyboard);
                        this.preview_object_keyboard.ForceImageRegeneration = true;
                        this.preview_object_keyboard.Update();
                        break;
                    case ObjectType.Label:
                        preview_object_label.Template = tpl;
                        preview_object_label.Text = tpl.Name;
                        preview_object_label.Font = tpl.Font;
                        preview_object_label.ForeColor = tpl.ForeColor;
                        this.FitControl(this.gb_preview_template, this.preview_object_label, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_label);
                        this.preview_object_label.ForceImageRegeneration = true;
                        this.preview_object_label.Update();
                        break;
                    case ObjectType.Statusbar:
                        preview_object_statusbar.Template = tpl;
                        preview_object_statusbar.Font = tpl.Font;
                        preview_object_statusbar.ForeColor = tpl.ForeColor;
                        this.FitControl(this.gb_preview_template, this.preview_object_statusbar, tpl.Size);
                        this.gb_preview_template.Controls.Add(this.preview_object_statusbar);
                        this.preview_object_statusbar.ForceImageRegeneration = true;
                        this.preview_object_statusbar.Update();
                        break;
                }
                gb_preview_template.ResumeLayout(); // ugly, but sometimes preview is one frame behind otherwise

            }
            else
            {
                TemplatePreviewClear();
            }
        }

        /// <summary>
        /// Sets the requested size, shrinks each side to leave 20 pixels inside the parent, then
        /// centres the child. Example: parent 200 x 150 and requested 300 x 100 clamp the width to
        /// 180 and keep the height at 100. The location is then (100 - 90, 75 - 50) = (10, 25).
        /// Integer division drops halves, so odd sizes can sit one pixel off centre.
        /// </summary>
        private void FitControl(Control parent, Control child, Size size)
        {
            child.Size = size;

            if (child.Size.Width > parent.Size.Width - 20)
                child.Size = new Size(parent.Size.Width - 20, child.Size.Height);

            if (child.Size.Height > parent.Size.Height - 20)
                child.Size = new Size(child.Size.Width, parent.Size.Height - 20);

            int l = parent.Size.Width / 2 - child.Size.Width / 2;
            int t = parent.Size.Height / 2 - child.Size.Height / 2;
            child.Location = new System.Drawing.Point(l, t);
        }

        private void TemplatePreviewClear()
        {
            gb_preview_template.Controls.Clear();
        }

        /// <summary>
        /// The new template uses TEMPLATE_FROM_DEFAULT as its type. Its name is "template_" plus an
        /// index from FindUniqueIndex, which is given the project's template names and the same
        /// prefix. The project is flagged before the list is rebuilt.
        /// </summary>
        private void TemplateNew()
        {
            Project.Templates = Project.Templates.add(new SCObjectTemplate(ObjectType.TEMPLATE_FROM_DEFAULT, "template_" + FindUniqueIndex(Project.getAllTemplateNames(), "template_")));
            InvalidateProject();
            UpdateTemplateList();
        }

        /// <summary>
        /// Only refreshes the template list; the template argument is not read.
        /// </summary>
        private void TemplateEdit(SCObjectTemplate template)
        {
            this.UpdateTemplateList();
        }

        /// <summary>
        /// Pushes a changed template to the objects on every page that use a template of the same
        /// name. Matching is by name, not by reference, so objects holding an older copy are found
        /// too. Each matching object with a compatible type gets the new instance, a forced image
        /// rebuild and an Invalidate. Nothing happens when either the template or the project is
        /// null.
        /// </summary>
        private void UpdateAllObjectsWithTemplate(SCObjectTemplate template)
        {
            if (template != null && Project != null)
            {
                int updated = 0;
                for (int n = 0; n < Project.Pages.Length; n++)
                    for (int i = 0; i < Project.Pages[n].Controls.Count; i++)
                    {
                        try
                        {
                            // A control that is not an SCObject, or an object with a null
                            // Template, throws here. The empty catch then skips that control and
                            // the loop goes on with the next one.
                            if (((SCObject)Project.Pages[n].Controls[i]).Template.Name.Equals(template.Name))
                            {
                                if (ValidateTemplateType(template.Type, ((SCObject)Project.Pages[n].Controls[i]).Type)) // some types are compatible
                                {
                                    // The first match switches the designer to edit mode; later
                                    // matches find Edit already set.
                                    if (Mode != DesignerMode.Edit)
                                        Mode = DesignerMode.Edit;

                                    ((SCObject)Project.Pages[n].Controls[i]).Template = template;
                                    ((SCObject)Project.Pages[n].Controls[i]).ForceImageRegeneration = true;
                                    ((SCObject)Project.Pages[n].Controls[i]).Invalidate();

                                    updated++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                // The count covers only objects actually updated, so 0 means no object had both
                // the name and a compatible type.
                MessageBox.Show(updated + " " + RM.GetString("TEMPLATES_UPDATED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Two types are compatible when they are equal, or when one is a horizontal and the other
        /// a vertical fader. Example: (FaderVertical, FaderHorizontal) gives true; (Button, Label)
        /// gives false.
        /// </summary>
        private bool ValidateTemplateType(ObjectType TypeA, ObjectType TypeB)
        {
            if (TypeA == TypeB
                || (TypeA == ObjectType.FaderHorizontal && TypeB == ObjectType.FaderVertical)
                || (TypeA == ObjectType.FaderVertical && TypeB == ObjectType.FaderHorizontal)
                )
                return true;

            return false;
        }

        /// <summary>
        /// Nothing changes unless the user answers Yes. The result of remove is assigned back to
        /// Project.Templates. Rerunning the selection handler afterwards disables the buttons and
        /// clears the preview if nothing stays selected.
        /// </summary>
        private void TemplateRemove(SCObjectTemplate template)
        {
            if (MessageBox.Show(RM.GetString("QUESTION_TEMPLATE_DELETE"), Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Project.Templates = Project.Templates.remove(template);
                this.UpdateTemplateList();
                this.template_pool_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Its (object, EventArgs) signature lets it be attached to an event handler. It calls
        /// MulticastConnect only while MulticastClosingOK is false.
        /// </summary>
        public void VerifyMulticastClosing(Object o, System.EventArgs e)
        {
            if (!TouchControlManager.MulticastClosingOK)
            {
                TouchControlManager.MulticastConnect();
            }
        }

        /// <summary>
        /// Makes toolbar items 6 to 17 act as one group. Every other ToolStripButton in that range
        /// is unchecked, then the clicked one is toggled, so clicking an already checked button
        /// leaves none checked. The mode becomes Edit when CountSelectedToolbarButtons reports one
        /// or the edit button is checked, otherwise View.
        /// </summary>
        public void toolBar_ItemClick(Object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripButton))
            {
                // The group is defined by index, so inserting or reordering toolbar items changes
                // which buttons belong to it.
                for (int i = 6; i < 18; i++)
                {
                    if (!(sender.Equals(this.toolBar.Items[i])))
                        if (this.toolBar.Items[i].GetType() == typeof(ToolStripButton))
                            ((ToolStripButton)this.toolBar.Items[i]).Checked = false;
                }

                ((ToolStripButton)sender).Checked = !(((ToolStripButton)sender).Checked);

                if (CountSelectedToolbarButtons() == 1)
                    this.Mode = DesignerMode.Edit;
                else if (this.tb_button_edit.Checked)
                    this.Mode = DesignerMode.Edit;
                else
                    this.Mode = DesignerMode.View;
            }
            // Runs for every clicked item, including ones that are not ToolStripButtons, so the
            // grid setting always matches the snap button.
            Settings.Snap2Grid = this.tb_button_snap2grid.Checked;
        }

        /// <summary>
        /// The toolbar and menu handlers for new, open and save make the same calls, so a change in
        /// behaviour belongs in ProjectNew, ProjectOpen and ProjectSave.
        /// </summary>
        private void tb_button_new_Click(Object sender, EventArgs e)
        {
            ProjectNew(true);
        }

        private void tb_button_open_Click(Object sender, EventArgs e)
        {
            ProjectOpen();
        }

        private void tb_button_save_Click(Object sender, EventArgs e)
        {
            ProjectSave(true);
        }

        /// <summary>
        /// The edit button switches the mode together with its checked state. The snap button only
        /// toggles its check; Settings.Snap2Grid is read from that state in toolBar_ItemClick.
        /// </summary>
        private void toolBar_edit_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(tb_button_edit))
            {
                this.tb_button_edit.Checked = !tb_button_edit.Checked;

                if (tb_button_edit.Checked)
                    this.Mode = DesignerMode.Edit;
                else
                    this.Mode = DesignerMode.View;
            }

            if (e.ClickedItem.Equals(tb_button_snap2grid))
                this.tb_button_snap2grid.Checked = !tb_button_snap2grid.Checked;
        }

        private void mi_new_Click(Object sender, EventArgs e)
        {
            ProjectNew(true);
        }

        private void mi_open_Click(Object sender, EventArgs e)
        {
            ProjectOpen();
        }

        private void mi_save_Click(Object sender, EventArgs e)
        {
            ProjectSave(true);
        }

        private void mi_saveas_Click(Object sender, EventArgs e)
        {
            this.ProjectSaveAs(true);
        }

        private void mi_exit_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void mi_connections_start_Click(Object sender, EventArgs e)
        {
            ConnectionsStart();
        }
        private void mi_connections_stop_Click(Object sender, EventArgs e)
        {
            ConnectionsStop();
        }

        private void mi_page_new_Click(Object sender, EventArgs e)
        {
            PageInsert();
        }

        /// <summary>
        /// Page and object removal both ask QUESTION_SURE first, and only a Yes answer goes on.
        /// </summary>
        private void mi_page_del_Click(Object sender, EventArgs e)
        {
            if (MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.RemovePage();
            }
        }

        private void mi_page_props_Click(Object sender, EventArgs e)
        {
            PageProperties();
        }

        private void mi_object_remove_Click(Object sender, EventArgs e)
        {
            if (MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ObjectRemove();
            }
        }

        private void mi_object_props_Click(Object sender, EventArgs e)
        {
            ObjectProperties();
        }

        private void mi_project_props_Click(Object sender, EventArgs e)
        {
            ProjectProperties(false);
        }

        /// <summary>
        /// ShowDialog blocks until the network manager closes, so the multicast check timer is
        /// stopped for that time and restarted afterwards.
        /// </summary>
        private void mi_network_manager_Click(Object sender, EventArgs e)
        {
            multicast_check_timer.Enabled = false;
            TouchControlManager.ShowDialog();
            multicast_check_timer.Enabled = true;
        }

        private void mi_options_Click(Object sender, EventArgs e)
        {
        }

        private void mi_help_info_Click(Object sender, EventArgs e)
        {
        }

        private void tb_button_connection_start_Click(Object sender, EventArgs e)
        {
            ConnectionsStart();
        }

        private void tb_button_connection_stop_Click(Object sender, EventArgs e)
        {
            ConnectionsStop();
        }

        /// <summary>
        /// Process.Start hands the address to the system's default handler.
        /// </summary>
        private void mi_internet_home_Click(Object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }

        private void mi_internet_news_Click(Object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/NEWS");
        }

        private void mi_internet_workshop_Click(Object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/WORKSHOPS");
        }

        /// <summary>
        /// Each recent-project menu item carries its project path as its Text, which is passed on
        /// to ProjectOpen.
        /// </summary>
        private void mru_Click(Object sender, EventArgs e)
        {
            this.ProjectOpen(((ToolStripMenuItem)sender).Text);
        }

        /// <summary>
        /// Works only in edit mode. The four page types open page properties, and any other sender
        /// is cast to SCObject, selected and edited. The comparison uses exact types, so a subclass
        /// of a page type would fall into the object branch.
        /// </summary>
        private void object_DoubleClick(object sender, EventArgs e)
        {
            if (Mode == DesignerMode.Edit)
            {
                if (sender.GetType() == typeof(SCPage) || sender.GetType() == typeof(SCPageCalendar) || sender.GetType() == typeof(SCPagePlaylistEditor) || sender.GetType() == typeof(SCPagePlaybackViewer))
                    this.PageProperties();
                else
                {
                    ((SCObject)sender).Select();
                    this.ObjectProperties();
                }
            }
        }


        /// <summary>
        /// Fills the properties panel with five fixed rows (ID, remote index, size, location,
        /// template), plus a value range row for faders. It then rebuilds the event list with one
        /// row per entry of obj.events. Example: a fader of 40 x 200 at (10, 20) with range 0 to
        /// 127 shows "40 x 200px", "10 / 20" and "0 - 127".
        /// </summary>
        public void ObjectPropertyListShow(SCObject obj)
        {
            this.panel_properties.Enabled = true;
            this.label_properties.Text = obj.Name;
            this.properties_tree.BackColor = Color.White;
            this.properties_events.BackColor = Color.White;

            ListViewItem[] properties = new ListViewItem[5];

            properties[0] = new ListViewItem(
                new string[] { "ID",
                    obj.Id + "" }, (int)SCIcons.CONFIG);

            properties[1] = new ListViewItem(
                new string[] { "Remote Index",
                    obj.RemoteIndex + "" }, (int)SCIcons.CONFIG);

            properties[2] = new ListViewItem(
                new string[] { RM.GetString("SIZE"),
                    obj.Width + " x " + obj.Height + "px" }, (int)SCIcons.CONFIG);


            properties[3] = new ListViewItem(
                new string[] { RM.GetString("LOCATION"),
                    obj.Location.X + " / " + obj.Location.Y }, (int)SCIcons.CONFIG);

            // An object without a template shows "-" with the NOT_WORKING icon instead of a name.
            if (obj.Template != null)
            {
                properties[4] = new ListViewItem(
                    new string[] { RM.GetString("TEMPLATE"), 
                    obj.Template.Name }, (int)SCIcons.CONFIG);
            }
            else
            {
                properties[4] = new ListViewItem(
                    new string[] { RM.GetString("TEMPLATE"), 
                    "-" }, (int)SCIcons.NOT_WORKING);
            }

            if (obj.Type == ObjectType.FaderHorizontal || obj.Type == ObjectType.FaderVertical)
            {
                // add returns the longer array, which is assigned back, so faders end up with six
                // rows.
                properties = properties.add(
                    new ListViewItem(
                    new string[] { RM.GetString("VALUE_RANGE"),
                    obj.MinValue + " - " + obj.MaxValue }, (int)SCIcons.CONFIG));
            }

            properties_tree.Items.Clear();
            properties_tree.Items.AddRange(properties);

            properties_events.Items.Clear();

            // to prohibit opening filenotfound!
            properties_events.ItemChecked -= new ItemCheckedEventHandler(properties_events_ItemChecked);


            // The ItemChecked handler is detached above and reattached at the end. Setting each
            // row's Checked from the stored Enabled flag therefore does not fire it; the two steps
            // must stay paired. panel_events is enabled only when there is at least one event, and
            // with none it keeps its previous state.
            for (int n = 0; n < obj.events.Length; n++)
            {
                panel_events.Enabled = true;
                string value = "";
                // Parameter values are joined with ", ", for example "1" and "on" become "1, on".
                // A null Parameter array leaves the column empty.
                if (obj.events[n].Parameter != null)
                {
                    for (int j = 0; j < obj.events[n].Parameter.Length; j++)
                    {
                        value += (obj.events[n].Parameter[j].Value);
                        if (j < obj.events[n].Parameter.Length-1)
                            value += ", ";
                    }
                }

                // The third column stores the event index n as text, which links the row back to
                // obj.events. The icon is taken by casting the event to ListViewItem.
                this.properties_events.Items.Add(
                    new ListViewItem(
                        new string[] { obj.events[n].DisplayName, value, n + "" }, ((ListViewItem)obj.events[n]).ImageIndex
                        ));

                properties_events.Items[properties_events.Items.Count - 1].Checked = obj.events[n].Enabled;

                // The tooltip prefers Notes, then Description. The last case tests Name but shows
                // DisplayName, and an event with none of them gets no tooltip.
                if (obj.events[n].Notes != null && obj.events[n].Notes.Length > 0)
                {
                    properties_events.Items[properties_events.Items.Count - 1].ToolTipText = obj.events[n].Notes;
                }
                else if (obj.events[n].Description != null && obj.events[n].Description.Length > 0)
                {
                    properties_events.Items[properties_events.Items.Count - 1].ToolTipText = obj.events[n].Description;
                }
                else if (obj.events[n].Name != null && obj.events[n].Name.Length > 0)
                {
                    properties_events.Items[properties_events.Items.Count - 1].ToolTipText = obj.events[n].DisplayName;
                }
            }

            // The object is redrawn with a fresh image after its properties are shown.
            obj.ForceImageRegeneration = true;
            obj.Invalidate();

            // to prohibit opening filenotfound!
            properties_events.ItemChecked += new ItemCheckedEventHandler(properties_events_ItemChecked);
        }

        /// <summary>
        /// Searches the active page first, then every page in order, the active one again included,
        /// and returns the first match by RemoteIndex or Id. For remote indexes, Id 0 returns null
        /// at once, so remote index 0 never matches. Example: if page 2 is active and objects on
        /// pages 0 and 2 share remote index 5, the page-2 object is returned. Each control is cast
        /// to SCObject, so any other control on a page throws.
        /// </summary>
        public static SCObject FindObjectInProject(int Id, bool is_remote_index)
        {
            if (is_remote_index && Id == 0)
                return null;

            for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
            {
                if (is_remote_index)
                {
                    if (((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).RemoteIndex == Id)
                        return (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i];
                }
                else
                {
                    if (((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Id == Id)
                        return (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i];
                }
            }

            if (Project != null && Project.Pages.Length > 0)
            {
                for (int n = 0; n < Project.Pages.Length; n++)
                {
                    for (int i = 0; i < Project.Pages[n].Controls.Count; i++)
                    {
                        if (is_remote_index)
                        {
                            if (((SCObject)Project.Pages[n].Controls[i]).RemoteIndex == Id)
                                return (SCObject)Project.Pages[n].Controls[i];
                        }
                        else
                        {
                            if (((SCObject)Project.Pages[n].Controls[i]).Id == Id)
                                return (SCObject)Project.Pages[n].Controls[i];
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Same search order, but the type must also match exactly. Here a horizontal and a
        /// vertical fader differ, unlike in ValidateTemplateType.
        /// </summary>
        public static SCObject FindObjectInProject(int Id, bool is_remote_index, ObjectType Type)
        {
            if (is_remote_index && Id == 0)
                return null;

            for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
            {
                if (is_remote_index)
                {
                    if (((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).RemoteIndex == Id && ((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Type == Type)
                        return (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i];
                }
                else
                {
                    if (((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Id == Id && ((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Type == Type)
                        return (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i];
                }
            }

            if (Project != null && Project.Pages.Length > 0)
            {
                for (int n = 0; n < Project.Pages.Length; n++)
                {
                    for (int i = 0; i < Project.Pages[n].Controls.Count; i++)
                    {
                        if (is_remote_index)
                        {
                            if (((SCObject)Project.Pages[n].Controls[i]).RemoteIndex == Id && ((SCObject)Project.Pages[n].Controls[i]).Type == Type)
                                return (SCObject)Project.Pages[n].Controls[i];
                        }
                        else
                        {
                            if (((SCObject)Project.Pages[n].Controls[i]).Id == Id && ((SCObject)Project.Pages[n].Controls[i]).Type == Type)
                                return (SCObject)Project.Pages[n].Controls[i];
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Matches the object name with case-sensitive Equals and returns the first hit, active
        /// page first. It has no special case for empty or null names.
        /// </summary>
        public static SCObject FindObjectInProject(string Name)
        {
            for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
            {
                if (((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Name.Equals(Name))
                    return (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i];
            }

            if (Project != null && Project.Pages.Length > 0)
            {
                for (int n = 0; n < Project.Pages.Length; n++)
                {
                    for (int i = 0; i < Project.Pages[n].Controls.Count; i++)
                    {
                        if (((SCObject)Project.Pages[n].Controls[i]).Name.Equals(Name))
                            return (SCObject)Project.Pages[n].Controls[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Project templates win over default templates with the same name. With no project, or no
        /// project templates, only the defaults are searched, and null comes back when neither list
        /// has the name.
        /// </summary>
        public static SCObjectTemplate FindTemplate(string name)
        {
            if (Project != null && Project.Templates.Length > 0)
            {
                for (int i = 0; i < Project.Templates.Length; i++)
                {
                    if (Project.Templates[i].Name.Equals(name))
                        return Project.Templates[i];
                }
            }

            for (int i = 0; i < DefaultTemplates.Length; i++)
            {
                if (DefaultTemplates[i].Name.Equals(name))
                    return DefaultTemplates[i];
            }

            return null;
        }

        /// <summary>
        /// Runs for every message of the application once it is added in SCDesigner_Load, and
        /// returning true swallows the message. Only key downs are handled, and masking WParam with
        /// Keys.KeyCode drops the modifier bits. Arrow keys move every selected object one pixel,
        /// but only when the form itself has focus; otherwise they go on to the focused control.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            Keys keyCode = (Keys)(int)m.WParam & Keys.KeyCode;

            if (m.Msg == SCDesigner.WM_KEYDOWN)
            {
                switch (keyCode)
                {
                    case Keys.Left:
                        if (this.Focused)
                        {
                            for (int i = 0; i < SelectedObjects.Length; i++)
                            {
                                // No undo step is recorded for these one-pixel moves.
                                SelectedObjects[i].Location = new System.Drawing.Point(SelectedObjects[i].Location.X - 1, SelectedObjects[i].Location.Y);
                            }
                            return true;
                        }
                        break;

                    case Keys.Right:
                        if (this.Focused)
                        {
                            for (int i = 0; i < SelectedObjects.Length; i++)
                            {
                                SelectedObjects[i].Location = new System.Drawing.Point(SelectedObjects[i].Location.X + 1, SelectedObjects[i].Location.Y);
                            }
                            return true;
                        }
                        break;

                    case Keys.Up:
                        if (this.Focused)
                        {
                            for (int i = 0; i < SelectedObjects.Length; i++)
                            {
                                SelectedObjects[i].Location = new System.Drawing.Point(SelectedObjects[i].Location.X, SelectedObjects[i].Location.Y - 1);
                            }
                            return true;
                        }
                        break;

                    case Keys.Down:
                        if (this.Focused)
                        {
                            for (int i = 0; i < SelectedObjects.Length; i++)
                            {
                                SelectedObjects[i].Location = new System.Drawing.Point(SelectedObjects[i].Location.X, SelectedObjects[i].Location.Y + 1);
                            }
                            return true;
                        }
                        break;

                    // Escape stops running connections in view mode but returns false, so the key
                    // still reaches the controls.
                    case Keys.Escape:
                        if (Mode == DesignerMode.View && ConnectionsEnabled)
                            ConnectionsStop();
                        break;

                    // F7 toggles between view and edit mode and is always consumed.
                    case Keys.F7:
                        if (Mode == DesignerMode.View)
                            Mode = DesignerMode.Edit;
                        else
                            Mode = DesignerMode.View;
                        return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Order matters here. The handle is stored and the message filter is registered before any
        /// project opens. With no command-line arguments, a DesignerStarted value left in the
        /// registry leads to an offer to load the most recent backup. Declining, or no value, falls
        /// through to Settings.StartupAction. With arguments, the first one is opened if that file
        /// exists.
        /// </summary>
        private void SCDesigner_Load(object sender, EventArgs e)
        {

            HandleInt = (int)App.Handle;
            Application.AddMessageFilter(this);
            if (public_args == null || public_args.Length == 0) // no open attempt coming from opening a project file
            {
                bool do_normal_startup = true;
                if (regkey.GetValue("DesignerStarted") != null) // last time program has been started (and crashed??)
                {
                    if (MessageBox.Show(RM.GetString("QUESTION_LOAD_MR_BACKUP"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.LoadMostRecentBackup();
                        do_normal_startup = false;
                    }
                    else
                        do_normal_startup = true;
                }

                if (do_normal_startup)
                {
                    switch (Settings.StartupAction)
                    {
                        case SCDesignerSettings.STARTUP_ACTION_NEW_PROJECT:
                            ProjectNew(true);
                            break;
                        case SCDesignerSettings.STARTUP_ACTION_OPEN_DIALOG:
                            // If ProjectOpen returns false, for example when the dialog is
                            // cancelled, a new project is created instead.
                            if (!ProjectOpen())
                                ProjectNew(false);
                            break;
                        case SCDesignerSettings.STARTUP_ACTION_RECENT_PROJECT:
                            // The most recent project is taken as the last entry of the MRU list;
                            // an empty list starts a new project.
                            if (Settings.MRU.Length > 0)
                                ProjectOpen(Settings.MRU[Settings.MRU.Length - 1]);
                            else
                                ProjectNew(false);
                            break;
                    }
                }
            }

            else if (public_args != null && public_args.Length > 0 && File.Exists(public_args[0]))
                ProjectOpen(public_args[0]);

            // The flag is written on every start, whichever branch ran. When the argument names a
            // missing file, no project is opened at all.
            regkey.SetValue("DesignerStarted", true);

            // Close Splash after DELAY ms   
            CloseSplashTimer.Start();

        }

        private void properties_tree_DoubleClick(object sender, EventArgs e)
        {
            this.ObjectProperties();
        }

        /// <summary>
        /// Z-order changes work only with exactly one selected object. Each one records an undo
        /// step holding that object, refreshes the history and flags the project.
        /// </summary>
        private void mi_object_to_front_Click(object sender, EventArgs e)
        {
            if (SelectedObjects.Length == 1)
            {
                SelectedObjects[0].BringToFront();
                UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_OBJECT_BRING_TO_FRONT, RM.GetString("FOREGROUND"), new object[] { SelectedObjects[0] }));
                UpdateHistory();
                InvalidateProject();
            }

        }

        private void mi_object_to_back_Click(object sender, EventArgs e)
        {
            if (SelectedObjects.Length == 1)
            {
                SelectedObjects[0].SendToBack();
                UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_OBJECT_SEND_TO_BACK, RM.GetString("BACKGROUND"), new object[] { SelectedObjects[0] }));
                UpdateHistory();
                InvalidateProject();
            }
        }

        /// <summary>
        /// Only sets the flag; being static lets the static helpers and other classes mark the
        /// project as changed.
        /// </summary>
        public static void InvalidateProject()
        {
            Project.Invalidated = true;
        }

        /// <summary>
        /// Dragging a default template switches to edit mode first. The drag carries only the
        /// template's name text, not the template object.
        /// </summary>
        private void template_standard_pool_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (Mode == DesignerMode.View)
                Mode = DesignerMode.Edit;

            template_standard_pool.DoDragDrop(((ListViewItem)e.Item).Text, DragDropEffects.All);
        }

        /// <summary>
        /// Rebuilds DefaultTemplates from each .tte file in PathDefaultTemplates, and files that
        /// fail to load are skipped without a message. A missing folder is created and
        /// DefaultTemplates is left as it was. Any other error is swallowed, and the list is
        /// refreshed in every case.
        /// </summary>
        public void LoadDefaultTemplates()
        {
            try
            {
                if (Directory.Exists(PathDefaultTemplates))
                {
                    string[] files = Directory.GetFiles(PathDefaultTemplates, "*.tte");
                    // The array is reset before reading, so a reload does not add the same
                    // templates twice.
                    DefaultTemplates = new SCObjectTemplate[0];

                    for (int n = 0; n < files.Length; n++)
                    {
                        try
                        {
                            DefaultTemplates = DefaultTemplates.add(this.TemplateDeserialize(files[n]));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    Directory.CreateDirectory(PathDefaultTemplates);
                }
            }
            catch (Exception)
            {
            }

            this.UpdateTemplateList();
        }


        /// <summary>
        /// Switches to edit mode, then runs Do on the buffer's current step, which carries out the
        /// reversal itself.
        /// </summary>
        public void Undo()
        {
            if (UndoBuffer.UndoPossible())
            {
                if (Mode == DesignerMode.View)
                    Mode = DesignerMode.Edit;

                UndoBuffer.CurrentUndoStep().Do();
            }

            // The timer handler is called directly to refresh the undo, redo, cut and paste state
            // at once. It and the object list refresh run even when there was nothing to undo.
            timer_redo_undo_cut_paste_Tick(null, null);

            this.UpdateObjectList();
        }

    }
}
