/*
 * Records one reversible editor action and replays it in either direction. Each step carries a
 * Type code, an untyped Data array whose layout depends on Type, and a Mode that says which
 * direction the next call to Do takes. Do reverses or reapplies the change to objects, page
 * controls or the project's page list held through SCDesigner, then flips Mode, so successive
 * calls alternate undo and redo. After most changes it switches the page selector to the page that
 * was touched.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace scdesigner
{
    public class SCUndoStep
    {
        public const int TYPE_OBJECT_MOVE = 0;
        public const int TYPE_OBJECT_RESIZE = 1;
        public const int TYPE_OBJECT_INSERT = 2;
        public const int TYPE_OBJECT_REMOVE = 3;
        public const int TYPE_PAGE_INSERT = 4;
        public const int TYPE_PAGE_REMOVE = 5;
        public const int TYPE_TEMPLATE_CHANGE = 6;
        public const int TYPE_OBJECT_SEND_TO_BACK = 7;
        public const int TYPE_OBJECT_BRING_TO_FRONT = 8;
        /// <summary>
        /// TYPE_NEW has no branch in Do, so running such a step changes nothing.
        /// </summary>
        public const int TYPE_NEW = 9;

        /// <summary>
        /// Cut removes objects from a page and paste inserts them, as the remove and insert steps.
        /// </summary>
        public static class UndoActionType
        {
            public const int OBJECT_CUT = TYPE_OBJECT_REMOVE;
            public const int OBJECT_PASTE = TYPE_OBJECT_INSERT;
        }

        /// <summary>
        /// Do acts only when Mode equals MODE_UNDO or MODE_REDO. MODE_NEW and any other value fall
        /// to the default branch and leave the step untouched.
        /// </summary>
        public const int MODE_UNDO = 49;
        public const int MODE_REDO = 50;
        public const int MODE_NEW = 24;

        public SCUndoBuffer Parent = null;
        public int Type;
        /// <summary>
        /// With the four-argument constructor, Mode keeps its default of 0, which matches neither
        /// mode, so Do does nothing until Mode is assigned.
        /// </summary>
        public int Mode;
        public string Text;
        /// <summary>
        /// Layout by Type: a move holds the objects, the start point and the stop point. A resize
        /// holds the object, the old size and the new size. Insert and remove hold the container
        /// control, then the objects. Page steps hold the page. A template change holds the object,
        /// the old template and the new template. Z-order steps hold the object.
        /// </summary>
        public object[] Data = new object[0];

        public SCUndoStep(SCUndoBuffer Parent, int Type, string Text, object[] Data)
        {
            this.Parent = Parent;
            this.Type = Type;
            this.Data = Data;
            this.Text = Text;
        }

        public SCUndoStep(SCUndoBuffer Parent, int Type, string Text, object[] Data, int Mode)
        {
            this.Parent = Parent;
            this.Type = Type;
            this.Data = Data;
            this.Text = Text;
            this.Mode = Mode;
        }

        public void Do()
        {
            switch (Mode)
            {
                case MODE_UNDO:
                    switch (Type)
                    {
                        case TYPE_OBJECT_MOVE:
                            // Only the offset between the two points is used, and every object
                            // shifts by that same delta. Example: start (10,20) and stop (40,25)
                            // give (30,5), so an object at (50,60) returns to (20,55), and redo
                            // moves it back to (50,60).
                            for (int i = 0; i < ((SCObject[])Data[0]).Length; i++)
                            {
                                Point StartPosition = (Point)Data[1];
                                Point StopPosition = (Point)Data[2];

                                int MoveHorizontal = (StopPosition.X - StartPosition.X);
                                int MoveVertical = (StopPosition.Y - StartPosition.Y);

                                ((SCObject[])Data[0])[i].Location = new Point(((SCObject[])Data[0])[i].Location.X - MoveHorizontal, ((SCObject[])Data[0])[i].Location.Y - MoveVertical);
                                ((SCObject[])Data[0])[i].ForceImageRegeneration = true;
                                ((SCObject[])Data[0])[i].Invalidate();
                            }

                            // An empty object array makes index 0 throw, and a parent that isn't
                            // an SCPage fails the cast. Either exception is swallowed, so the move
                            // still counts as undone.
                            try
                            {
                                SelectCorrectPage((SCPage)((SCObject[])Data[0])[0].Parent);
                            }
                            catch (Exception)
                            {
                            }

                            break;
                        // Undo restores the size in Data[1]; redo applies the one in Data[2].
                        case TYPE_OBJECT_RESIZE:
                            ((SCObject)Data[0]).Size = (Size)Data[1];
                            ((SCObject)Data[0]).ForceImageRegeneration = true;
                            ((SCObject)Data[0]).Invalidate();
                            SelectCorrectPage((SCPage)((SCObject)Data[0]).Parent);
                            break;
                        // Undoing an insert detaches the objects from their container. The
                        // instances stay in Data, so redo can add the same ones back.
                        case TYPE_OBJECT_INSERT:
                            for (int i = 0; i < ((SCObject[])Data[1]).Length; i++)
                            {
                                ((Control)Data[0]).Controls.Remove((Control)((SCObject[])Data[1])[i]);
                            }
                            SelectCorrectPage((SCPage)Data[0]);
                            break;
                        // Reattached objects are flagged for image regeneration and invalidated so
                        // they repaint.
                        case TYPE_OBJECT_REMOVE:
                            for (int i = 0; i < ((SCObject[])Data[1]).Length; i++)
                            {
                                ((Control)Data[0]).Controls.Add((Control)((SCObject[])Data[1])[i]);
                                ((SCObject[])Data[1])[i].ForceImageRegeneration = true;
                                ((SCObject[])Data[1])[i].Invalidate();
                            }
                            SelectCorrectPage((SCPage)Data[0]);
                            break;
                        case TYPE_PAGE_INSERT:
                            // Page steps edit the project's page array, then rebuild the page
                            // selectors so the list matches it.
                            SCDesigner.Project.Pages = SCDesigner.remove(SCDesigner.Project.Pages, (SCPage)Data[0]);
                            SCDesigner.App.UpdatePageSelectors();
                            break;
                        // After restoring a page, the selector moves to the last index of the page
                        // array.
                        case TYPE_PAGE_REMOVE:
                            SCDesigner.Project.Pages = SCDesigner.add(SCDesigner.Project.Pages, (SCPage)Data[0]);
                            SCDesigner.App.UpdatePageSelectors();
                            //move to new page
                            SCDesigner.App.project_pageselector.SelectedIndex = SCDesigner.Project.Pages.Length - 1;

                            break;
                        case TYPE_TEMPLATE_CHANGE:
                            ((SCObject)Data[0]).Template = (SCObjectTemplate)Data[1];
                            break;
                        // Each z-order change is reversed with the opposite call: undoing a
                        // send-to-back brings the object to the front, and vice versa.
                        case TYPE_OBJECT_SEND_TO_BACK:
                            ((SCObject)Data[0]).BringToFront();
                            break;
                        case TYPE_OBJECT_BRING_TO_FRONT:
                            ((SCObject)Data[0]).SendToBack();
                            break;
                        default: break;
                    }
                    // Flipping Mode after the branch makes the next Do redo what was just undone.
                    Mode = MODE_REDO;
                    break;
                case MODE_REDO:
                    switch (Type)
                    {
                        case TYPE_OBJECT_MOVE:
                            // Redo adds the same stop-minus-start delta that undo subtracted.
                            for (int i = 0; i < ((SCObject[])Data[0]).Length; i++)
                            {
                                Point StartPosition = (Point)Data[1];
                                Point StopPosition = (Point)Data[2];

                                int MoveHorizontal = (StopPosition.X - StartPosition.X);
                                int MoveVertical = (StopPosition.Y - StartPosition.Y);

                                ((SCObject[])Data[0])[i].Location = new Point(((SCObject[])Data[0])[i].Location.X + MoveHorizontal, ((SCObject[])Data[0])[i].Location.Y + MoveVertical);
                            }
                            try
                            {
                                SelectCorrectPage((SCPage)((SCObject[])Data[0])[0].Parent);
                            }
                            catch (Exception)
                            {
                            }

                            break;
                        case TYPE_OBJECT_RESIZE:
                            ((SCObject)Data[0]).Size = (Size)Data[2];
                            SelectCorrectPage((SCPage)((SCObject)Data[0]).Parent);
                            break;
                        case TYPE_OBJECT_INSERT:
                            for (int i = 0; i < ((SCObject[])Data[1]).Length; i++)
                            {
                                ((Control)Data[0]).Controls.Add((Control)((SCObject[])Data[1])[i]);
                            }
                            SelectCorrectPage((SCPage)Data[0]);
                            break;
                        case TYPE_OBJECT_REMOVE:
                            for (int i = 0; i < ((SCObject[])Data[1]).Length; i++)
                            {
                                ((Control)Data[0]).Controls.Remove((Control)((SCObject[])Data[1])[i]);
                            }
                            SelectCorrectPage((SCPage)Data[0]);
                            break;
                        case TYPE_PAGE_INSERT:
                            SCDesigner.Project.Pages = SCDesigner.add(SCDesigner.Project.Pages, (SCPage)Data[0]);
                            SCDesigner.App.UpdatePageSelectors();
                            //move to new page
                            SCDesigner.App.project_pageselector.SelectedIndex = SCDesigner.Project.Pages.Length - 1;

                            break;
                        case TYPE_PAGE_REMOVE:
                            SCDesigner.Project.Pages = SCDesigner.remove(SCDesigner.Project.Pages, (SCPage)Data[0]);
                            SCDesigner.App.UpdatePageSelectors();
                            break;
                        case TYPE_TEMPLATE_CHANGE:
                            ((SCObject)Data[0]).Template = (SCObjectTemplate)Data[2];
                            break;
                        case TYPE_OBJECT_SEND_TO_BACK:
                            ((SCObject)Data[0]).SendToBack();
                            break;
                        case TYPE_OBJECT_BRING_TO_FRONT:
                            ((SCObject)Data[0]).BringToFront();
                            break;
                        default: break;
                    }
                    // Returns to undo mode, so the step can be undone again.
                    Mode = MODE_UNDO;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Switches the page selector to the given page so the view shows the page the step
        /// changed. Array.IndexOf gives -1 for a page not in the project, including null, which
        /// leaves the selection alone, as does a page that is already active. Example: a page at
        /// index 2 while index 0 is active sets SelectedIndex to 2.
        /// </summary>
        private void SelectCorrectPage(SCPage page)
        {
            if (Array.IndexOf(SCDesigner.Project.Pages, page) != SCDesigner.Project.ActivePageIndex && Array.IndexOf(SCDesigner.Project.Pages, page) != -1)
                SCDesigner.App.project_pageselector.SelectedIndex = Array.IndexOf(SCDesigner.Project.Pages, page);
        }
    }
}
