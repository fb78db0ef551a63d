/*
 * Handles the editor's clipboard, device-list, template-list and on-device commands, and the
 * shutdown when the form closes. Cut and Copy put the selected objects on the Windows clipboard as
 * an SCObject[] and remember the source page in CutOrCopyPageIndex. Paste reads that array back,
 * records an undo step, gives each object a unique name and id and offsets it when it lands on its
 * source page. After each clipboard action, timer_redo_undo_cut_paste_Tick recomputes which menu
 * items are enabled from the selection, the clipboard content, the page position and the undo
 * buffer. To send a project, DeviceSendProject rebuilds an export folder, ProjectZIPXML writes the
 * project XML and tars the folder, and the active touch control then starts the transfer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Tar;


namespace scdesigner
{
    /// <summary>
    /// Kapselt die komplette Anwendung
    /// SCDesigner für Masterstrukturen
    /// </summary>
    public partial class SCDesigner: Form,IMessageFilter
    {
        #region undo/redo/copy/paste/cut
        /// <summary>
        /// Replays the next redo step only when the undo buffer reports one, switching from View to
        /// Edit mode first. The menu state and object list are refreshed afterwards even when
        /// nothing was redone.
        /// </summary>
        public void Redo()
        {
            if (UndoBuffer.RedoPossible() == true)
            {
                if (Mode == DesignerMode.View)
                {
                    Mode = DesignerMode.Edit;
                }
                UndoBuffer.CurrentRedoStep().Do();
            }
            timer_redo_undo_cut_paste_Tick(null, null);
            UpdateObjectList();
        }
        public void Cut()
        {

            // Every selected object is checked, with no early exit: one design bed or one object
            // with AllowManipulation false blocks the whole cut.
            bool invalid = false;
            for (int j = 0; j < SelectedObjects.Length; j++)
            {
                if (SelectedObjects[j].GetType() == typeof(SCDesignBed) || SelectedObjects[j].AllowManipulation == false)
                {
                    invalid = true;

                }
            }
            if (invalid == false)
            {
                // With an empty selection nothing is cut, but the menu refresh at the end still
                // runs.
                if (SelectedObjects.Length > 0)
                {
                    // The second argument true asks the clipboard to keep the data after the
                    // application exits.
                    Clipboard.SetDataObject(new DataObject(SelectedObjects), true);
                    // The undo step is recorded before the objects are removed, so it holds the
                    // page and the still-populated selection array.
                    UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.UndoActionType.OBJECT_CUT, RM.GetString("CUT"), new object[] { Project.Pages[Project.ActivePageIndex], SelectedObjects }));
                    if (Project != null && Project.ActivePageIndex < Project.Pages.Length)
                    {
                        for (int i = 0; i < SelectedObjects.Length; i++)
                        {
                            Project.Pages[Project.ActivePageIndex].Controls.Remove(SelectedObjects[i]);
                            // Remembers the source page; Paste compares it with the active page to
                            // decide whether the pasted objects need an offset.
                            CutOrCopyPageIndex = Project.ActivePageIndex;
                        }
                    }
                    // The selection becomes an empty array rather than null, because the menu
                    // refresh and other callers read SelectedObjects.Length.
                    SelectedObjects = new SCObject[0];
                    UpdateObjectList();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            timer_redo_undo_cut_paste_Tick(null, null);
        }
        /// <summary>
        /// Copy applies the same lock check as Cut but leaves the page untouched, so it adds no
        /// undo step and only refreshes the history view.
        /// </summary>
        public void Copy()
        {
            bool invalid = false;
            for (int j = 0; j < SelectedObjects.Length; j++)
            {
                if (SelectedObjects[j].GetType() == typeof(SCDesignBed) || SelectedObjects[j].AllowManipulation == false)
                {
                    invalid = true;

                }
            }
            if (invalid == false)
            {
                if (SelectedObjects.Length > 0)
                {
                    // Here the second argument is false, so the clipboard is not asked to keep the
                    // data after the application exits.
                    Clipboard.SetDataObject(new DataObject(SelectedObjects), false);
                    CutOrCopyPageIndex = Project.ActivePageIndex;
                    UpdateHistory();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            timer_redo_undo_cut_paste_Tick(null, null);
        }
        public void Paste()
        {
            // An empty DataObject stands in when the clipboard returns null, so the type test
            // below needs no null check.
            IDataObject dataObject = Clipboard.GetDataObject() ?? new DataObject();
            if (dataObject.GetDataPresent(typeof(SCObject[])))
            {
                // Pasting marks the project as changed before anything is added.
                InvalidateProject();
                // The project_pool selection handler is unhooked while objects are added and
                // selected, and hooked up again at the end, so the list updates made here do not
                // run it.
                project_pool.SelectedIndexChanged -= new EventHandler(project_pool_SelectedIndexChanged);
                if (Project != null && Project.ActivePageIndex < Project.Pages.Length)
                {
                    Project.UnselectAllObjects();
                    SCObject[] objects = dataObject.GetData(typeof(SCObject[])) as SCObject[];
                    // The undo step gets the same array that the loop below goes on to modify,
                    // after the target page has been cleared of its selection.
                    UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.UndoActionType.OBJECT_PASTE, RM.GetString("PASTE"), new object[] { Project.Pages[Project.ActivePageIndex], objects }));
                    for (int i = 0; i < objects.Length; i++)
                    {
                        // RemoteIndex is reset to 0 on every pasted object.
                        objects[i].RemoteIndex = 0;
                        // Drops events that point at a connection index this project does not
                        // have, for example when the objects came from a project with more
                        // devices.
                        CorrectObjectEvents(objects[i]);
                        // Moves an object whose origin lies beyond the project resolution back
                        // into view before it is added.
                        CheckObjectLocation(objects[i]);
                        // Appends to the name whatever FindUniqueIndex returns for it against all
                        // object names in the project; the id is chosen the same way against all
                        // ids, with an empty prefix.
                        objects[i].Name += FindUniqueIndex(Project.getAllObjectNames(), objects[i].Name);
                        objects[i].Id = FindUniqueIndex(Project.getAllObjectIds(), "");
                        Project.Pages[Project.ActivePageIndex].Controls.Add(objects[i]);
                        // Brings the object in front of the controls already on the page.
                        objects[i].BringToFront();
                        // On the source page the copy is shifted 5 px right and down.
                        // NextFreeLocationOnCurrentPage then keeps stepping diagonally while a
                        // control sits exactly there. Example: an object at (40,60) is tried at
                        // (45,65); if that spot is taken, it goes to (50,70).
                        if (CutOrCopyPageIndex == Project.ActivePageIndex)
                        {
                            objects[i].Location = NextFreeLocationOnCurrentPage(new System.Drawing.Point(objects[i].Location.X + 5, objects[i].Location.Y + 5));

                        }
                        SCObjectTemplate template = objects[i].Template;
                        objects[i].Selected = true;
                        // Forces the pasted object to rebuild its image on the next paint.
                        objects[i].ForceImageRegeneration = true;
                        objects[i].Invalidate();
                        // The event cleanup is run a second time, now that the object is on the
                        // page.
                        CorrectObjectEvents(objects[i]);
                    }

                    // The pasted objects replace the selection, and the first of them becomes the
                    // focused item.
                    SelectedObjects = objects;
                    AddAllPageAndObjectEvents();
                    UpdateObjectList();
                    UpdateHistory();
                    ObjectPropertyListUpdate();

                    if (objects.Length > 0)
                    {
                        Project.FocusedItem = objects[0];
                    }
                }
                // Menus are refreshed before the selection handler is attached again.
                timer_redo_undo_cut_paste_Tick(null, null);
                project_pool.SelectedIndexChanged += new EventHandler(project_pool_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Überprüft, ob Komponente des Projektes noch zu sehen sind und verschiebt diese, falls nötig.
        /// </summary>
        /// <param name="obj"></param>
        private void CheckObjectLocation(SCObject obj)
        {
            // Only the object's origin is tested, and each axis on its own. An object that is
            // partly off-page, or at negative coordinates, stays where it is.
            bool moved = false;

            int newX = obj.Location.X;
            int newY = obj.Location.Y;

            if (obj.Location.X >= Project.ResolutionX)
            {
                moved = true;
                // Centres the object horizontally. Example: with ResolutionX 800 and width 200, X
                // becomes (800 - 200) / 2 = 300. An object wider than the resolution gets a
                // negative X.
                newX = ((Project.ResolutionX - obj.Size.Width) / 2);
            }
            if (obj.Location.Y >= Project.ResolutionY)
            {
                moved = true;
                // Centres the object vertically in the same way, independently of the X
                // correction.
                newY = ((Project.ResolutionY - obj.Size.Height) / 2);
            }
            if (moved)
            {
                obj.Location = new System.Drawing.Point(newX, newY);
            }

        }
        #endregion
        #region device handling
        /// <summary>
        /// Clears the Selected flag on every item of the device list.
        /// </summary>
        public void UnselectDeviceList()
        {
            for (int i = 0; i < device_pool.Items.Count; i++)
            {
                device_pool.Items[i].Selected = false;
            }
        }
        #endregion
        #region object, device and page event
        private void CorrectObjectEvents(SCObject obj)
        {
            try
            {
                // A null object or a null events array is left as it is.
                if (obj != null && obj.events != null)
                {
                    for (int i = 0; i < obj.events.Length; i++)
                    {
                        // An event is kept only if its ConnectionIndex is below the number of
                        // project connections. Example: with 3 connections, events with indices 0,
                        // 4 and 2 keep 0 and 2.
                        if (obj.events[i].ConnectionIndex >= Project.Connections.Length)
                        {
                            // remove returns a shorter array, so i is stepped back and the element
                            // that moved into slot i is tested next.
                            obj.events = SCDesigner.remove(obj.events, obj.events[i]);
                            i--;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the cleanup drops all of the object's events.
                obj.events = new SCEvent[0];
            }

        }
        #endregion

        #region next free location
        /// <summary>
        /// Searches along the diagonal from src in 5 px steps for a spot where no control on the
        /// active page has exactly that location. Controls that only overlap the spot do not count.
        /// </summary>
        private System.Drawing.Point NextFreeLocationOnCurrentPage(System.Drawing.Point src)
        {
            int number = 0;
            bool foundOne;
            do
            {
                if ((src.X + (5 * number)) > (Project.Pages[Project.ActivePageIndex].Size.Width - 20) || (src.Y + (5 * number) > (Project.Pages[Project.ActivePageIndex].Size.Height - 20)))
                {
                    return src;
                }
                foundOne = true;
                for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
                {
                    if (Project.Pages[Project.ActivePageIndex].Controls[i].Location.X == (src.X + (5 * number)) && Project.Pages[Project.ActivePageIndex].Controls[i].Location.Y == (src.Y + (5 * number)))
                    {
                        number++;
                        foundOne = false;
                        break;
                    }
                }
            } while (!foundOne);
            return new System.Drawing.Point(src.X + (5 * number), src.Y + (5 * number));

        }
        #endregion

        /// <summary>
        /// Called directly with null arguments after every clipboard and undo action, as well as
        /// from a timer. Sets the enabled state of the object, clipboard, page and undo menu items.
        /// </summary>
        public void timer_redo_undo_cut_paste_Tick(Object sender, EventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject() ?? new DataObject();
            UpdateHistory();

            // GetIfAnyListViewFocused returns true whenever no object is focused or there is no
            // project, and in that case all object commands are disabled.
            if (GetIfAnyListViewFocused() == false)
            {
                if (SelectedObjects.Length > 0)
                {
                    mi_object_props.Enabled = true;
                    mi_copy.Enabled = true;
                    mi_cut.Enabled = true;
                    mi_delete.Enabled = true;
                    mi_object_delete.Enabled = true;
                    cmi_copy.Enabled = true;
                    cmi_cut.Enabled = true;
                    cmi_del.Enabled = true;

                    // Z-order changes and the context-menu properties item need exactly one
                    // selected object. With several selected, only copy, cut and delete stay
                    // enabled.
                    if (SelectedObjects.Length == 1)
                    {
                        cmi_to_back.Enabled = true;
                        cmi_to_front.Enabled = true;
                        mi_object_to_back.Enabled = true;
                        mi_object_to_front.Enabled = true;
                        cmi_props.Enabled = true;
                    }
                    else
                    {
                        cmi_to_back.Enabled = false;
                        cmi_to_front.Enabled = false;
                        mi_object_to_back.Enabled = false;
                        mi_object_to_front.Enabled = false;
                        cmi_props.Enabled = false;
                    }
                }
                else
                {
                    mi_object_props.Enabled = false;
                    mi_object_to_back.Enabled = false;
                    mi_object_to_front.Enabled = false;
                    mi_copy.Enabled = false;
                    mi_cut.Enabled = false;
                    mi_delete.Enabled = false;
                    mi_object_delete.Enabled = false;
                    cmi_copy.Enabled = false;
                    cmi_cut.Enabled = false;
                    cmi_props.Enabled = false;
                    cmi_to_back.Enabled = false;
                    cmi_to_front.Enabled = false;
                    cmi_del.Enabled = false;
                }
            }
            else
            {
                mi_object_props.Enabled = false;
                mi_object_to_back.Enabled = false;
                mi_object_to_front.Enabled = false;
                mi_copy.Enabled = false;
                mi_cut.Enabled = false;
                mi_delete.Enabled = false;
                mi_paste.Enabled = false;
                mi_object_delete.Enabled = false;
                cmi_page_paste.Enabled = false;
                cmi_copy.Enabled = false;
                cmi_cut.Enabled = false;
                cmi_props.Enabled = false;
                cmi_to_back.Enabled = false;
                cmi_to_front.Enabled = false;
                cmi_del.Enabled = false;
            }
            // The paste items follow only whether the clipboard holds an SCObject[]. This test
            // runs after the focus branch, so its result is what the paste items end up with.
            if (dataObject.GetDataPresent(typeof(SCObject[])))
            {
                mi_paste.Enabled = true;
                cmi_page_paste.Enabled = true;
            }
            else
            {
                mi_paste.Enabled = false;
                cmi_page_paste.Enabled = false;
            }

            // Next and previous page are enabled only when that neighbour index exists. Example:
            // with 3 pages and ActivePageIndex 2, next is disabled and previous is enabled.
            if (Project != null && Project.ActivePageIndex + 1 < Project.Pages.Length)
            {
                cmi_page_next.Enabled = true;
            }
            else
            {
                cmi_page_next.Enabled = false;
            }
            if (Project != null && Project.ActivePageIndex - 1 >= 0)
            {
                cmi_page_prev.Enabled = true;
            }
            else
            {
                cmi_page_prev.Enabled = false;
            }


            // The undo and redo items mirror the undo buffer's own checks.
            if (UndoBuffer.UndoPossible() == true)
                mi_undo.Enabled = true;
            else
                mi_undo.Enabled = false;
            if (UndoBuffer.RedoPossible() == true)
                mi_redo.Enabled = true;
            else
                mi_redo.Enabled = false;
        }

        #region context menus
        /// <summary>
        /// Undo-Button
        /// </summary>
        private void mi_undo_Click(Object sender, EventArgs e)
        {
            Undo();
        }
        /// <summary>
        /// Redo-Button
        /// </summary>
        private void mi_redo_Click(Object sender, EventArgs e)
        {
            Redo();
        }
        /// <summary>
        /// Cut-Button
        /// </summary>
        private void mi_cut_Click(Object sender, EventArgs e)
        {
            Cut();
        }

        /// <summary>
        /// Copy-Button
        /// </summary>
        private void mi_copy_Click(Object sender, EventArgs e)
        {
            Copy();
        }
        /// <summary>
        /// Paste-Button
        /// </summary>
        private void mi_paste_Click(Object sender, EventArgs e)
        {
            Paste();
        }
        /// <summary>
        /// Gibt true zurück falls eine Liste aus der Tabs an der linken Seite den Focus hat
        /// </summary>
        /// <returns></returns>
        private bool GetIfAnyListViewFocused()
        {
            // The result depends only on Project.FocusedItem: it is false only when a project
            // exists and has a focused object.
            if (Project != null)
            {
                if (Project.FocusedItem != null)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Löscht die temporären Projektexportverzeichnisse
        /// </summary>
        public void DeleteTempFolders()
        {
            try
            {
                // Deletes the export folder recursively. Any exception, such as a missing folder
                // or a file in use, is ignored.
                Directory.Delete(PathProjectExport, true);
            }
            catch (Exception)
            {

            }
        }

        #region find property's id
        public static int FindPropertyInObject(string property_name, SCObject obj)
        {
            // Returns the index of the first property whose name matches exactly (case-sensitive),
            // or -1 when the object, its property list or a match is missing.
            if (obj != null)
            {
                if (obj.Properties != null)
                {
                    for (int i = 0; i < obj.Properties.Length; i++)
                    {
                        if (obj.Properties[i].Name.Equals(property_name))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Liefert den zur property in der tatsächlichen Liste dazugörigen Index in der angezeigten Liste
        /// </summary>
        /// <param name="property_index"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int GetVisibleIdOfProperty(int property_index, SCObject obj)
        {
            if (obj != null)
            {
                if (obj.Properties != null)
                {
                    // counter holds the number of settable properties found before property_index,
                    // which gives that property's row in the displayed list. Example: with
                    // properties A (settable), B (not settable), C (settable), D, index 3 gives 2.
                    // The property at the index does not itself have to be settable.
                    int counter = 0;
                    for (int i = 0; i < obj.Properties.Length; i++)
                    {
                        if (property_index == i)
                        {
                            return counter;
                        }
                        if (obj.Properties[i].IsSetable)
                        {
                            counter++;
                        }
                    }
                }
            }
            // A negative or too-large index never matches inside the loop, so it ends up here and
            // returns -1.
            return -1;
        }

        #endregion
        #region project pool renaming
        private void project_pool_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when the edit ended without a change, so nothing is done.
            if (e.Label != null)
            {
                if (!project_pool.Items[e.Item].Text.Equals(e.Label))
                {
                    // The new name must pass ValidateName and must not already belong to an object
                    // in the project. Otherwise the edit is cancelled and the old text returns.
                    if (ValidateName(e.Label) && FindObjectInProject(e.Label) == null)
                    {
                        try
                        {
                            // The object to rename is found by the item's old text, so this has to
                            // happen before the list item takes the new label.
                            SCObject SelectedObject = FindObjectInProject(project_pool.Items[e.Item].Text);
                            if (SelectedObject != null)
                            {
                                SelectedObject.Name = e.Label;
                                SelectedObject.Invalidate();
                                // Refreshes the property list so it shows the new name.
                                ObjectPropertyListShow(SelectedObject);

                            }
                            else
                            {
                                e.CancelEdit = true;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception during the rename cancels the label change.
                            e.CancelEdit = true;
                        }
                    }
                    else
                    {
                        e.CancelEdit = true;
                        System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_INVALID_NAME"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion
        private void mi_selectall_Click(object sender, EventArgs e)
        {
            if (Project != null && Project.ActivePageIndex < Project.Pages.Length)
            {
                // Every control on the active page is selected, and FocusedItem ends up as the
                // last one that was cast.
                for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
                {
                    try
                    {
                        ((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Selected = true;
                        // A control that is not an SCObject makes the cast throw; the exception is
                        // swallowed, so such controls are skipped.
                        Project.FocusedItem = (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i];
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        #region deleting objects and devices
        private void mi_delete_Click(object sender, EventArgs e)
        {
            // Devices are removed only when the device list has focus and no object is focused.
            // Objects are removed when the project list has focus or objects are selected.
            if (System.Windows.Forms.MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (device_pool.Focused && Project.FocusedItem == null)
                {
                    RemoveDevice();
                }
                else if (project_pool.Focused || SelectedObjects.Length > 0)
                {
                    ObjectRemove();
                }
            }
            // The selection is cleared and menus refreshed even when the user answers No.
            SelectedObjects = new SCObject[0];
            timer_redo_undo_cut_paste_Tick(null, null);
        }
        #endregion

        /// <summary>
        /// Hilfsmethode zum umkehren eines Arrays von strings
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string[] ArrayFlip(string[] src)
        {
            // Returns a new reversed array. Example: ["a","b","c"] gives ["c","b","a"]. Null and
            // empty arrays are returned as the same reference.
            if (src != null)
            {
                if (src.Length > 0)
                {
                    string[] return_value = new string[src.Length];
                    for (int i = 0; i < src.Length; i++)
                    {
                        return_value[i] = src[(src.Length - i) - 1];
                    }
                    return return_value;
                }
            }
            return src;
        }
        public static SCEvent FindEvent(SCEvent[] event_list, string name)
        {
            // Returns the first event whose name matches exactly, or null when the list is null or
            // has no match.
            if (event_list != null)
            {
                for (int i = 0; i < event_list.Length; i++)
                {
                    if (event_list[i].Name.Equals(name))
                    {
                        return event_list[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Sucht ein Event nach Name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static SCEvent FindEvent(string name)
        {
            // Searches the static device event collections in a fixed order: Wings, Master16,
            // UserDevice, EIB, MIX16x4, IRTrans, then SCDesigner.EventCollection. A name found in
            // two collections resolves to the earlier one, and null means no collection has it.
            if (SCDesigner.Wings != null)
            {
                if (SCDesigner.Wings.EventCollection != null)
                {
                    for (int i = 0; i < SCDesigner.Wings.EventCollection.Length; i++)
                    {
                        if (SCDesigner.Wings.EventCollection[i].Name.Equals(name))
                        {
                            return SCDesigner.Wings.EventCollection[i];
                        }
                    }
                }
            }
            if (SCDesigner.Master16 != null)
            {
                if (SCDesigner.Master16.EventCollection != null)
                {
                    for (int i = 0; i < SCDesigner.Master16.EventCollection.Length; i++)
                    {
                        if (SCDesigner.Master16.EventCollection[i].Name.Equals(name))
                        {
                            return SCDesigner.Master16.EventCollection[i];
                        }
                    }
                }
            }
            if (SCDesigner.UserDevice != null)
            {
                if (SCDesigner.UserDevice.EventCollection != null)
                {
                    for (int i = 0; i < SCDesigner.UserDevice.EventCollection.Length; i++)
                    {
                        if (SCDesigner.UserDevice.EventCollection[i].Name.Equals(name))
                        {
                            return SCDesigner.UserDevice.EventCollection[i];
                        }
                    }
                }
            }
            if (SCDesigner.EIB != null)
            {
                if (SCDesigner.EIB.EventCollection != null)
                {
                    for (int i = 0; i < SCDesigner.EIB.EventCollection.Length; i++)
                    {
                        if (SCDesigner.EIB.EventCollection[i].Name.Equals(name))
                        {
                            return SCDesigner.EIB.EventCollection[i];
                        }
                    }
                }
            }
            if (SCDesigner.MIX16x4 != null)
            {
                if (SCDesigner.MIX16x4.EventCollection != null)
                {
                    for (int i = 0; i < SCDesigner.MIX16x4.EventCollection.Length; i++)
                    {
                        if (SCDesigner.MIX16x4.EventCollection[i].Name.Equals(name))
                        {
                            return SCDesigner.MIX16x4.EventCollection[i];
                        }
                    }
                }
            }
            if (SCDesigner.IRTrans != null)
            {
                if (SCDesigner.IRTrans.EventCollection != null)
                {
                    for (int i = 0; i < SCDesigner.IRTrans.EventCollection.Length; i++)
                    {
                        if (SCDesigner.IRTrans.EventCollection[i].Name.Equals(name))
                        {
                            return SCDesigner.IRTrans.EventCollection[i];
                        }
                    }
                }
            }
            if (SCDesigner.EventCollection != null)
            {
                for (int i = 0; i < SCDesigner.EventCollection.Length; i++)
                {
                    if (SCDesigner.EventCollection[i].Name.Equals(name))
                    {
                        return SCDesigner.EventCollection[i];
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Changes page by moving the page selector to the neighbouring index, using the same
        /// bounds test that enables this item.
        /// </summary>
        private void cmi_page_next_Click(Object sender, EventArgs e)
        {
            if (Project != null && Project.ActivePageIndex + 1 < Project.Pages.Length)
            {
                project_pageselector.SelectedIndex = Project.ActivePageIndex + 1;
            }
        }
        private void cmi_page_prev_Click(Object sender, EventArgs e)
        {
            if (Project != null && Project.ActivePageIndex - 1 >= 0)
            {
                project_pageselector.SelectedIndex = Project.ActivePageIndex - 1;
            }
        }
        #region device pool
        private void device_pool_DoubleClick(object sender, EventArgs e)
        {
            // Opens the device properties while connections are stopped, and the connection log
            // for that device while they are running.
            if (device_pool.SelectedItems.Count > 0)
            {
                if (ConnectionsEnabled == false)
                {
                    DeviceProperties(Project.FindConnectionIndex(device_pool.SelectedItems[0]));
                }
                else
                {
                    DeviceLog(Project.FindConnectionIndex(device_pool.SelectedItems[0]));
                }
            }
        }
        #endregion
        #region new device
        private void NewDevice()
        {
            CheckLicense();
        }
        private void CheckLicense()
        {
        }


        #endregion
        #region device properties
        private void DeviceProperties(int index)
        {
        }
        #endregion


        #region remove device
        private void RemoveDevice()
        {
            // Acts only on a single selected device; otherwise it does nothing.
            if (device_pool.SelectedItems.Count == 1)
            {
                // The first connection cannot be removed unless the project is for an Apple
                // device.
                if (Project.IsAppleDevice || device_pool.SelectedIndices[0] != device_pool.Items.IndexOf((Project.Connections[0].ListViewItem)))
                {
                    // A device the project still uses is refused with an error message.
                    if (Project.IsUsed(Project.FindConnection(device_pool.SelectedItems[0])) == false)
                    {
                        // The connection's old position is captured before removal, so
                        // UpdateEventsAfterDeviceRemoval can adjust the events that referred to
                        // it.
                        int i = Array.IndexOf<SCDeviceConnectionController>(Project.Connections, Project.FindConnection(device_pool.SelectedItems[0]));
                        Project.Connections = SCDesigner.remove(Project.Connections, Project.FindConnection(device_pool.SelectedItems[0]));
                        Project.UpdateEventsAfterDeviceRemoval(i);
                        // The device list and license info are refreshed after every successful
                        // removal.
                        UpdateDeviceList();
                        UpdateLicenseInfo();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_CANNOT_DELETE_DEVICE_USED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_CANNOT_DELETE_DEVICE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion
        #region set new device name
        private void device_pool_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit ended without a change.
            if (e.Label != null)
            {
                if (!device_pool.Items[e.Item].Text.Equals(e.Label))
                {
                    // A rename needs a single selected item, a non-empty label, an item other than
                    // the first connection's, and a name that ValidateDeviceName accepts.
                    // Whichever condition fails, the same "device exists" message is shown.
                    if (device_pool.SelectedItems.Count == 1 && e.Label != null && e.Label.Length > 0
                        && device_pool.SelectedIndices[0] != device_pool.Items.IndexOf((Project.Connections[0].ListViewItem))
                        && ValidateDeviceName(e.Label, Project.Connections))
                    {
                        // The new name is written to Connections at the list's selected index,
                        // which assumes the list order matches the Connections array.
                        Project.Connections[device_pool.SelectedIndices[0]].Name = e.Label;
                    }
                    else
                    {
                        e.CancelEdit = true;
                        System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_DEVICE_EXISTS"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion
        private void mi_create_device_Click(object sender, EventArgs e)
        {
            NewDevice();
        }
        private void context_menu_device_Opening(object sender, CancelEventArgs e)
        {
            // The menu items are decided by whether exactly one device is selected and whether
            // connections are running.
            if (device_pool.SelectedItems.Count == 1)
            {
                if (ConnectionsEnabled == false)
                {
                    cmi_device_props.Enabled = true;
                    cmi_remove_device.Enabled = true;
                    cmi_connection_log.Enabled = false;
                    cmi_new_device.Enabled = true;
                }
                else
                {
                    cmi_device_props.Enabled = false;
                    cmi_remove_device.Enabled = false;
                    // While connections run, only the log item can be enabled. It stays disabled
                    // for items labelled "Logic" or "Logik" and for the first connection's name.
                    cmi_connection_log.Enabled = device_pool.SelectedItems[0].Text.Equals("Logic") == false && device_pool.SelectedItems[0].Text.Equals("Logik") == false && device_pool.SelectedItems[0].Text.Equals(Project.Connections[0].Name) == false;
                    cmi_new_device.Enabled = false;
                }
            }
            else
            {
                // With no single selection, only creating a new device is offered.
                cmi_device_props.Enabled = false;
                cmi_remove_device.Enabled = false;
                cmi_connection_log.Enabled = false;
                cmi_new_device.Enabled = true;
            }
        }

        private void cmi_new_device_Click(object sender, EventArgs e)
        {
            NewDevice();
        }

        private void cmi_remove_device_Click(object sender, EventArgs e)
        {
            RemoveDevice();
        }

        private void cmi_device_props_Click(object sender, EventArgs e)
        {
            if (device_pool.SelectedItems.Count > 0)
            {
                DeviceProperties(Project.FindConnectionIndex(device_pool.SelectedItems[0]));
            }
        }
        private void device_pool_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Dragging a device switches the designer from View to Edit mode before the drag
            // starts.
            if (Mode == DesignerMode.View)
            {
                Mode = DesignerMode.Edit;
            }
            // The drag carries the list item itself and allows every drop effect.
            device_pool.DoDragDrop(e.Item, DragDropEffects.All);
        }
        /// <summary>
        /// Verpackt einen Ordner in ein tar Archiv
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool TarFolder(string dir, string filename)
        {
            // Returns false when the folder does not exist, or after showing an error when any
            // step throws.
            if (Directory.Exists(dir))
            {
                TarArchive outputTarArchive = null;
                TarEntry tarEntry = null;
                FileStream outStream = null;
                string[] allFiles = null;
                try
                {
                    //Delete tar of same name if exists.
                    try { File.Delete(dir + "\\" + filename + ".tar"); }
                    catch (Exception)
                    {

                    }
                    // The file list is taken before the archive is created, so the new .tar is not
                    // added to itself. Only top-level files are included; subfolders are skipped.
                    allFiles = Directory.GetFiles(dir);
                    outStream = File.Create(dir + "\\" + filename + ".tar");

                    outputTarArchive = TarArchive.CreateOutputTarArchive(outStream);
                    // With RootPath set to the folder, entry names are stored relative to it
                    // rather than as full paths.
                    outputTarArchive.RootPath = dir;

                    foreach (string file in allFiles)
                    {
                        tarEntry = TarEntry.CreateEntryFromFile(file);
                        outputTarArchive.WriteEntry(tarEntry, true);
                    }

                    // After archiving, the source files are deleted, so the folder keeps the .tar
                    // and any subfolders.
                    foreach (string file in allFiles)
                    {
                        File.Delete(file);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_COMPRESS") + ":\r\n" + e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The archive is closed in the finally block whether or not an error occurred,
                    // before the caller receives the result.
                    if (outputTarArchive != null)
                    {
                        outputTarArchive.CloseArchive();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Exportiert ein Projekt als Zip und als Xml
        /// </summary>
        /// <param name="filename"></param>
        internal bool ProjectZIPXML(string dir, string filename, bool isIPhone)
        {
            // For non-Apple targets the XML is written into the folder first, and the && means the
            // folder is tarred only if serialization succeeded. The XML file therefore ends up
            // inside the archive and is deleted from the folder. Example: folder export\Proj with
            // name "transfer" yields export\Proj\transfer.tar containing transfer.xml.
            if (!isIPhone)
            {
                return projectSerializeXML(dir + "\\" + filename + ".xml") && TarFolder(dir, filename);
            }
            else
            {
                // For Apple targets only the XML is written, with no archive, and the method
                // always reports success.
                IPhone.IPhone.ProjectToIPhoneXml(Project.IPhoneStructure, dir + "\\" + filename + ".xml");
                return true;
            }
        }
        private void SCDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // close stays true unless the user cancels or a save leaves the project still marked
            // as changed.
            bool close = true;
            if (Project != null && Project.Invalidated)
            {
                DialogResult saveResult = System.Windows.Forms.MessageBox.Show(RM.GetString("QUESTION_SAVE_PART1") + " " + Project.Name + " " + RM.GetString("QUESTION_SAVE_PART2"), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (saveResult)
                {
                    // After Yes the save runs, and closing goes on when it succeeded. No leaves the changes unsaved.
                    case DialogResult.Yes:
                        ProjectSave(true);
                        if (Project.Invalidated) { close = false; e.Cancel = true; }
                        break;
                    case DialogResult.Cancel:
                        close = false;
                        e.Cancel = true;
                        break;
                }
            }
            // Shutdown order: stop connections, save settings, delete temporary export folders,
            // then destroy the handle and dispose the form.
            if (close)
            {
                ConnectionsStop();
                Settings.Save();
                DeleteTempFolders();
                this.DestroyHandle();
                Dispose(true);
                // Disconnecting the touch control manager's network services ignores any
                // exception.
                try
                {
                    TouchControlManager.MulticastDisconnect();
                    TouchControlManager.ServerStop();
                    TouchControlManager.SCLanDisconnect();
                }
                catch (Exception) { }
                connection_state_timer.Stop();
                // Removes the start marker value from the current user's registry key; any failure
                // is ignored.
                try
                {
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\AV Daldetor\\IxvaraDesigner2").DeleteValue("DesignerStarted");
                }
                catch (Exception)
                {

                }
                // Mono writes registry changes to disk only seconds later, after the kill below.
                regkey.Flush();
                // Unless a software update is running, the process is killed outright. If Kill
                // throws, the code falls back to Application.Exit.
                if (!SoftwareUpdate)
                {
                    try
                    {
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    catch (Exception)
                    { System.Windows.Forms.Application.Exit(); }
                }

            }
            else
            {
                e.Cancel = true;

            }
        }

        private void tb_network_manager_Click(object sender, EventArgs e)
        {
            // The multicast check timer is paused while the modal network dialog is open and
            // resumed when it closes.
            multicast_check_timer.Enabled = false;
            TouchControlManager.ShowDialog();
            multicast_check_timer.Enabled = true;
        }


        private void cmi_template_properties_Click(object sender, EventArgs e)
        {
            TemplateProperties();
        }

        private void cmi_template_duplicate_Click(object sender, EventArgs e)
        {
            TemplateDuplicate();
        }
        private void TemplateDuplicate()
        {
            try
            {
                // Only the first selected template is duplicated, and only while a project is
                // loaded.
                if (template_pool.SelectedItems.Count > 0 && Project != null)
                {
                    SCObjectTemplate t = ((SCObjectTemplate)(template_pool.SelectedItems[0])).Clone();
                    // The copy is named original + "_" + the index FindUniqueIndex returns for the
                    // prefix "original_" among all template names.
                    t.Name = ((SCObjectTemplate)(template_pool.SelectedItems[0])).Name + "_" + FindUniqueIndex(Project.getAllTemplateNames(), ((SCObjectTemplate)(template_pool.SelectedItems[0])).Name + "_");
                    Project.Templates = SCDesigner.add(Project.Templates, t);
                    UpdateTemplateList();
                    // The list is rebuilt before the new template's item is selected and scrolled
                    // into view, so ListViewItem is read after UpdateTemplateList has run.
                    t.ListViewItem.Selected = true;
                    t.ListViewItem.EnsureVisible();
                    // The project is marked as changed, and any exception is shown in a message
                    // box.
                    InvalidateProject();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cmi_template_delete_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected template is removed; errors are shown to the user.
                if (template_pool.SelectedItems.Count > 0)
                {
                    TemplateRemove((SCObjectTemplate)(template_pool.SelectedItems[0]));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmi_template_save_to_default_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes to PathDefaultTemplates\<name>.tte and asks before overwriting an
                // existing file. With nothing selected, reading SelectedItems[0] throws and the
                // exception message is shown.
                if (!File.Exists(PathDefaultTemplates + "\\" + ((SCObjectTemplate)(template_pool.SelectedItems[0])).Name + ".tte") || (File.Exists(PathDefaultTemplates + "\\" + ((SCObjectTemplate)(template_pool.SelectedItems[0])).Name + ".tte") && System.Windows.Forms.MessageBox.Show(RM.GetString("QUESTION_TEMPLATE_EXISTS"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    TemplateSerialize(((SCObjectTemplate)(template_pool.SelectedItems[0])), PathDefaultTemplates + "\\" + ((SCObjectTemplate)(template_pool.SelectedItems[0])).Name + ".tte");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The default templates are reloaded and the list rebuilt even when saving failed or
            // was declined.
            LoadDefaultTemplates();
            UpdateTemplateList();
        }
        /// <summary>
        /// Datei Menüzeile Hilfe Lizenzinformationen
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowLicenseDialog();
        }
        private void ShowLicenseDialog()
        {
        }
        /// <summary>
        /// Beendet den aktiven Connection Timer
        /// </summary>
        private void ConnectionTimeout_Tick(Object sender, EventArgs e)
        {
            ConnectionsStop();
        }

        #region Touch Control
        #region buttons
        private void tb_send_to_device_Click(object sender, EventArgs e)
        {
            DeviceSendProject();
        }
        private void tb_run_on_device_Click(object sender, EventArgs e)
        {
            DeviceRunProject();
        }
        private void tb_close_on_device_Click(object sender, EventArgs e)
        {
            DeviceEndProject();
        }
        #endregion
        #region context menu
        private void mi_send_to_device_Click(object sender, EventArgs e)
        {
            DeviceSendProject();
        }
		private void DeviceSendProject()
		{
			if (Project != null) {



			    // Reports progress in the status bar before the export folder is prepared.
			    UpdateStatusMethod(RM.GetString("PREPARING_DATA"));
			    if (Project.Invalidated && Project.Password.Length > 0)
			    {
			        Project.Password.Equals(CurrentPassword);
			    }

			    // The export folder is deleted recursively (errors ignored) and recreated, so no
			    // earlier files end up in the archive.
			    string dir = PathProjectExport + "\\" + Project.Name;
			    try {
			    	Directory.Delete(dir, true);
			    } catch (System.Exception)
			    {
			    }
			    
			    Directory.CreateDirectory(dir);
			    // The device manager's projects tab is disabled before the transfer begins.
			    TouchControlManager.tp_tc_projects.Enabled = false;

			    // Exports under the name "transfer". On success the active touch control starts
			    // transferring that folder; otherwise a caching error is shown.
			    if (ProjectZIPXML(dir,  "transfer", Project.IsAppleDevice) )
			    {
                    TouchControlManager.ActiveTouchControl.BeginProjectTransfer(Project,dir);
			    }
			    else
			    {
                    System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_CACHE_PROJECT"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			    }
			}
		}
		private void mi_run_on_device_Click(object sender, EventArgs e) {
			DeviceRunProject();
		}
        private static void DeviceRunProject()
        {
            if (Project != null) {
            	  
            	// The project is started only if the device's project list contains its exact
            	// name; otherwise an error is shown.
            	if(TouchControlManager.ActiveTouchControl.GetAllProjectNames().IndexOf(Project.Name) > -1)
            	{
                    TouchControlManager.ActiveTouchControl.RunProject(Project.Name);
                    
            	}
            	else
            	{
            		 MessageBox.Show(RM.GetString("ERROR_PROJECT_NOT_ON_DEVICE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            	}
            }
        }
		private void mi_close_on_device_Click(object sender, EventArgs e)
		{
			DeviceEndProject();
		}
		static private void DeviceEndProject()
		{

            // Ends the running project on the active touch control, without checking whether a
            // project is loaded.
            TouchControlManager.ActiveTouchControl.EndProject();
		}
		#endregion


        #endregion
		#region website

		private void mi_internet_tc_Click(object sender, EventArgs e) {
			System.Diagnostics.Process.Start("http://www.vendor.example/IXVARA");
		}
		private void mi_internet_tc_download_Click(object sender, EventArgs e) {
			System.Diagnostics.Process.Start("http://www.vendor.example/IXVARA_DOWNLOADS");
		}
		#endregion
        #region Properties

        private string LanguageShort
        {
            // Returns "E" only when Settings exists and Language is exactly "en"; in every other
            // case, including null Settings, it returns "D".
            get { return ((Settings != null && Settings.Language.Equals("en")) ?"E" : "D"); }
        }
        #endregion
    }


}
