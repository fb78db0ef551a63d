/*
 * Shows one page of a project as a design surface and lets the user build it. It turns the page's
 * stored control descriptions into live child controls and draws a cached background with an
 * optional grid. It also handles rubber-band selection, click-to-draw creation, drag-and-drop from
 * palettes and the project tree, deletion, and page navigation from a context menu. AddControl and
 * RemoveControl change the children and props.Controls together and record undo steps. Changes
 * flow upward through CallPageChangedEvent, and allowChangeEvents holds back change events from
 * children between a left mouse press and its release.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using SharedLibrary.Code;
using SharedLibrary.Code.Templates;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using SharedLibrary.Components;
using SCDesigner.App.AppCode;
using static SCDesigner.App.AppCode.TCUndoBuffer;
using SCDesigner.App.TCForms;
using SCDesigner.App.TCControls;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// Most setters below follow one pattern: compare with the current value, write into the
    /// template or props, set ForceImageRegeneration, invalidate, and raise the change event
    /// without a tree refresh.
    /// </summary>
    [Serializable]
    public class SCPage : Panel, IDisposable
    {
        /// <summary>
        /// Set false by a mouse press and back to true by MouseUp, so children moved or resized
        /// during a drag do not raise a page change for every mouse step; obj_ChangedEvent checks
        /// it.
        /// </summary>
        private bool allowChangeEvents = true;
        /// <summary>
        /// Where the current left press started, in displayed (zoomed) client pixels; snapped to
        /// the grid when a drawing tool is active and the grid is shown.
        /// </summary>
        private Point mouseStartLocation = new Point(0, 0);
        /// <summary>
        /// Rubber-band rectangle in client pixels; all zeros means there is none, and OnPaint draws
        /// it only when both width and height are positive.
        /// </summary>
        private Rectangle selectRectangle = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Children whose HasConditionsToCheck is true, rebuilt by UpdateConditionedControls; the
        /// list object is replaced rather than cleared, so anyone holding the old list keeps the
        /// old contents.
        /// </summary>
        public List<SCObject> ConditionedControls = new List<SCObject>();

        public delegate void Changed();
        /// <summary>
        /// Raised whenever the page design changes; handlers are not told what changed.
        /// </summary>
        public event Changed ChangedEvent;

        /// <summary>
        /// Nothing happens when no one subscribes to ChangedEvent: the redraw, the project's
        /// Invalidated flag and the tree refresh all sit inside the null check. Pass true when
        /// names or the set of controls change, since only then is the controls tree rebuilt.
        /// </summary>
        internal void CallPageChangedEvent(bool updateControlsTree)
        {
            if (ChangedEvent != null)
            {
                ChangedEvent.Invoke();
                // The page is redrawn with its elements, so a changed design shows on them at once.
                Invalidate(true);
                Program.CurrentProject.Invalidated = true;
                if (updateControlsTree)
                {
                    Program.MainApplication.UpdateTreeViewControls();
                }
            }
        }
        /// <summary>
        /// Builds a page from a fresh PageProperties through the main constructor.
        /// </summary>
        public SCPage() : this(new PageProperties())
        {
        }

        /// <summary>
        /// Starts true so the first OnPaint builds the background; each setter that changes the
        /// look sets it again, and OnPaint clears it after rebuilding.
        /// </summary>
        public bool ForceImageRegeneration = true;
        /// <summary>
        /// Cached result of props.CreateBackgroundImage, stretched over the page on each paint;
        /// when null, the background draw is skipped.
        /// </summary>
        public Image GeneratedBackgroundImage;

        /// <summary>
        /// Container that owns the context menu created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem itemPagePrev;
        private ToolStripMenuItem itemPageNext;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem itemPaste;
        private ToolStripMenuItem itemDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem itemPageAdd;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem itemPageGoTo;
        private ToolStripMenuItem itemCopyDesign;
        private ToolStripMenuItem itemSetAsStartpage;
        /// <summary>
        /// Selection fill: alpha is 255 * 30 / 100, which integer division makes 76, about 30 %
        /// opacity over the same blue the outline pen uses.
        /// </summary>
        private SolidBrush brush = new SolidBrush(Color.FromArgb(255 * 30 / 100, 49, 106, 197));
        private Pen pen = new Pen(Color.FromArgb(255, 49, 106, 197));

        /// <summary>
        /// Builds the live page from stored properties: each ControlProperties subtype is matched
        /// to its SC control, and a description that matches none is skipped. Errors are shown in a
        /// message box instead of being thrown, so the page object still exists with whatever state
        /// it had reached.
        /// </summary>
        public SCPage(PageProperties props)
        {
            try
            {
                Initialize();
                // Opaque together with painting only in WM_PAINT stops Windows from erasing the
                // background, and OptimizedDoubleBuffer draws into a buffer first; with the empty
                // OnPaintBackground, OnPaint alone paints the surface.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();
                // props must be set before the loop and before anything that reads Template or
                // props.
                this.props = props;
                // This size from props is replaced by the project resolution below; the stored
                // design size stays reachable through RealSize.
                Width = props.Size.Width;
                Height = props.Size.Height;
                // Children are collected first and added in one call, keeping the order of
                // props.Controls in Controls.
                List<Control> ctrls = new List<Control>();
                for (int i = 0; i < props.Controls.Count; i++)
                {
                    ControlProperties obj = props.Controls[i];
                    SCObject myobj = null;
                    if (obj is ControlPropertiesButton)
                    {
                        myobj = new SCButton((ControlPropertiesButton)obj);
                    }
                    else if (obj is ControlPropertiesChart)
                    {
                        myobj = new SCChart((ControlPropertiesChart)obj);
                    }
                    else if (obj is ControlPropertiesFader)
                    {
                        myobj = new SCFader((ControlPropertiesFader)obj);
                    }
                    else if (obj is ControlPropertiesIndicator)
                    {
                        myobj = new SCIndicator((ControlPropertiesIndicator)obj);
                    }
                    else if (obj is ControlPropertiesKeyboard)
                    {
                        myobj = new SCKeyboard((ControlPropertiesKeyboard)obj);
                    }
                    else if (obj is ControlPropertiesLabel)
                    {
                        myobj = new SCLabel((ControlPropertiesLabel)obj);
                    }
                    else if (obj is ControlPropertiesMedia)
                    {
                        myobj = new SCMedia((ControlPropertiesMedia)obj);
                    }
                    else if (obj is ControlPropertiesStatusbar)
                    {
                        myobj = new SCStatusBar((ControlPropertiesStatusbar)obj);
                    }
                    else if (obj is ControlPropertiesTextfield)
                    {
                        myobj = new SCTextfield((ControlPropertiesTextfield)obj);
                    }
                    else if (obj is ControlPropertiesWebbrowser)
                    {
                        myobj = new SCWebBrowser((ControlPropertiesWebbrowser)obj);
                    }
                    else if (obj is ControlPropertiesDesignbed)
                    {
                        myobj = new SCDesignBed((ControlPropertiesDesignbed)obj);
                    }
                    if (myobj != null)
                    {
                        // A control with ShowInDesignView false is still created and added, only
                        // invisible in the designer. Each child's change event is routed through
                        // obj_ChangedEvent so drags can hold it back.
                        myobj.Name = obj.Name;
                        myobj.Visible = obj.ShowInDesignView;
                        myobj.ChangedEvent += new SCObject.Changed(obj_ChangedEvent);
                        ctrls.Add(myobj);
                    }
                }
                Controls.AddRange(ctrls.ToArray());
                // The displayed size follows the project resolution, or the program default when
                // no project is loaded; it goes through the new Size setter, which also rescales
                // every child.
                if (Program.CurrentProject != null)
                {
                    Size = Program.CurrentProject.Properties.Resolution;
                }
                else
                {
                    Size = Program.Settings.DefaultResolution;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetType() + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the panel and all its children bottom to top in one
        /// double-buffered pass, which reduces flicker while controls are dragged over the page.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;// WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Stored design of the page; most properties of this class read or write it or its
        /// Template.
        /// </summary>
        PageProperties props;
        /// <summary>
        /// Replacing the whole properties object does not rebuild the child controls; only the
        /// background is regenerated and the change event raised.
        /// </summary>
        public PageProperties Properties
        {
            get { return props; }
            set
            {
                props = value;
                ForceImageRegeneration = true;
                Invalidate();
                CallPageChangedEvent(false);
            }
        }

        /// <summary>
        /// The getter is null-safe, but the setter and the background properties below require
        /// props and its template to exist.
        /// </summary>
        public PageTemplate Template
        {
            get
            {
                if (props != null)
                {
                    return props.Template;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                props.Template = value;
                ForceImageRegeneration = true;
                Invalidate();
                CallPageChangedEvent(false);
            }
        }

        /// <summary>
        /// Like the other background properties, it requires a template and does nothing when the
        /// value is unchanged.
        /// </summary>
        public PageTemplate.BgType BackgroundType
        {
            get
            {
                return Template.BackgroundType;
            }
            set
            {
                if (Template.BackgroundType != value)
                {
                    Template.BackgroundType = value;
                    ForceImageRegeneration = true;
                    Invalidate();
                    CallPageChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// While a template exists, the visible back colour is its BackColor1, and base.BackColor
        /// only mirrors it.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                if (Template != null)
                {
                    return Template.BackColor1;
                }
                else
                {
                    return base.BackColor;
                }
            }
            // Without a template, only a changed, non-transparent colour is applied; an exception
            // from the base setter is ignored, and the change is still reported. Any applied
            // change rebuilds the background.
            set
            {
                bool updated = false;
                if (Template != null)
                {
                    if (BackColor != value || value != Color.Transparent)
                    {
                        base.BackColor = Template.BackColor1 = value;
                        updated = true;
                    }
                }
                else
                {
                    if (base.BackColor != value && value != Color.Transparent)
                    {
                        try
                        {
                            base.BackColor = value;
                        }
                        catch (System.Exception) { }
                        updated = true;
                    }
                }
                if (updated)
                {
                    ForceImageRegeneration = true;
                    Invalidate();
                    CallPageChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Unchanged and transparent values are ignored; a real change forces the background to be
        /// rebuilt on the next paint.
        /// </summary>
        public Color BackColor2
        {
            get
            {
                return Template.BackColor2;
            }
            set
            {
                if (Template.BackColor2 != value && value != Color.Transparent)
                {
                    Template.BackColor2 = value;
                    ForceImageRegeneration = true;
                    Invalidate();
                    CallPageChangedEvent(false);
                }
            }
        }

        public LinearGradientMode BackgroundGradient
        {
            get
            {
                return Template.BackgroundGradient;
            }
            set
            {
                if (Template.BackgroundGradient != value)
                {
                    Template.BackgroundGradient = value;
                    ForceImageRegeneration = true;
                    Invalidate();
                    CallPageChangedEvent(false);
                }
            }
        }

        public PageTemplate.BgMode BackgroundImageMode
        {
            get
            {
                return Template.BackgroundImageMode;
            }
            set
            {
                if (Template.BackgroundImageMode != value)
                {
                    Template.BackgroundImageMode = value;
                    ForceImageRegeneration = true;
                    Invalidate();
                    CallPageChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Reads from the template only while a project is loaded, so a page shown before any
        /// project exists falls back to the panel's own image. The setter writes both, keeping them
        /// equal, and requires Template to be set.
        /// </summary>
        public override Image BackgroundImage
        {
            get
            {
                if (Program.CurrentProject != null && Template != null)
                {
                    return Template.BackgroundImage;
                }
                else
                {
                    return base.BackgroundImage;
                }
            }
            set
            {
                if (Template.BackgroundImage != value)
                {
                    Template.BackgroundImage = value;
                    base.BackgroundImage = value;
                    ForceImageRegeneration = true;
                    Invalidate();
                    CallPageChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// True when the project's active page index equals its StartPageIndex. Only true is acted
        /// on: it stores the active index as the start index and raises a change, while false
        /// leaves the start page as it is.
        /// </summary>
        public bool IsStartPage
        {
            get
            {
                return (Program.CurrentProject.ActivePageIndex == Program.CurrentProject.Properties.StartPageIndex);
            }
            set
            {
                if (value && !IsStartPage)
                {
                    Program.CurrentProject.Properties.StartPageIndex = Program.CurrentProject.ActivePageIndex;
                    CallPageChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Passes straight through to props; no change event is raised here.
        /// </summary>
        public int RemoteIndex
        {
            get
            {
                return props.RemoteIndex;
            }
            set
            {
                props.RemoteIndex = value;
            }
        }

        /// <summary>
        /// Stored with the page properties; like RemoteIndex, it raises no change event.
        /// </summary>
        public string Password
        {
            get { return props.Password; }
            set { props.Password = value; }
        }

        /// <summary>
        /// Declared again on this class and works on props.Name only, so the WinForms name of the
        /// panel is not touched. With a project loaded, a name the project reports as unavailable
        /// is dropped without any message. An accepted rename raises the change event with a tree
        /// refresh.
        /// </summary>
        public string Name
        {
            get { return props.Name; }
            set
            {
                if (props.Name != value)
                {
                    if (Program.CurrentProject != null)
                    {
                        if (Program.CurrentProject.IsPageNameAvailable(value))
                        {
                            props.Name = value;
                            CallPageChangedEvent(true);
                        }
                    }
                    else
                    {
                        props.Name = value;
                        CallPageChangedEvent(true);
                    }
                }
            }
        }

        /// <summary>
        /// Design size in unzoomed units, kept in props, while Size is the on-screen size. With
        /// props present, the setter changes only the stored value and not the panel.
        /// </summary>
        public Size RealSize
        {
            get
            {
                if (props != null)
                {
                    return props.Size;
                }
                else
                {
                    return Size;
                }
            }
            set
            {
                if (props != null)
                {
                    props.Size = value;
                    return;
                }
                Size = value;
            }
        }

        /// <summary>
        /// Hides Control.Size. Setting it through this type also recalculates each child's zoomed
        /// size and location, but code that holds the page as a Control or Panel sets base.Size and
        /// skips that step. Every child must be an SCObject.
        /// </summary>
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
                foreach (Control ctrl in Controls)
                {
                    ((SCObject)ctrl).UpdateZoomedSize();
                    ((SCObject)ctrl).UpdateZoomedLocation();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Built fresh on each read by scanning Controls from the front of the z-order; adding to
        /// or clearing the returned list changes no selection.
        /// </summary>
        public List<SCObject> SelectedObjects
        {
            get
            {
                List<SCObject> objs = new List<SCObject>();
                foreach (Control obj in Controls)
                {
                    if (obj is SCObject && ((SCObject)obj).Selected)
                    {
                        objs.Add((SCObject)obj);
                    }
                }
                return objs;
            }
        }
        /// <summary>
        /// Select objects by groupname
        /// </summary>
        public void SelectGroupObjects(String groupname)
        {
            foreach (SCObject obj in Controls)
            {
                if (obj.GroupName.Equals(groupname))
                {
                    if (obj.ShowInDesignView)
                    {
                        obj.Selected = true;
                    }
                    else
                    {
                        obj.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the two lists in step: BringToFront moves the control to index 0 of Controls, the
        /// front of the z-order, and its properties are inserted at index 0 of props.Controls to
        /// match. The change event is raised only together with the undo step; callers passing
        /// false raise it themselves.
        /// </summary>
        public void AddControl(Control c, bool addToUndoBuffer)
        {
            // Marks the project as changed even when no undo step is recorded.
            Program.CurrentProject.Invalidated = true;
            if (c is SCObject)
            {
                // The WinForms name follows the stored control name.
                c.Name = ((SCObject)c).Properties.Name;
            }
            Controls.Add(c);
            c.BringToFront();
            if (c is SCObject)
            {
                ((SCObject)c).ChangedEvent += new SCObject.Changed(obj_ChangedEvent);
                props.Controls.Insert(0, ((SCObject)c).Properties);
            }
            if (addToUndoBuffer)
            {
                Program.UndoBuffer.AddStep(
                    new TCUndoBuffer.TCUndoStep(
                        TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsInserted,
                        new List<object>() { 
                            Program.CurrentProject.ActivePageIndex,
                            new List<ControlProperties>() { ((SCObject)c).Properties }
                        }
                    )
                );
                CallPageChangedEvent(true);
            }
        }
        /// <summary>
        /// A control that any page still refers to is never removed. Instead the user sees the list
        /// of usages, and false is returned.
        /// </summary>
        public bool RemoveControl(Control c, bool addToUndoBuffer)
        {
            List<string> pageusages = Program.CurrentProject.ControlUsage(((SCObject)c).Properties);
            if (pageusages.Count == 0)
            {
                Program.CurrentProject.Invalidated = true;
                // The index is read before removal so the undo step can record where the
                // properties sat; removing the second of three controls, for example, records
                // position 1.
                int position = props.Controls.IndexOf(((SCObject)c).Properties);
                if (c is SCObject)
                {
                    ((SCObject)c).ChangedEvent -= new SCObject.Changed(obj_ChangedEvent);
                    props.Controls.Remove(((SCObject)c).Properties);
                }
                Controls.Remove(c);
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(
                        new TCUndoBuffer.TCUndoStep(
                            TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsRemoved,
                            new List<object>() { 
                                Program.CurrentProject.ActivePageIndex,
                                new List<ControlProperties>() { ((SCObject)c).Properties },
                                new List<int>() { position }
                            }
                        )
                    );
                    CallPageChangedEvent(true);
                }
                return true;
            }
            else
            {
                // The message starts with the localized error text and a blank line, then lists
                // one usage per line.
                string pageusagetext = RM.GetString("ERROR_CANNOT_DELETE_CONTROL_USED") + "\r\n\r\n";
                foreach (string str in pageusages)
                {
                    pageusagetext += str + "\r\n";
                }
                MessageBox.Show(pageusagetext);
                return false;
            }
        }
        /// <summary>
        /// Clears the selection on every SCObject child; other child types are passed over.
        /// </summary>
        public void UnselectAllObjects()
        {
            foreach (Control c in Controls)
            {
                if (c is SCObject)
                {
                    ((SCObject)c).Selected = false;
                }
            }
        }

        /// <summary>
        /// Selects every child that is visible in design view and deselects hidden ones. It then
        /// focuses the first visible child in Controls order, which is the front-most one.
        /// </summary>
        public void SelectAllObjects()
        {
            this.SelectedObjects.Clear();
            foreach (SCObject obj in Controls)
            {
                if (obj.ShowInDesignView)
                {
                    obj.Selected = true;
                }
                else
                {
                    obj.Selected = false;
                }
            }
            if (Controls.Count > 0)
            {
                // With children [hidden, hidden, shown], the loop stops at index 2 and that
                // control gets the focus.
                int i = 0;
                SCObject obj = (SCObject)Controls[i];
                // If every child is hidden, the page itself takes the focus.
                while (!obj.ShowInDesignView && i < Controls.Count - 1)
                {
                    i++;
                    obj = (SCObject)Controls[i];
                }
                Program.CurrentProject.FocusedItem = obj.ShowInDesignView ? (object)obj : this;
                this.Invalidate(true);
                Program.MainApplication.UpdateTreeViewControls();
            }
        }

        /// <summary>
        /// Wires the page's own mouse, key and drag handlers once. TCPage_MouseMove is not among
        /// them: it is attached for each left press and removed when the move ends. Errors are
        /// shown rather than thrown.
        /// </summary>
        protected void Initialize()
        {
            try
            {
                InitializeComponent();
                this.Click += new EventHandler(TCPage_Click);
                this.MouseDown += new MouseEventHandler(TCPage_MouseDown);
                this.MouseUp += new MouseEventHandler(TCPage_MouseUp);
                this.MouseEnter += new EventHandler(TCPage_MouseEnter);
                this.MouseLeave += new EventHandler(TCPage_MouseLeave);
                this.KeyUp += new KeyEventHandler(SCPage_KeyUp);
                // AllowDrop must be true for DragEnter and DragDrop to fire at all.
                this.AllowDrop = true;
                this.DragDrop += new DragEventHandler(TCPage_DragDrop);
                this.DragEnter += new DragEventHandler(TCPage_DragEnter);
                this.DragOver += new DragEventHandler(TCPage_DragOver);
                this.Location = new Point(0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetType() + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete removes the selected controls as one undo step, or the whole active page when
        /// nothing is selected. Ctrl+V pastes, and F6, F7 and F8 call SendToDevice, StartOnDevice
        /// and, when an active entity exists, EndProject.
        /// </summary>
        void SCPage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                List<SCObject> objs = Program.CurrentProject.ActivePage.SelectedObjects;
                if (objs.Count > 0)
                {
                    List<ControlProperties> objsprops = new List<ControlProperties>();
                    List<int> positions = new List<int>();
                    foreach (SCObject obj in Program.CurrentProject.ActivePage.SelectedObjects)
                    {
                        // Controls with LockPositionAndSize set are not deleted.
                        if (!obj.LockPositionAndSize)
                        {
                            // Each entry goes to the front of both lists, and each index is taken
                            // after the earlier removals. For selected A and C in [A, B, C], A is
                            // at 0 and goes, leaving [B, C], so C is then at 1. The lists read [C,
                            // A] and [1, 0], and inserting them back in that order (C at 1 into
                            // [B], then A at 0) rebuilds [A, B, C].
                            objsprops.Insert(0, obj.Properties);
                            positions.Insert(0, Program.CurrentProject.ActivePage.Properties.Controls.IndexOf(obj.Properties));
                            // RemoveControl records no step of its own here. When it refuses
                            // because the control is still in use, the entries just inserted are
                            // taken back off.
                            if (!Program.CurrentProject.ActivePage.RemoveControl(obj, false))
                            {
                                objsprops.RemoveAt(0);
                                positions.RemoveAt(0);
                            }
                        }
                    }
                    // All removals form one undo step, and no step is recorded when every control
                    // was kept.
                    if (objsprops.Count > 0)
                    {
                        Program.UndoBuffer.AddStep(
                            new TCUndoBuffer.TCUndoStep(
                                TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsRemoved,
                                new List<object>() { 
                                Program.CurrentProject.ActivePageIndex,
                                objsprops,
                                positions
                            }
                            )
                        );
                    }
                    // Focus moves to the page, since the focused control may have been removed.
                    Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
                }
                else
                {
                    // With nothing selected, Delete takes the same path as the context menu's
                    // delete item and removes the active page.
                    itemDelete_Click(null, null);
                }
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                Program.CurrentProject.Paste();
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
            }
            else if (e.KeyCode == Keys.F6)
            {
                Program.MainApplication.SendToDevice();
            }
            else if (e.KeyCode == Keys.F7)
            {
                Program.MainApplication.StartOnDevice();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (Program.ActiveIxvaraEntity != null)
                {
                    Program.ActiveIxvaraEntity.EndProject();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context menu and its submenus are windows of their own even while hidden; they go
            // with the page.
            if (disposing)
            {
                itemPageGoTo.DropDown.Dispose();
                itemCopyDesign.DropDown.Dispose();
                contextMenuStrip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Menu set-up in designer style: item texts and other settings come from the resource file
        /// through ApplyResources. itemPageGoTo and itemCopyDesign get no click handler because
        /// their submenus are filled in contextMenuStrip_Opening.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCPage));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemPagePrev = new System.Windows.Forms.ToolStripMenuItem();
            this.itemPageNext = new System.Windows.Forms.ToolStripMenuItem();
            this.itemPageGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.itemPageAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.itemCopyDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itemSetAsStartpage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemPagePrev,
            this.itemPageNext,
            this.itemPageGoTo,
            this.toolStripSeparator1,
            this.itemPaste,
            this.itemDelete,
            this.toolStripSeparator2,
            this.itemPageAdd,
            this.itemCopyDesign,
            this.toolStripSeparator3,
            this.itemSetAsStartpage});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // itemPagePrev
            // 
            this.itemPagePrev.Image = global::SCDesigner.Properties.Resources.arrow2_left_blue;
            this.itemPagePrev.Name = "itemPagePrev";
            resources.ApplyResources(this.itemPagePrev, "itemPagePrev");
            this.itemPagePrev.Click += new System.EventHandler(this.itemPagePrev_Click);
            // 
            // itemPageNext
            // 
            this.itemPageNext.Image = global::SCDesigner.Properties.Resources.arrow2_right_blue;
            this.itemPageNext.Name = "itemPageNext";
            resources.ApplyResources(this.itemPageNext, "itemPageNext");
            this.itemPageNext.Click += new System.EventHandler(this.itemPageNext_Click);
            // 
            // itemPageGoTo
            // 
            this.itemPageGoTo.Name = "itemPageGoTo";
            resources.ApplyResources(this.itemPageGoTo, "itemPageGoTo");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // itemPaste
            // 
            this.itemPaste.Image = global::SCDesigner.Properties.Resources.paste1;
            this.itemPaste.Name = "itemPaste";
            resources.ApplyResources(this.itemPaste, "itemPaste");
            this.itemPaste.Click += new System.EventHandler(this.itemPaste_Click);
            // 
            // itemDelete
            // 
            this.itemDelete.Image = global::SCDesigner.Properties.Resources.delete1;
            this.itemDelete.Name = "itemDelete";
            resources.ApplyResources(this.itemDelete, "itemDelete");
            this.itemDelete.Click += new System.EventHandler(this.itemDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // itemPageAdd
            // 
            this.itemPageAdd.Image = global::SCDesigner.Properties.Resources.add2;
            this.itemPageAdd.Name = "itemPageAdd";
            resources.ApplyResources(this.itemPageAdd, "itemPageAdd");
            this.itemPageAdd.Click += new System.EventHandler(this.itemPageAdd_Click);
            // 
            // itemCopyDesign
            // 
            this.itemCopyDesign.Name = "itemCopyDesign";
            resources.ApplyResources(this.itemCopyDesign, "itemCopyDesign");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // itemSetAsStartpage
            // 
            this.itemSetAsStartpage.Name = "itemSetAsStartpage";
            resources.ApplyResources(this.itemSetAsStartpage, "itemSetAsStartpage");
            this.itemSetAsStartpage.Click += new System.EventHandler(this.itemSetAsStartpage_Click);
            // 
            // SCPage
            // 
            this.ContextMenuStrip = this.contextMenuStrip;
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Empty so that no separate erase happens before OnPaint, which covers the whole surface
        /// itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Draws three layers. First comes the cached background, stretched to the displayed Size
        /// so zoom scales it, then the project grid image when ShowGrid is on, then the translucent
        /// rubber band. The background is rebuilt only when ForceImageRegeneration is set, so
        /// ordinary repaints reuse the cached image.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (ForceImageRegeneration)
            {
                GeneratedBackgroundImage = props.CreateBackgroundImage();
                ForceImageRegeneration = false;
            }
            if (GeneratedBackgroundImage != null)
            {
                e.Graphics.DrawImage(GeneratedBackgroundImage, 0, 0, Size.Width, Size.Height);
            }
            // Requires a loaded project; the grid image is also stretched to the page size.
            if (Program.CurrentProject.ShowGrid)
            {
                e.Graphics.DrawImage(Program.CurrentProject.GridImage, 0, 0, Size.Width, Size.Height);
            }
            if (selectRectangle.Width > 0 && selectRectangle.Height > 0)
            {
                e.Graphics.FillRectangle(brush, selectRectangle);
                e.Graphics.DrawRectangle(pen, selectRectangle);
            }
        }

        /// <summary>
        /// Child changes that arrive during a drag are dropped, not queued; EndMoveOperation raises
        /// one page change afterwards when a drawing tool was in use.
        /// </summary>
        void obj_ChangedEvent(bool updateControlsTree)
        {
            if (allowChangeEvents)
            {
                CallPageChangedEvent(updateControlsTree);
            }
        }

        /// <summary>
        /// Finishes a press, drag and release. It raises the held-back change when a drawing tool
        /// was used, keeps the crosshair and tool in repeat mode or else returns to the pointer,
        /// detaches the MouseMove handler, wipes any rubber band and focuses the first selected
        /// control.
        /// </summary>
        private void EndMoveOperation()
        {
            if (Program.MainApplication.SelectedDrawObjectType != ObjectType.Pointer)
            {
                CallPageChangedEvent(false);
            }
            if (Program.MainApplication.SelectedForRepeatOperation)
            {
                this.Cursor = Cursors.Cross;
            }
            else
            {
                Program.MainApplication.SelectedDrawObjectType = ObjectType.Pointer;
                this.Cursor = Cursors.Default;
            }
            // This pairs with the += in TCPage_MouseDown; without it, every press would add
            // another handler and each mouse step would run several times.
            this.MouseMove -= new MouseEventHandler(TCPage_MouseMove);
            if (selectRectangle.X != 0 || selectRectangle.Y != 0 || selectRectangle.Width != 0 || selectRectangle.Height != 0)
            {
                selectRectangle = new Rectangle(0, 0, 0, 0);
                Invalidate();
            }
            // SelectedObjects is rebuilt on each access, and its first entry is the front-most
            // selected child.
            if (SelectedObjects != null && SelectedObjects.Count > 0)
            {
                Program.CurrentProject.FocusedItem = SelectedObjects[0];
                Invalidate();
                Program.MainApplication.UpdateTreeViewControls();
            }
        }

        /// <summary>
        /// Set when the current press selected or created something, so the Click that follows the
        /// release does not clear that selection again.
        /// </summary>
        private bool objectsSelected;
        /// <summary>
        /// Walks from the last index to the first. Controls index 0 is the front-most child, so the
        /// rearmost one is added first. Every child is cast to SCObject.
        /// </summary>
        private void UpdateConditionedControls()
        {
            ConditionedControls = new List<SCObject>();
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (((SCObject)Controls[i]).HasConditionsToCheck)
                {
                    ConditionedControls.Add((SCObject)Controls[i]);
                }
            }
        }

        /// <summary>
        /// Shows a crosshair while a drawing tool other than the pointer is chosen.
        /// </summary>
        void TCPage_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            if (Program.MainApplication.SelectedDrawObjectType != ObjectType.Pointer)
            {
                this.Cursor = Cursors.Cross;
            }
        }

        void TCPage_MouseLeave(object sender, EventArgs e)
        {
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.EndMoveOperation();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns child change events back on, after TCPage_MouseDown switched them off, then
        /// finishes the move.
        /// </summary>
        void TCPage_MouseUp(object sender, MouseEventArgs e)
        {
            this.allowChangeEvents = true;
            this.EndMoveOperation();
        }

        /// <summary>
        /// Any button press turns child change events off, but only the left button starts a drag:
        /// it records the start point and attaches TCPage_MouseMove. With a drawing tool chosen, a
        /// control of that type is created at once at its minimum size, and the mouse moves that
        /// follow can resize it.
        /// </summary>
        void TCPage_MouseDown(object sender, MouseEventArgs e)
        {
            allowChangeEvents = false;
            if (e.Button == MouseButtons.Left)
            {
                objectsSelected = false;
                mouseStartLocation = new Point(e.X, e.Y);
                Point l = new Point();
                this.MouseMove += new MouseEventHandler(TCPage_MouseMove);
                if (Program.MainApplication.SelectedDrawObjectType != ObjectType.Pointer)
                {
                    double zoomValue = (double)Program.CurrentProject.ZoomValue / 100d; ;
                    if (Program.CurrentProject.ShowGrid)
                    {
                        Point gridPoint = new Point();
                        Point gridOffset = new Point();
                        Size gridSize = Program.CurrentProject.GridSize;
                        // Snaps to the nearest grid line, and Math.Round rounds halves to even.
                        // With a 10-pixel grid, X = 37 gives 3.7, rounded to 4, so 40, while X =
                        // 25 gives 2.5, rounded to 2, so 20.
                        gridPoint.X = (int)(Math.Round(((double)mouseStartLocation.X) / ((double)gridSize.Width))) * gridSize.Width;
                        gridPoint.Y = (int)(Math.Round(((double)mouseStartLocation.Y) / ((double)gridSize.Height))) * gridSize.Height;
                        // The offset is the distance from the press to that grid point, and
                        // subtracting it puts the start point exactly on the grid.
                        gridOffset = new Point(mouseStartLocation.X - gridPoint.X, mouseStartLocation.Y - gridPoint.Y);
                        mouseStartLocation.X -= gridOffset.X;
                        mouseStartLocation.Y -= gridOffset.Y;
                    }
                    // Converts displayed pixels to design units: at zoom 200 the factor is 2.0, so
                    // a snapped X of 40 places the control at 20.
                    l.X = (int)Math.Round(mouseStartLocation.X / zoomValue);
                    l.Y = (int)Math.Round(mouseStartLocation.Y / zoomValue);
                    SCObject newObj = null;
                    switch (Program.MainApplication.SelectedDrawObjectType)
                    {
                        case ObjectType.Button:
                            newObj = new SCButton();
                            break;
                        case ObjectType.Chart:
                            newObj = new SCChart();
                            break;
                        case ObjectType.Fader:
                            newObj = new SCFader();
                            break;
                        case ObjectType.Indicator:
                            newObj = new SCIndicator();
                            break;
                        case ObjectType.Keyboard:
                            newObj = new SCKeyboard();
                            break;
                        case ObjectType.Label:
                            newObj = new SCLabel();
                            break;
                        case ObjectType.Media:
                            newObj = new SCMedia();
                            break;
                        case ObjectType.Statusbar:
                            newObj = new SCStatusBar();
                            break;
                        case ObjectType.Textfield:
                            newObj = new SCTextfield();
                            break;
                        case ObjectType.WebBrowser:
                            newObj = new SCWebBrowser();
                            break;
                    }
                    // Tool types without a case above leave newObj null, and nothing is created.
                    if (newObj != null)
                    {
                        // The control gets a new project-wide id, its minimum size and the start
                        // point as its unzoomed location; AddControl then records the insertion as
                        // an undo step.
                        newObj.Id = Program.CurrentProject.Properties.CreateUniqueId();
                        newObj.RealSize = newObj.MinimumSize;
                        newObj.RealLocation = l;
                        // Keeps the Click that follows the release from clearing the new
                        // selection.
                        this.objectsSelected = true;
                        AddControl(newObj, true);
                        newObj.Select();
                        Program.CurrentProject.FocusedItem = newObj;
                    }
                }
            }
        }

        /// <summary>
        /// Runs only while the handler is attached after a left press. With the pointer tool, it
        /// updates the rubber band and the selection. With a drawing tool and exactly one selected
        /// control, it resizes that control between the start point and the mouse.
        /// </summary>
        void TCPage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (Program.MainApplication.SelectedDrawObjectType == ObjectType.Pointer)
                {
                    // Sorts the corners so the rectangle is valid in any drag direction: a drag
                    // from (50, 40) to (20, 70) gives x 20, y 40, width 30 and height 30.
                    int x = e.X, y = e.Y, x2 = mouseStartLocation.X, y2 = mouseStartLocation.Y;
                    if (x2 < x)
                    {
                        int tempx = x2;
                        x2 = x;
                        x = tempx;
                    }
                    if (y2 < y)
                    {
                        int tempy = y2;
                        y2 = y;
                        y = tempy;
                    }
                    selectRectangle = new Rectangle(x, y, x2 - x, y2 - y);
                    // Every child is tested against the band. A child the band touches becomes
                    // selected, or its whole group does when it has a GroupName.
                    foreach (SCObject ctrl in Controls)
                    {
                        // An exception from one control is swallowed so the rest are still
                        // checked.
                        try
                        {
                            if (ctrl.Bounds.IntersectsWith(selectRectangle))
                            {
                                if (!ctrl.Selected)
                                {
                                    if (ctrl.GroupName != "")
                                    {
                                        SelectGroupObjects(ctrl.GroupName);
                                    }
                                    else
                                    {
                                        ctrl.Selected = true;
                                    }
                                    this.objectsSelected = true;
                                }
                            }
                            else if (ctrl.Selected && (Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control) && ctrl.GroupName == "")
                            {
                                // A control outside the band is deselected only when neither Shift
                                // nor Control alone is held and it has no group. Shift or Control
                                // drags therefore add to the selection, and grouped controls keep
                                // theirs.
                                ctrl.Selected = false;
                            }
                        }
                        catch (Exception) { }
                    }
                    this.Invalidate();
                    return;
                }
                // Resizing needs exactly one selected control; with none or several selected, the
                // move does nothing.
                if (SelectedObjects.Count == 1)
                {
                    Point p = e.Location;
                    double zoomvalue = Program.CurrentProject.ZoomValue / 100d;
                    SCObject ctrl = SelectedObjects[0];
                    // A label is sized from its content rather than from the drag.
                    if (ctrl is SCLabel)
                    {
                        ((SCLabel)ctrl).UpdateAutoSize();
                        this.Refresh();
                        return;
                    }
                    // p2 is the mouse position in design units and is used for the new location,
                    // while p stays in displayed pixels for the size.
                    Point p2 = new Point(p.X, p.Y);
                    p2.X = (int)Math.Round(p2.X / zoomvalue);
                    p2.Y = (int)Math.Round(p2.Y / zoomvalue);
                    // Snapping uses the same nearest-grid-line rounding as TCPage_MouseDown and is
                    // applied to p.
                    if (Program.CurrentProject.ShowGrid)
                    {
                        Point gridPoint = new Point();
                        Point gridOffset = new Point();
                        Size gridSize = Program.CurrentProject.GridSize;
                        gridPoint.X = (int)(Math.Round(((double)p.X) / ((double)gridSize.Width))) * gridSize.Width;
                        gridPoint.Y = (int)(Math.Round(((double)p.Y) / ((double)gridSize.Height))) * gridSize.Height;
                        gridOffset = new Point(p.X - gridPoint.X, p.Y - gridPoint.Y);
                        p.X -= gridOffset.X;
                        p.Y -= gridOffset.Y;
                    }
                    // The size is the distance to the start point in design units, at least 5 on
                    // each side. From 40 to 100 at zoom 200 gives 60 / 2.0 = 30, while a 6-pixel
                    // drag at that zoom gives 3, which is raised to 5.
                    Size s = new Size(Math.Abs(p.X - mouseStartLocation.X), Math.Abs(p.Y - mouseStartLocation.Y));
                    s.Width = (int)Math.Round(s.Width / zoomvalue);
                    s.Height = (int)Math.Round(s.Height / zoomvalue);
                    if (s.Height < 5)
                    {
                        s.Height = 5;
                    }
                    if (s.Width < 5)
                    {
                        s.Width = 5;
                    }
                    ctrl.RealSize = s;
                    // The quadrant of the mouse relative to the start point picks the resize
                    // cursor and the new location, so the corner at the start point stays put.
                    // Right and down keeps the location. Right and up puts the top at the mouse
                    // and the left edge one width to its left. Left and down puts the left edge at
                    // the mouse and the top one height above it. Left and up puts the top-left
                    // corner at the mouse. Level with the start point on either axis, only the
                    // size changes.
                    if (p.X > mouseStartLocation.X)
                    {
                        if (p.Y > mouseStartLocation.Y)
                        {
                            this.Cursor = Cursors.SizeNWSE;
                            ctrl.RealSize = s;
                        }
                        else if (p.Y < mouseStartLocation.Y)
                        {
                            this.Cursor = Cursors.SizeNESW;
                            ctrl.RealLocation = new Point(p2.X - ctrl.RealSize.Width, p2.Y);
                        }
                    }
                    else if (p.X < mouseStartLocation.X)
                    {
                        if (p.Y > mouseStartLocation.Y)
                        {
                            this.Cursor = Cursors.SizeNESW;
                            ctrl.RealLocation = new Point(p2.X, p2.Y - ctrl.RealSize.Height);
                        }
                        else if (p.Y < mouseStartLocation.Y)
                        {
                            this.Cursor = Cursors.SizeNWSE;
                            ctrl.RealLocation = new Point(p2.X, p2.Y);
                        }
                    }
                    // Refresh paints at once, so the control follows the mouse without waiting for
                    // the message queue.
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// A plain click on the page clears the selection and focuses the page. This does not
        /// happen after a press that selected or created controls, or while Shift or Control is
        /// held.
        /// </summary>
        void TCPage_Click(object sender, EventArgs e)
        {
            if (Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control && !objectsSelected)
            {
                this.UnselectAllObjects();
                Program.CurrentProject.FocusedItem = this;
                Program.MainApplication.UpdateTreeViewControls();
            }
        }

        private void TCPage_DragOver(object sender, DragEventArgs e)
        {
        }

        private void TCPage_DragEnter(object sender, DragEventArgs e)
        {
            // SCButton is checked twice, and SCPictureBox and IxvaraCommand are accepted here
            // but have no case in DragDrop, so dropping them adds nothing.
            if (e.Data.GetDataPresent(typeof(SCObject)) ||
                e.Data.GetDataPresent(typeof(SCButton)) ||
                e.Data.GetDataPresent(typeof(SCPictureBox)) ||
                e.Data.GetDataPresent(typeof(SCLabel)) ||
                e.Data.GetDataPresent(typeof(SCKeyboard)) ||
                e.Data.GetDataPresent(typeof(SCIndicator)) ||
                e.Data.GetDataPresent(typeof(SCMedia)) ||
                e.Data.GetDataPresent(typeof(IxvaraCommand)) ||
                e.Data.GetDataPresent(typeof(SCButton)) ||
                e.Data.GetDataPresent(typeof(SCChart)) ||
                e.Data.GetDataPresent(typeof(SCFader)) ||
                e.Data.GetDataPresent(typeof(SCStatusBar)) ||
                e.Data.GetDataPresent(typeof(SCWebBrowser)) ||
                e.Data.GetDataPresent(typeof(SCTextfield)) ||
                e.Data.GetDataPresent(typeof(TemplatePreview)) ||
                e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
            {
                // Tree nodes are accepted only as children of the variables, timers, macros, audio
                // files or devices nodes; top-level nodes and other branches get no drop effect.
                if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
                {
                    var node = e.Data.GetData(typeof(System.Windows.Forms.TreeNode)) as System.Windows.Forms.TreeNode;
                    if (node.Parent != null)
                    {
                        if (node.Parent.Name == "nodeVariables" || node.Parent.Name == "nodeTimers" || node.Parent.Name == "nodeMacros" || node.Parent.Name == "nodeAudioFiles" || node.Parent.Name == "nodeDevices")
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    // Every other accepted format is offered as a copy.
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Turns the drag data into one control. A dragged control is used as it is, a template
        /// preview creates a fresh control of its type, and a tree node creates a control already
        /// wired to a command. The checks run in order, so the first matching format wins. When a
        /// dialog is cancelled or no case matches, obj stays null and nothing is added.
        /// </summary>
        private void TCPage_DragDrop(object sender, DragEventArgs e)
        {
            SCObject obj = null;
            if (e.Data.GetDataPresent(typeof(SCButton)))
            {
                obj = (SCButton)e.Data.GetData(typeof(SCButton));
            }
            else if (e.Data.GetDataPresent(typeof(SCFader)))
            {
                obj = (SCFader)e.Data.GetData(typeof(SCFader));
            }
            else if (e.Data.GetDataPresent(typeof(SCChart)))
            {
                obj = (SCChart)e.Data.GetData(typeof(SCChart));
            }
            else if (e.Data.GetDataPresent(typeof(SCMedia)))
            {
                obj = (SCMedia)e.Data.GetData(typeof(SCMedia));
            }
            else if (e.Data.GetDataPresent(typeof(SCIndicator)))
            {
                obj = (SCIndicator)e.Data.GetData(typeof(SCIndicator));
            }
            else if (e.Data.GetDataPresent(typeof(SCKeyboard)))
            {
                obj = (SCKeyboard)e.Data.GetData(typeof(SCKeyboard));
            }
            else if (e.Data.GetDataPresent(typeof(SCLabel)))
            {
                obj = (SCLabel)e.Data.GetData(typeof(SCLabel));
            }
            else if (e.Data.GetDataPresent(typeof(SCStatusBar)))
            {
                obj = (SCStatusBar)e.Data.GetData(typeof(SCStatusBar));
            }
            else if (e.Data.GetDataPresent(typeof(SCTextfield)))
            {
                obj = (SCTextfield)e.Data.GetData(typeof(SCTextfield));
            }
            else if (e.Data.GetDataPresent(typeof(SCWebBrowser)))
            {
                obj = (SCWebBrowser)e.Data.GetData(typeof(SCWebBrowser));
            }
            else if (e.Data.GetDataPresent(typeof(TemplatePreview)))
            {
                TemplatePreview templatepreview = (TemplatePreview)e.Data.GetData(typeof(TemplatePreview));
                switch (templatepreview.Type)
                {
                    case ObjectType.Button:
                        obj = new SCButton();
                        break;
                    case ObjectType.Chart:
                        obj = new SCChart();
                        break;
                    case ObjectType.Fader:
                        obj = new SCFader();
                        break;
                    case ObjectType.Indicator:
                        obj = new SCIndicator();
                        break;
                    case ObjectType.Keyboard:
                        obj = new SCKeyboard();
                        break;
                    case ObjectType.Label:
                        obj = new SCLabel();
                        break;
                    case ObjectType.Media:
                        obj = new SCMedia();
                        break;
                    case ObjectType.Statusbar:
                        obj = new SCStatusBar();
                        break;
                    case ObjectType.Textfield:
                        obj = new SCTextfield();
                        break;
                }
                if (obj != null)
                {
                    // The template is looked up by the preview's text and type; with no match, the
                    // new control keeps the template it was created with.
                    if (Program.CurrentProject.Properties.GetObjectTemplateByName(templatepreview.Text, templatepreview.Type) != null)
                    {
                        obj.Template = Program.CurrentProject.Properties.GetObjectTemplateByName(templatepreview.Text, templatepreview.Type);
                    }
                }
            }
            else if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
            {
                var node = e.Data.GetData(typeof(System.Windows.Forms.TreeNode)) as System.Windows.Forms.TreeNode;
                // node.Index is used directly as an index into Devices, SystemVariables or
                // AudioFiles, so the order of a category's children must match that list.
                if (node.Parent != null)
                {
                    string nodeName = node.Parent.Name;
                    if (nodeName.Equals("nodeDevices"))
                    {
                        obj = new SCButton();
                        List<CommandTrigger> triggersExitDeviceOn = new List<CommandTrigger>() { CommandTrigger.Click, CommandTrigger.Hold, CommandTrigger.DblClick, CommandTrigger.DblClickHold };
                        List<CommandTrigger> triggersInfoOutlookOn = new List<CommandTrigger>() { CommandTrigger.ValueChanged };
                        // Device node 0 needs no dialog: it becomes an Exit button bound to
                        // ProgramClose on device 0 and triggered by a click.
                        if (node.Index == 0)
                        {
                            obj.Text = "Exit";
                            IxvaraCommand cmd = Program.CurrentProject.Devices[0].CreateCommand("ProgramClose");
                            cmd.ConnectionIndex = 0;
                            cmd.Trigger = CommandTrigger.Click;
                            obj.Commands.Add(cmd);

                        }
                        else if (node.Index == 1)
                        {
                            // Device node 1 opens the command dialog prefilled with a PageJump
                            // command, and the button takes the chosen command's display name as
                            // its text.
                            IxvaraCommand cmd = Program.CurrentProject.Devices[1].CreateCommand("PageJump");
                            using (var cmdDlg = new TCCommandDialog(ObjectType.Button, triggersExitDeviceOn, Program.CurrentProject.Devices[1], cmd))
                            {
                                if (cmdDlg.ShowDialog() == DialogResult.OK)
                                {
                                    obj.Text = cmdDlg.Command.DisplayName;
                                    obj.Commands.Add(cmdDlg.Command);
                                }
                                else
                                {
                                    obj = null;
                                }
                            }
                        }
                        else
                        {
                            // Any other device opens the command dialog for that device. A
                            // DeviceOutlookCalendar device gets a text field driven by
                            // ValueChanged instead of a button, and its text is left as created.
                            bool isInfoOutlook = false;
                            List<CommandTrigger> commandTriggers = triggersExitDeviceOn;
                            if (Program.CurrentProject.Devices[node.Index] is DeviceOutlookCalendar)
                            {
                                isInfoOutlook = true;
                            }
                            if (isInfoOutlook)
                            {
                                obj = new SCTextfield();
                                commandTriggers = triggersInfoOutlookOn;
                            }
                            using (TCCommandDialog commanddialog = new TCCommandDialog(ObjectType.Button, commandTriggers, Program.CurrentProject.Devices[node.Index]))
                            {
                                if (commanddialog.ShowDialog() == DialogResult.OK)
                                {
                                    if (!isInfoOutlook)
                                    {
                                        obj.Text = commanddialog.Command.DisplayName;
                                    }
                                    obj.Commands.Add(commanddialog.Command);
                                }
                                else
                                {
                                    obj = null;
                                }
                            }
                        }
                    }
                    else if (nodeName.Equals("nodeVariables"))
                    {
                        // A variable becomes a text field bound to GetSystemVariable on device 1,
                        // with the name wrapped in percent signs: a variable named Temp is passed
                        // as %Temp%.
                        SystemVariable var = (SystemVariable)Program.CurrentProject.Properties.SystemVariables[node.Index];
                        obj = new SCTextfield();
                        obj.Text = "";
                        IxvaraCommand cmd = Program.CurrentProject.Devices[1].CreateCommand("GetSystemVariable");
                        cmd.ConnectionIndex = 1;
                        cmd.Trigger = CommandTrigger.ValueChanged;
                        cmd.Parameters[0].Value = "%" + var.Name + "%";
                        obj.Commands.Add(cmd);
                    }
                    else if (nodeName.Equals("nodeTimers"))
                    {
                        // Timer, macro and audio nodes each create a click-triggered button bound
                        // to device 1; timers and macros pass their node index as the parameter.
                        obj = new SCButton();
                        obj.Text = "Start timer";
                        IxvaraCommand cmd = Program.CurrentProject.Devices[1].CreateCommand("TimerEnable");
                        cmd.ConnectionIndex = 1;
                        cmd.Trigger = CommandTrigger.Click;
                        cmd.Parameters[0].Value = node.Index;
                        obj.Commands.Add(cmd);
                    }
                    else if (nodeName.Equals("nodeMacros"))
                    {
                        obj = new SCButton();
                        obj.Text = "Execute macro";
                        IxvaraCommand cmd = Program.CurrentProject.Devices[1].CreateCommand("MacroFunctionExecute");
                        cmd.ConnectionIndex = 1;
                        cmd.Trigger = CommandTrigger.Click;
                        cmd.Parameters[0].Value = node.Index;
                        obj.Commands.Add(cmd);
                    }
                    else if (nodeName.Equals("nodeAudioFiles"))
                    {
                        obj = new SCButton();
                        obj.Text = "Play audio";
                        IxvaraCommand cmd = Program.CurrentProject.Devices[1].CreateCommand("PlayAudio");
                        cmd.ConnectionIndex = 1;
                        cmd.Trigger = CommandTrigger.Click;
                        string path = Program.CurrentProject.Properties.AudioFiles[node.Index];
                        // Only the file name is stored, so a path like C:\snd\beep.wav becomes
                        // beep.wav.
                        cmd.Parameters[0].Value = System.IO.Path.GetFileName(path);
                        obj.Commands.Add(cmd);
                    }
                }
            }
            // Places the control at the drop point. e.X and e.Y are screen coordinates, so they
            // are turned into client pixels and divided by the zoom factor with truncation; 101 at
            // zoom 200 gives 50, for example. The size is the type's DefaultSize, and AddControl
            // records the undo step.
            if (obj != null)
            {
                obj.Id = Program.CurrentProject.Properties.CreateUniqueId();
                double m = (double)Program.CurrentProject.ZoomValue / 100d;
                Point l = this.PointToClient(new Point(e.X, e.Y));
                Point l2 = new Point((int)(l.X / m), (int)(l.Y / m));
                obj.RealLocation = l2;
                obj.RealSize = obj.Properties.DefaultSize;
                AddControl(obj, true);
                // Only the dropped control ends up selected and focused, on top of the others.
                this.UnselectAllObjects();
                obj.Selected = true;
                Program.CurrentProject.FocusedItem = obj;
                obj.BringToFront();
                CallPageChangedEvent(true);
                Invalidate();
                obj.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the menu each time it opens, so the page lists and enabled states match the
        /// project at that moment. With a single page, navigation, copy design and delete are
        /// disabled.
        /// </summary>
        void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            itemPageGoTo.DropDownItems.Clear();
            itemCopyDesign.DropDownItems.Clear();
            if (Program.CurrentProject.Pages.Count > 1)
            {
                itemPageGoTo.Enabled = itemCopyDesign.Enabled = true;

                // Calendar, playback viewer and playlist editor pages cannot be deleted
                if (this.Properties is SharedLibrary.Code.Properties.PageCalendarProperties ||
                    this.Properties is SharedLibrary.Code.Properties.PagePlaybackViewerProperties ||
                    this.Properties is SharedLibrary.Code.Properties.PagePlaylistEditorProperties)
                {
                    itemDelete.Enabled = false;
                }
                else
                {
                    itemDelete.Enabled = true;
                }

                // Each other page gets two items with the same text, and the click handlers find
                // the page again by that text, so page names must be unique.
                foreach (string pageName in Program.CurrentProject.GetAllPageNames())
                {
                    if (pageName != Name)
                    {
                        ToolStripMenuItem item1 = new ToolStripMenuItem(pageName);
                        item1.Click += new EventHandler(item1_Click);
                        itemPageGoTo.DropDownItems.Add(item1);

                        ToolStripMenuItem item2 = new ToolStripMenuItem(pageName);
                        item2.Click += new EventHandler(item2_Click);
                        itemCopyDesign.DropDownItems.Add(item2);
                    }
                }
                if (Program.CurrentProject.ActivePageIndex > 0)
                {
                    itemPagePrev.Enabled = true;
                }
                else
                {
                    itemPagePrev.Enabled = false;
                }
                // Previous and next are enabled only when the active index has a neighbour on that
                // side: with 3 pages, index 0 disables previous and index 2 disables next.
                if (Program.CurrentProject.ActivePageIndex < Program.CurrentProject.Pages.Count - 1)
                {
                    itemPageNext.Enabled = true;
                }
                else
                {
                    itemPageNext.Enabled = false;
                }
                // A null clipboard object is replaced by an empty DataObject so the checks below
                // need no null test. Paste is enabled only when the clipboard holds a non-empty
                // List<SCObject>.
                System.Windows.Forms.IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
                if (data.GetDataPresent(typeof(System.Collections.Generic.List<SCObject>)))
                {
                    System.Collections.Generic.List<SCObject> myList = data.GetData(typeof(System.Collections.Generic.List<SCObject>)) as System.Collections.Generic.List<SCObject>;
                    if (myList.Count > 0)
                    {
                        itemPaste.Enabled = true;
                    }
                    else
                    {
                        itemPaste.Enabled = false;
                    }
                }
                else
                {
                    itemPaste.Enabled = false;
                }
            }
            else
            {
                itemDelete.Enabled =
                    itemPageGoTo.Enabled =
                    itemCopyDesign.Enabled =
                    itemPagePrev.Enabled =
                    itemPageNext.Enabled = false;
            }
            itemSetAsStartpage.Checked = IsStartPage;
        }
        /// <summary>
        /// Switches the project to the page whose name the clicked item shows, by looking up that
        /// page's position in Pages.
        /// </summary>
        void item1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            PageProperties propIndex = (PageProperties)Program.CurrentProject.GetPageByName(mi.Text);
            PageProperties pageProps = propIndex;
            int newIndex = Program.CurrentProject.Pages.IndexOf(pageProps);
            Program.CurrentProject.ActivePageIndex = newIndex;
        }
        /// <summary>
        /// Copies the chosen page's design onto the active page: a clone of its template goes
        /// through the Template setter, which rebuilds the background and raises the change event.
        /// </summary>
        void item2_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            PageProperties templatePage = Program.CurrentProject.GetPageByName(mi.Text);
            Program.CurrentProject.ActivePage.Template = (PageTemplate)templatePage.Template.Clone();
        }
        void itemPaste_Click(object sender, EventArgs e)
        {
            Program.CurrentProject.Paste();
        }

        /// <summary>
        /// Removes the active page, not a control, and passes the two flags on to RemovePageAt as
        /// they stand.
        /// </summary>
        void itemDelete_Click(object sender, EventArgs e)
        {
            Program.CurrentProject.RemovePageAt(Program.CurrentProject.ActivePageIndex, true, true);
        }

        /// <summary>
        /// Appends a new page at the end. It gets a distinct name built from the localized PAGE
        /// text, the project resolution, a new page id and the design's page template.
        /// </summary>
        void itemPageAdd_Click(object sender, EventArgs e)
        {
            string pageName = Program.CurrentProject.CreateDistinctPageName(RM.GetString("PAGE"));
            PageProperties newPage = new PageProperties(pageName, Program.CurrentProject.Properties.Resolution, Program.CurrentProject.Properties.CreateUniquePageID());
            newPage.Template = Program.CurrentProject.Design.TemplatePage;
            Program.CurrentProject.InsertPage(
                Program.CurrentProject.Pages.Count,
                newPage,
                true
            );
        }

        /// <summary>
        /// The menu disables this item on the last page, and previous on the first, so the index
        /// stays in range when used from the menu.
        /// </summary>
        void itemPageNext_Click(object sender, EventArgs e)
        {
            Program.CurrentProject.ActivePageIndex += 1;
        }

        void itemPagePrev_Click(object sender, EventArgs e)
        {
            Program.CurrentProject.ActivePageIndex -= 1;
        }
        /// <summary>
        /// Marks the page entry as active, then stores the active page index as the start page
        /// through IsStartPage.
        /// </summary>
        void itemSetAsStartpage_Click(object sender, EventArgs e)
        {
            Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].IsActive = true;
            IsStartPage = true;
        }

        /// <summary>
        /// Explicit interface version; base.Dispose ends in the Dispose(bool) override above, so
        /// the menu windows are released here too.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
    }
}
