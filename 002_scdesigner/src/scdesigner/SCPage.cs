/*
 * Implements one designer page as a panel that paints its own cached background and grid and
 * carries a TabPage whose title and icon mirror the page's name, remote index and password.
 * Background settings and Size set ForceImageRegeneration, and the next OnPaintBackground rebuilds
 * the cached images through SCDesigner.GraphicsGenerator. In Edit mode, MouseDown attaches a
 * MouseMove handler that draws a rubber-band rectangle and selects the objects it touches. MouseUp
 * or Leave detaches it and hands focus to the first selected object. ShowPasswordInputMethod lays
 * an input overlay over the active page, and CheckPasswordInput jumps either to the target page or
 * to the fallback. GetObjectData and the serialization constructor share one key layout, with
 * children stored as a counted list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace scdesigner
{
    [Serializable]
    public class SCPage : System.Windows.Forms.Panel, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// BackgroundType takes one of the two PAGE_BACKGROUND_TYPE_ values, BitmapMode one of the
        /// four PAGE_BITMAP_MODE_ values and BackgroundGradient one of the two GRADIENT_TYPE_
        /// values; the setters store any Int32 without checking it.
        /// </summary>
        public const Int32 PAGE_BACKGROUND_TYPE_COLORS = 0;
        public const Int32 PAGE_BACKGROUND_TYPE_BITMAP = 1;
        public const Int32 PAGE_BITMAP_MODE_NORMAL = 0;
        public const Int32 PAGE_BITMAP_MODE_STRETCH = 1;
        public const Int32 PAGE_BITMAP_MODE_TILE = 2;
        public const Int32 PAGE_BITMAP_MODE_CENTER = 3;
        public const Int32 GRADIENT_TYPE_HORIZONTAL = 0;
        public const Int32 GRADIENT_TYPE_VERTICAL = 1;
        private Int32 PageBackgroundType = PAGE_BACKGROUND_TYPE_COLORS;
        private Int32 PageBackgroundGradient = GRADIENT_TYPE_HORIZONTAL;
        private Int32 PageBitmapMode = PAGE_BITMAP_MODE_NORMAL;
        private Color PageBackColor2 = Color.Transparent;
        /// <summary>
        /// Cached page image, rebuilt by GraphicsGenerator when ForceImageRegeneration is set and
        /// drawn first in OnPaintBackground.
        /// </summary>
        public System.Drawing.Image Background = null;
        /// <summary>
        /// Grid overlay drawn over Background only in Edit mode; OnPaintBackground expects it to be
        /// non-null by then.
        /// </summary>
        public System.Drawing.Image Grid = null;
        public System.Drawing.Image BackgroundImage = null;
        public System.Drawing.Drawing2D.LinearGradientMode Gradient = new System.Drawing.Drawing2D.LinearGradientMode();
        private Int32 innerRemoteIndex = 0;
        /// <summary>
        /// Cache of child objects whose HasConditionsToCheck is true, refilled by
        /// UpdateConditionedControls.
        /// </summary>
        public SCObject[] ConditionedControls = new SCObject[] { };
        public delegate void ShowPasswordInput(Int32 fallback, Int32 index);
        public ShowPasswordInput ShowPasswordInputDelegate;
        private string PasswordString = null;
        private string PageName = "";
        public SCObject ControllingObject = null;
        private System.Windows.Forms.Panel password_panel;
        /// <summary>
        /// Target and fallback page indices for a pending password jump; -1 means no jump is
        /// pending, and CheckPasswordInput resets both to -1.
        /// </summary>
        public Int32 PageJumpFallbackIndex = -1;
        public Int32 PageJumpIndex = -1;
        /// <summary>
        /// Starts true, so the first paint always builds Background and Grid.
        /// </summary>
        public bool ForceImageRegeneration = true;
        /// <summary>
        /// Actual page for design and representation
        /// </summary>
        public System.Windows.Forms.TabPage tabPage = new TabPage("");
        /// <summary>
        /// Create a new page instance with name and size values
        /// </summary>
        /// <param name="name">Name of new page</param>
        /// <param name="size">Size of new page</param>
        public SCPage(string name, Size size)
        {
            // Assigning through the hiding Size and Name properties flags image regeneration and
            // sets the tab title before Initialize runs.
            Size = size;
            Name = name;
            Initialize();
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        protected SCPage()
        {
        }
        public void ApplyDesign(SCProjectDesign Design)
        {
            // Copies each background setting from the design's template page; every setter that
            // flags regeneration also invalidates, so the page repaints with the new look. A null
            // design leaves the page unchanged.
            if (Design != null) { 
                this.BackColor = Design.TemplatePage.BackColor;
                this.BackColor2 = Design.TemplatePage.BackColor2;
                this.BackgroundGradient = Design.TemplatePage.BackgroundGradient;
                this.BackgroundImage = Design.TemplatePage.BackgroundImage;
                this.BackgroundType = Design.TemplatePage.BackgroundType;
                this.BitmapMode = Design.TemplatePage.BitmapMode;
            }
        }
        /// <summary>
        /// Serialization constructor
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="ctxt">Serialization context</param>
        public SCPage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            Int32 objCount;
            // Initialize runs first so that its white BackColor and event wiring are in place
            // before the stored values overwrite the appearance.
            this.Initialize();
            // Page Size
            this.Size = (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
            // Page name
            this.Name = (string)info.GetValue("Name", typeof(string));
            // Page back color
            this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            // Keys must match the ones GetObjectData writes; GetValue throws when a key is absent.
            this.BackColor2 = (Color)info.GetValue("BackColor2", typeof(Color));
            this.BackgroundType = (Int32)info.GetValue("BackgroundType", typeof(Int32));
            this.BackgroundImage = (System.Drawing.Image)info.GetValue("BackgroundImage", typeof(System.Drawing.Image));
            this.BitmapMode = (Int32)info.GetValue("BitmapMode", typeof(Int32));
            this.BackgroundGradient = (Int32)info.GetValue("BackgroundGradient", typeof(Int32));
            // Going through the Password property also updates the tab icon for plain SCPage
            // instances.
            this.Password = (string)info.GetValue("Password", typeof(string));
            // Page controls
            this.Controls.Clear();
            // Children were written as Object0 to Object(n-1) with n stored under ObjectCount, so
            // they are read back in that order.
            objCount = (Int32)info.GetValue("ObjectCount", typeof(Int32));
            for (Int32 i = 0; i < objCount; i++)
            {
                this.Controls.Add((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
            }
            // A stream without a RemoteIndex key makes GetValue throw; the catch falls back to 0,
            // which gives a tab title without the remote suffix.
            try
            {
                this.RemoteIndex = (Int32)info.GetValue("RemoteIndex", typeof(Int32));
            }
            catch (System.Exception) { this.RemoteIndex = 0; }
        }
        /// <summary>
        /// Nonzero remote indices appear in the tab title; for example, Name "Main" with
        /// RemoteIndex 3 shows "Main R:3".
        /// </summary>
        public Int32 RemoteIndex
        {
            get { return this.innerRemoteIndex; }
            set
            {
                // Reassigning Name below runs the Name setter again, and that setter rebuilds the
                // tab title from the new index.
                this.innerRemoteIndex = value;
                // It is needed for TabPage title to refresh.
                this.Name = this.Name;
                
            }
        }
        /// <summary>
        /// Initialize the page
        /// </summary>
        protected void Initialize()
        {
            // Design Initial
            this.BackColor = System.Drawing.Color.White;
            // TabPage title
            if (this.RemoteIndex == 0)
            {
                // Same title rule as the Name setter, applied here for the constructors.
                this.tabPage.Text = this.Name;
            }
            else
            {
                this.tabPage.Text = this.Name + " R:" + this.RemoteIndex;
            }
            // Set the image
            this.tabPage.ImageIndex = 62;
            // Background color
            this.tabPage.UseVisualStyleBackColor = true;
            // Control styling
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // UserPaint, AllPaintingInWmPaint and double buffering let OnPaintBackground do all of
            // the background painting with no separate erase step.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Create handler for Click
            this.Click += new EventHandler(SCPage_Click);
            this.MouseDown += new MouseEventHandler(SCPage_MouseDown);
            this.MouseUp += new MouseEventHandler(SCPage_MouseUp);
            this.Leave += new EventHandler(SCPage_Leave);
            // Each constructor calls Initialize once; calling it again would subscribe these
            // handlers a second time.
            this.Location = new Point(0, 0);
            // The delegate is set up here so that callers can start the password prompt through
            // ShowPasswordInputDelegate.
            this.ShowPasswordInputDelegate = new ShowPasswordInput(this.ShowPasswordInputMethod);
        }

        private void SCPage_Leave(object sender, EventArgs e)
        {
            // Leaving the page ends a drag the same way releasing the mouse does, so the MouseMove
            // handler is never left attached.
            EndSelect();
        }

        private void SCPage_MouseUp(object sender, MouseEventArgs e)
        {
            EndSelect();
        }
        private void EndSelect()
        {
            // Detaches the handler that MouseDown attached; removing a delegate that is not
            // attached does nothing, so repeated calls are harmless.
            this.MouseMove -= new MouseEventHandler(SCPage_MouseMove);
            // A zero-sized rectangle fails the width and height test in OnPaintBackground, so the
            // band is no longer drawn.
            this.SelectRectangle = new Rectangle(0, 0, 0, 0);
            switch (this.ParentDesigner.Mode)
            {
                case (DesignerMode.Edit):
                    if (SCDesigner.SelectedObjects.Length > 0)
                    {
                        // The first selected object becomes the project's focused item.
                        SCDesigner.Project.FocusedItem = SCDesigner.SelectedObjects[0];
                    }
                    // Calls the designer's tick handler directly with null arguments so its edit
                    // state updates right after the selection changes.
                    this.ParentDesigner.timer_redo_undo_cut_paste_Tick(null, null);
                    this.Invalidate();
                    break;
                default:
                    break;
            }
        }
        private Point SelectStartLocation = new Point(0, 0);
        private Rectangle SelectRectangle = new Rectangle(0, 0, 0, 0);
        public SCObject[] SelectedObjects = new SCObject[] { };
        public void SCPage_MouseDown(object sender, MouseEventArgs e)
        {
            switch (this.ParentDesigner.Mode)
            {
                case (DesignerMode.Edit):
                    // Cleared on each press; MouseMove sets it again if the drag selects anything,
                    // and SCPage_Click reads it.
                    this.ObjectsSelected = false;
                    this.SelectStartLocation = new Point(e.X, e.Y);
                    // The move handler is attached only while the button is down, so plain
                    // hovering never changes the selection.
                    this.MouseMove += new MouseEventHandler(SCPage_MouseMove);
                    break;
            }
        }
        private void SCPage_MouseMove(object sender, MouseEventArgs e)
        {
            // Swaps the corners so that (dx1, dy1) is the top-left point; for example, start
            // (50,40) and cursor (10,70) give the rectangle (10,40,40,30).
            Int32 dx1 = e.X;
            Int32 dy1 = e.Y;
            Int32 dx2 = SelectStartLocation.X;
            Int32 dy2 = SelectStartLocation.Y;
            if (dx2 < dx1)
            {
                Int32 bf = dx2;
                dx2 = dx1;
                dx1 = bf;
            }
            if (dy2 < dy1)
            {
                Int32 bf = dy2;
                dy2 = dy1;
                dy1 = bf;
            }
            this.SelectRectangle = new Rectangle(dx1, dy1, (dx2 - dx1), (dy2 - dy1));
            // Repaints the page so the new band is drawn.
            this.Invalidate();
            // Objects the band touches are selected unless PositionAndSizeLocked is set; objects
            // outside it are deselected even when locked. Only newly selected objects set
            // ObjectsSelected.
            for (Int32 i = 0; i < this.Controls.Count; i++)
            {
                try
                {
                    if (this.Controls[i].Bounds.IntersectsWith(this.SelectRectangle))
                    {
                        if ((!((SCObject)this.Controls[i]).Selected) && (!((SCObject)this.Controls[i]).PositionAndSizeLocked)) { ((SCObject)this.Controls[i]).Selected = true; this.ObjectsSelected = true; }
                    }
                    else
                    {
                        if (((SCObject)this.Controls[i]).Selected) { ((SCObject)this.Controls[i]).Selected = false; }
                    }
                }
                catch (System.Exception) { }
            }
        }
        /// <summary>
        /// Process click on page
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void SCPage_Click(object sender, EventArgs e)
        {
            // ModifierKeys is compared for equality, so only Ctrl alone or Shift alone keeps the
            // current selection; Ctrl+Shift clears it like no key. A click that ends a drag which
            // selected objects also keeps them.
            if ((Control.ModifierKeys != Keys.Control)&&(Control.ModifierKeys != Keys.Shift)&&(SCDesigner.Project!=null)&&(!ObjectsSelected))
            {
                SCDesigner.Project.UnselectAllObjects();
            }
        }
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Passes the invalidation on to every child so objects repaint over the fresh
            // background.
            for (Int32 i = 0; i < this.Controls.Count; i++) { ((System.Windows.Forms.Control)this.Controls[i]).Invalidate(); }
            // Raises the page's own Invalidated event after the children are invalidated.
            base.OnInvalidated(e);
        }
        /// <summary>
        /// Serialization method
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="ctxt">Serialization context</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            // Page Size
            info.AddValue("Size", this.Size);
            // Page name
            info.AddValue("Name", this.Name);
            // Page back color
            info.AddValue("BackColor", this.BackColor);
            info.AddValue("BackColor2", this.BackColor2);
            info.AddValue("BackgroundType", this.BackgroundType);
            info.AddValue("BackgroundImage", this.BackgroundImage);
            info.AddValue("BitmapMode", this.BitmapMode);
            info.AddValue("BackgroundGradient", this.BackgroundGradient);
            info.AddValue("RemoteIndex", this.RemoteIndex);
            // Page controls
            Int32 j = 0;
            // j counts only the children that cast to SCObject, so the stored keys stay contiguous
            // and ObjectCount matches what the serialization constructor reads.
            for (Int32 i = 0; i < this.Controls.Count; i++)
            {
                try
                {
                    info.AddValue("Object" + j, ((SCObject)this.Controls[i]));
                    j++;
                }
                catch (System.Exception) { }
            }
            info.AddValue("ObjectCount", j);
            info.AddValue("Password", this.Password);
            // Extra keys are written by exact runtime type, so a class derived from one of these
            // three gets none of them.
            if (this.GetType() == typeof(SCPageCalendar))
            {
                info.AddValue("CalendarRenderer", ((SCPageCalendar)this).CalendarRenderer);
            }
            else
                if (this.GetType() == typeof(SCPagePlaylistEditor))
                {
                    // Stores only the column widths of the playlist editor's list headers.
                    info.AddValue("columnHeader1", ((SCPagePlaylistEditor)this).columnHeader1.Width);
                    info.AddValue("columnHeader2", ((SCPagePlaylistEditor)this).columnHeader2.Width);
                    info.AddValue("columnHeader3", ((SCPagePlaylistEditor)this).columnHeader3.Width);
                    info.AddValue("columnHeader4", ((SCPagePlaylistEditor)this).columnHeader4.Width);
                    info.AddValue("columnHeader5", ((SCPagePlaylistEditor)this).columnHeader5.Width);
                    info.AddValue("columnHeader6", ((SCPagePlaylistEditor)this).columnHeader6.Width);
                    info.AddValue("columnHeader7", ((SCPagePlaylistEditor)this).columnHeader7.Width);
                    info.AddValue("columnHeader8", ((SCPagePlaylistEditor)this).columnHeader8.Width);
                }
                else
                    if (this.GetType() == typeof(SCPagePlaybackViewer))
                    {
                        // The playback viewer stores just two header widths.
                        info.AddValue("columnHeader4", ((SCPagePlaybackViewer)this).columnHeader4.Width);
                        info.AddValue("columnHeader5", ((SCPagePlaybackViewer)this).columnHeader5.Width);
                    }
        }
        /// <summary>
        /// Apart from storing the text, the setter changes only the tab icon, and only when the
        /// runtime type is exactly SCPage. Null selects one image index and any other value selects
        /// the other.
        /// </summary>
        public string Password
        {
            get { return this.PasswordString; }
            set
            {
                this.PasswordString = value;
                if (this.GetType() == typeof(SCPage))
                {
                    if (value == null)
                    {
                        this.tabPage.ImageIndex = 62;
                    }
                    else
                    {
                        this.tabPage.ImageIndex = 61;
                    }
                }
            }
        }
        /// <summary>
        /// Stores the second background colour and repaints.
        /// </summary>
        public Color BackColor2
        {
            get { return this.PageBackColor2; }
            set
            {
                this.PageBackColor2 = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get total linear array of controls on page
        /// </summary>
        /// <returns>Controls, located on page</returns>
        public SCObject[] GetObjects()
        {
            // Casts every child, so a child that is not an SCObject makes this throw.
            SCObject[] lst = new SCObject[this.Controls.Count];
            for (Int32 i = 0; i < lst.Length; i++)
            {
                lst[i] = (SCObject)this.Controls[i];
            }
            return lst;
        }
        /// <summary>
        /// Background paint event
        /// </summary>
        /// <param name="e">Paint Event args</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Rebuilds the cached images once after a change and then clears the flag, so later
            // paints only draw the cache.
            if (this.ForceImageRegeneration == true)
            {
                SCDesigner.GraphicsGenerator.GeneratePageAppearance(this);
                this.ForceImageRegeneration = false;
            }
            if (this.Background != null)
            {
                e.Graphics.DrawImage(this.Background, new Point(0, 0));
            }
            // Reading Mode also updates the context menus as a side effect.
            if (this.Mode == DesignerMode.Edit)
            {
                e.Graphics.DrawImage(this.Grid, new Point(0, 0));
            }
            // The band is filled with a partly transparent colour and then outlined at full
            // opacity; zero width or height draws nothing.
            if ((this.SelectRectangle.Width > 0) && (this.SelectRectangle.Height>0))
            {
                using (SolidBrush bB = new SolidBrush(Color.FromArgb(76, 49, 106, 197)))
                {
                    e.Graphics.FillRectangle(bB, this.SelectRectangle);
                }
                using (Pen pD = new Pen(Color.FromArgb(255, 49, 106, 197), 1.0f))
                {
                    e.Graphics.DrawRectangle(pD, this.SelectRectangle);
                }
            }
        }
        /// <summary>
        /// Name of the page
        /// </summary>
        public string Name
        {
            // The value is kept in PageName; this property hides Control.Name, so the base
            // control's Name is not set here.
            get { return this.PageName; }
            set
            {
                this.PageName = value;
                if (this.RemoteIndex == 0)
                {
                    this.tabPage.Text = this.Name;
                }
                else
                {
                    this.tabPage.Text = this.Name + " R:" + this.RemoteIndex;
                }
            }
        }

        /// <summary>
        /// Designer mode (response for UI)
        /// </summary>
        public DesignerMode Mode 
        {
            // In Edit mode the page and its tab get the designer's page context menu, and in other
            // modes they get none. With no designer, View is returned and the menus are left as
            // they are.
            get 
            {
                if (this.ParentDesigner != null)
                {
                    if (this.ParentDesigner.Mode == DesignerMode.Edit)
                    {
                        this.ContextMenuStrip = this.ParentDesigner.context_menu_page;
                        this.tabPage.ContextMenuStrip = this.ParentDesigner.context_menu_page;
                    }
                    else
                    {
                        this.ContextMenuStrip = null;
                        this.tabPage.ContextMenuStrip = null;
                    }
                    return this.ParentDesigner.Mode;
                }
                else { return DesignerMode.View; } 
            }
        }
        /// <summary>
        /// Returns parent designer reference
        /// </summary>
        public SCDesigner ParentDesigner 
        {
            get 
            {
                try
                {
                    // The designer comes from the static SCDesigner.App, so all pages share one
                    // designer; an exception here gives null.
                    return SCDesigner.App;
                }
                catch (System.Exception) { }
                return null;
            }
        }


        /// <summary>
        /// Snap2Grid mode
        /// </summary>
        public bool Snap2Grid 
        {
            get
            {
                // Reads the toolbar toggle directly and assumes a designer exists.
                return this.ParentDesigner.tb_button_snap2grid.Checked;
            }
        }



        /// <summary>
        /// Background type
        /// </summary>
        public Int32 BackgroundType
        {
            get { return this.PageBackgroundType; }
            set
            {
                // Each background setter flags regeneration so the next paint rebuilds Background
                // from the new settings.
                this.PageBackgroundType = value;                
                this.ForceImageRegeneration = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Bitmap mode
        /// </summary>
        public Int32 BitmapMode
        {
            get { return this.PageBitmapMode; }
            set
            {
                this.PageBitmapMode = value;
                this.ForceImageRegeneration = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Page grid size
        /// </summary>
        public System.Drawing.Size GridSize
        {
            // The grid size belongs to the project, so setting it on one page changes it for every
            // page.
            get { return SCDesigner.Project.GridSize; }
            set { SCDesigner.Project.GridSize = value; }
        }


        /// <summary>
        /// Gradient type
        /// </summary>
        public Int32 BackgroundGradient
        {
            get { return this.PageBackgroundGradient; }
            set
            {
                this.PageBackgroundGradient = value;
                this.ForceImageRegeneration = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Invalidate all page objects
        /// </summary>
        public void InvalidateObjects()
        {
            // Invalidate already reaches the children through OnInvalidated, so they are
            // invalidated twice.
            this.Invalidate();
            Int32 i;
            for (i = 0; i < this.Controls.Count; i++) ((Control)this.Controls[i]).Invalidate();
        }
        /// <summary>
        /// Parent project for that page
        /// </summary>
        public SCProject ParentProject
        {
            get { return SCDesigner.Project; }
        }
        public void ShowPasswordInputMethod(Int32 PageJumpFallbackIndex, Int32 PageJumpIndex)
        {
            // The indices are kept on the page so that CheckPasswordInput can use them when the
            // overlay closes.
            this.PageJumpFallbackIndex = PageJumpFallbackIndex;
            this.PageJumpIndex = PageJumpIndex;
            // The overlay is added to the project's active page, which need not be this page; with
            // no active page, nothing is shown.
            if (this.ParentProject.ActivePage != null)
            {
                this.password_panel = new Panel();                
                Label label = new Label();
                TextBox text_box = new TextBox();
                Button button = new Button();
                SCKeyboardPanel keyboard =new SCKeyboardPanel();
                Font a,b;
                // Larger fonts are used when either side is at least 640 pixels.
                if ((this.Width >= 640) || (this.Height >= 640))
                {
                    a = new Font("Arial", 16, FontStyle.Bold);
                    b = new Font("Arial", 12, FontStyle.Bold);
                }
                else
                {
                    a = new Font("Arial", 10, FontStyle.Regular);
                    b = new Font("Arial", 8, FontStyle.Regular);
                }
                this.password_panel.Location = new Point(0, 0);
                this.password_panel.Size = this.Size;
                this.password_panel.Dock = DockStyle.Fill;
                this.password_panel.BackColor = Color.White;
                /*
                 ___________________
                | [ PASSWORD ]      |
                |___________________|
                | [      ***     ]  |
                |___________________|
                | [   Keyboard  ]   |
                |                   |
                |___________________|
                |     [Back Button] |
                |___________________|
                
                */
                label.Location = new Point(5, 5);
                // Layout from top to bottom: label, masked text box, on-screen keyboard, and a
                // Back button docked at the bottom. Label and text box are added first and second,
                // which puts the text box at index 1 of the panel's controls.
                label.Size = new Size(this.Width - 10, 40);
                label.ForeColor = Color.Black;
                label.Font = b;
                label.Text = SCDesigner.RM.GetString("PASSWORD");
                this.password_panel.Controls.Add(label);
                text_box.PasswordChar = '*';
                text_box.Location = new Point(5, label.Size.Height + 5);
                text_box.Size = new Size(this.Size.Width - 10, text_box.Size.Height);
                text_box.Text = "";
                text_box.TextChanged += new EventHandler(this.password_text_TextChanged);
                this.password_panel.Controls.Add(text_box);
                button.Size = new Size(this.Width, 50);
                button.Dock = DockStyle.Bottom;
                button.Text = SCDesigner.RM.GetString("BACK");
                button.Click += new EventHandler(this.password_button_Click);
                button.Font = a;
                this.password_panel.Controls.Add(button);
               
                keyboard.Location = new Point(5, text_box.Location.Y + text_box.Size.Height + 10);
                // The keyboard height is 30 percent of the usable width; for example, width 810
                // gives 800 / 100 * 30 = 240.
                keyboard.Size = new Size(this.Width - 10, (Int32)Math.Round((((double)((this.Width - 10)) / (double)100)) * 30));
                keyboard.BackColor = this.password_panel.BackColor;
                // Keys pressed on the keyboard go into the masked text box.
                keyboard.ControlledObject = text_box;
                this.password_panel.Controls.Add(keyboard);
                keyboard.Font = a;
                this.ParentProject.ActivePage.Controls.Add(this.password_panel);
                text_box.Focus();
                // Brought to front so the overlay sits above the page's objects.
                this.password_panel.BringToFront();
            }
        }
        private void password_text_TextChanged(object sender, EventArgs e)
        {
            // Checked on each change, so the jump happens as soon as the typed text matches; with
            // a null Password, Equals never matches.
            if (((TextBox)sender).Text.Equals(this.Password))
            {
                // Disables the overlay panel before the check so it takes no more input while it
                // is removed.
                if (((TextBox)sender).Parent != null) { ((TextBox)sender).Parent.Enabled = false; };
                CheckPasswordInput(sender);
            }
        }
        private void CheckPasswordInput(Object sender)
        {
            try
            {
                // Detaches the overlay from the page it was added to; a failure here is ignored so
                // the jump still happens.
                this.password_panel.Parent.Controls.Remove(this.password_panel);
            }
            catch (System.Exception) { }
            // The sender is either the text box or the Back button, and both sit in the overlay
            // panel. Controls[1] is the text box, so the same comparison works for both senders.
            if ((((Control)sender).Parent != null) && (((Control)sender).Parent.Controls.Count > 1))
            {
                if (((Control)sender).Parent.Controls[1].Text.Equals(this.Password))
                {
                    // Matching text jumps to the target page; any other text, or a sender without
                    // that panel, jumps to the fallback.
                    this.ParentProject.PageJumpMethod(this.PageJumpIndex, true, false);
                }
                else
                {
                    this.ParentProject.PageJumpMethod(this.PageJumpFallbackIndex, true, false);
                }
            }
            else
            {
                this.ParentProject.PageJumpMethod(this.PageJumpFallbackIndex, true, false);
            }            
            try
            {
                // Disposes the overlay and drops the reference.
                password_panel.Dispose();
                password_panel = null;
            }
            catch (System.Exception) { }
            // Reset so that no pending jump remains after the overlay closes.
            this.PageJumpFallbackIndex = -1;
            this.PageJumpIndex = -1;
        }
        private void password_button_Click(object sender, EventArgs e)
        {
            // Back still goes through the same text check, so a correct password that is already
            // typed leads to the target page.
            CheckPasswordInput(sender);
        }

        /// <summary>
        /// Size of the page
        /// </summary>
        public new Size Size
        {
            get { return base.Size; }
            set 
            { 
                // Changing the size makes the cached images stale, so they are rebuilt at the next
                // paint.
                base.Size = value;
                this.ForceImageRegeneration = true;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Set by MouseMove when a drag selects at least one object; it keeps SCPage_Click from
        /// clearing that selection.
        /// </summary>
        public bool ObjectsSelected;

        internal void UpdateConditionedControls()
        {
            // Rebuilt from an empty array on each call, so objects that no longer have conditions
            // drop out.
            this.ConditionedControls = new SCObject[] { };
            // Walks the children from last to first and passes each one with HasConditionsToCheck
            // to SCDesigner.add; every child is cast to SCObject, so any other child throws here.
            for (Int32 cControlIndex = this.Controls.Count - 1; cControlIndex >= 0; cControlIndex--)
            {
                if (((SCObject)this.Controls[cControlIndex]).HasConditionsToCheck)
                {
                    this.ConditionedControls = SCDesigner.add(this.ConditionedControls, (SCObject)this.Controls[cControlIndex]);
                }
            }
        }
    }
}
