/*
 * Base class for the designer's page controls. Each instance keeps its persisted state in a
 * ControlProperties object (props) and exposes that state through pass-through properties.
 * Unzoomed RealSize and RealLocation are turned into on-screen bounds using the project zoom
 * percentage. Mouse and keyboard handlers select, move, nudge and resize every selected unlocked
 * object together, with optional grid snapping, and record offsets in the global undo buffer when
 * the mouse is released. A context menu built in InitializeComponent handles clipboard, delete,
 * z-order, locking, grouping, templates and command editing, and drag-drop accepts files, template
 * names, template previews and device tree nodes. OnDraw rebuilds the cached images only while
 * ForceImageRegeneration is set, and DrawFrame paints selection, handles, labels and icons on top;
 * listeners learn of changes through ChangedEvent, which the global Program.CallObjectEvents
 * switch can mute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCControls;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using SharedLibrary.Devices;

namespace SCDesigner.App.SCControls {
    /// <summary>
    /// SCObject dient als basisklasse für alle Bedienelemente-Klassen (TCButton, TCStatusbar, usw.)
    /// </summary>
    [Serializable]
    public abstract class SCObject : MyControl, ISerializable {
        #region Subs and Events
        /// <summary>Dieses Event wird immer dann ausgelöst, wenn sich an den Eigenschaften etwas ändert, welches ein Neuzeichnen bedingen würde</summary>
        public delegate void Changed(bool updateControlsTree);
        /// <summary>Dieses Event wird immer dann ausgelöst, wenn sich am AktiveSelektion im TCControlList etwas ändert</summary>
        public delegate void SelectionChanged();
        /// <summary>Dieses Event wird immer dann ausgelöst, wenn am TCControlList ein Objekt gelöscht wird</summary>
        public delegate void Deleting();
        /// <summary>Dieses Event wird immer dann ausgelöst, wenn am TCControlList ein Objekt kopiert wird</summary>
        public delegate void Copying();
        /// <summary>Dieses Event wird immer dann ausgelöst, wenn am TCControlList ein Objekt in die Zwischenablage geschnitten wird</summary>
        public delegate void Cutting();
        /// <summary>Dieses Event wird immer dann ausgelöst, wenn an einem Objekt "gesnappt" bzw. neu einschnappt wird</summary>
        public delegate void Snapping();
        /// <summary>
        /// Handler signature that carries the ControlTemplate being set; this class declares the
        /// matching event but does not raise it itself.
        /// </summary>
        public delegate void TemplateSetting(ControlTemplate objTemplate);
        public delegate void TemplateCreating();
        /// <summary>Signalisiert, dass die Control-Eigenschaften verändert wurden und somit z.B. ein Neuzeichnen notwendig ist.</summary>
        public virtual event Changed ChangedEvent;
        /// <summary>Löst ausschließlich das Event "SelectionChanged" aus.</summary>
        public virtual event SelectionChanged SelectionChangedEvent;
        /// <summary>Löst ausschließlich das Event "Deleting" aus.</summary>
        public virtual event Deleting DeletingEvent;
        /// <summary>Löst ausschließlich das Event "Copying" aus.</summary>
        public virtual event Copying CopyingEvent;
        /// <summary>Löst ausschließlich das Event "Cutting" aus.</summary>
        public virtual event Cutting CuttingEvent;
        /// <summary>Löst ausschließlich das Event "Snapping" aus.</summary>
        public virtual event Snapping SnappingEvent;
        /// <summary>Löst ausschließlich das Event "TemplateSetting" aus.</summary>
        public virtual event TemplateSetting TemplateSettingEvent;
        /// <summary>
        /// Parameterless counterpart used with TemplateCreating; like TemplateSettingEvent it is
        /// only declared here and never raised by this class.
        /// </summary>
        public virtual event TemplateCreating TemplateCreatingEvent;

        /// <summary>Löst das Event "Changed" aus, sofern Objekt-Events aktiviert sind.</summary>
        public void CallChangedEvent(bool updateControlsTree) {
            // Program.CallObjectEvents is a global switch: itemStandardTemplate_Click,
            // itemGroup_Click and itemUngroup_Click turn it off while they touch many objects,
            // then turn it back on and raise a single ChangedEvent themselves, so only that final
            // call reaches listeners.
            if (Program.CallObjectEvents) {
                // With no subscribers the event field is null, and the call is skipped rather than
                // throwing.
                if (ChangedEvent != null) {
                    ChangedEvent(updateControlsTree);
                }
            }
        }
        /// <summary>Aktualisiert die Groesse des SC-Objekts auf die Groesse der eingestellten Zoomfunktion</summary>
        public override void UpdateZoomedSize() {
            // Without a current project there is no zoom value, so the on-screen bounds are left
            // as they are.
            if (Program.CurrentProject != null) {
                // Layout is suspended so that changing location and size triggers one layout pass
                // at ResumeLayout instead of two.
                SuspendLayout();
                // Both axes use the same ZoomValue percentage, so the scaling is uniform; a
                // ZoomValue of 150 gives 1.5 for width and height alike.
                double scalingFactorWidth = (Program.CurrentProject.ZoomValue / 100.0);
                double scalingFactorHeight = (Program.CurrentProject.ZoomValue / 100.0);
                // Worked example: RealSize 101 x 40 at zoom 150 gives 151.5 x 60, and Math.Round
                // turns 151.5 into 152 because ties go to the even neighbour.
                Size zoomedSize = new Size((int)Math.Round(props.RealSize.Width * scalingFactorWidth),
                    (int)Math.Round(props.RealSize.Height * scalingFactorHeight));
                // The location is scaled and rounded the same way, so position and size stay
                // aligned at every zoom level.
                Point zoomedLocation = new Point((int)Math.Round(props.RealLocation.X * scalingFactorWidth), (int)Math.Round(props.RealLocation.Y * scalingFactorHeight));
                // base.Location is written directly because this class hides Location behind a
                // read-only "new" property that only reports the zoomed value.
                base.Location = zoomedLocation;
                // The cached image is only marked for rebuilding when the pixel size actually
                // changes; a move at the same zoom keeps the existing image.
                if (base.Size != zoomedSize) {
                    base.Size = zoomedSize;
                    ForceImageRegeneration = true;
                }
                ResumeLayout();
            }
        }

        /// <summary>
        /// Location-only version of UpdateZoomedSize: it uses the same rounding but leaves the size
        /// alone, does not suspend layout and never forces image regeneration.
        /// </summary>
        public void UpdateZoomedLocation() {
            if (Program.CurrentProject != null) {
                double scalingFactorWidth = (Program.CurrentProject.ZoomValue / 100.0);
                double scalingFactorHeight = (Program.CurrentProject.ZoomValue / 100.0);
                Point zoomedLocation = new Point((int)Math.Round(props.RealLocation.X * scalingFactorWidth), (int)Math.Round(props.RealLocation.Y * scalingFactorHeight));
                base.Location = zoomedLocation;
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// Assigned to the control's ContextMenuStrip in InitializeComponent; the z-order handlers
        /// close it explicitly and Dispose releases it.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        private System.ComponentModel.IContainer components = null;
        /// <summary>Das Kontextmenü-Element "Ausschneiden"</summary>
        private ToolStripMenuItem itemCut;
        /// <summary>Das Kontextmenü-Element "Kopieren"</summary>
        private ToolStripMenuItem itemCopy;
        /// <summary>Das Kontextmenü-Element "Löschen"</summary>
        private ToolStripMenuItem itemDelete;
        /// <summary>Das Kontextmenü-Element-Trennzeichen für die Menüstruktur</summary>
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>Das Kontextmenü-Element "In den Vordergrund holen"</summary>
        private ToolStripMenuItem itemForeground;
        /// <summary>Das Kontextmenü-Element "In den Hintergrund verschieben"</summary>
        private ToolStripMenuItem itemBackground;
        /// <summary>Das Kontextmenü-Element-Trennzeichen für die Menüstruktur</summary>
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Has CheckOnClick enabled; contextMenuStrip_Opening copies LockPositionAndSize into its
        /// check mark, and itemLock_Click writes the toggled state back to every selected object.
        /// </summary>
        private ToolStripMenuItem itemLock;
        /// <summary>Das Kontextmenü-Element "Abspeichern als SC-Touch - Standardvorlage"</summary>
        private ToolStripMenuItem itemStandardTemplate;
        /// <summary>Das Kontextmenü-Element "als neue Objektvorlage speichern"</summary>
        private ToolStripMenuItem itemProjectTemplate;
        /// <summary>Das Kontextmenü-Element "In den Vordergrund holen"</summary>
        private ToolStripMenuItem itemForeground2;
        /// <summary>
        /// Sub-item under itemForeground that moves the selection up one step in the parent's child
        /// order.
        /// </summary>
        private ToolStripMenuItem itemOneLayerAhead;
        /// <summary>Das Kontextmenü-Element "In den Hintergrund verschieben"</summary>
        private ToolStripMenuItem itemBackground2;
        /// <summary>
        /// Sub-item under itemBackground that moves the selection down one step in the parent's
        /// child order.
        /// </summary>
        private ToolStripMenuItem itemOneLayerBack;
        /// <summary>Das Kontextmenü-Element-Trennzeichen für die Menüstruktur</summary>
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>Das Kontextmenü-Element "Link hinzufügen"</summary>
        private ToolStripMenuItem itemAddCommand;
        /// <summary>
        /// Enabled by contextMenuStrip_Opening only when more than one object is selected.
        /// </summary>
        private ToolStripMenuItem itemGroup;
        /// <summary>
        /// Shown by contextMenuStrip_Opening only when this object already has a non-empty
        /// GroupName.
        /// </summary>
        private ToolStripMenuItem itemUngroup;

        /// <summary>
        /// Backing field of EventExecutionDisabledVar; derived classes may read it directly without
        /// triggering the Invalidate that the property setter performs.
        /// </summary>
        protected bool innerEventExecutionDisabledVar;
        protected System.Windows.Forms.Timer updateWebResourceTimer;
        /// <summary>
        /// Pointer position inside the control, in zoomed pixels, captured when a left-button drag
        /// starts. SCObject_MouseMove measures the drag from this point. During a move the control
        /// follows the pointer, so the difference stays small and represents only the latest step.
        /// </summary>
        protected Point mouseLocationInControl_old;
        /// <summary>
        /// True from MouseDown until MouseUp or MouseLeave. While it is set, hover cursor updates
        /// are suppressed, and MouseUp records undo steps only if it is still true.
        /// </summary>
        protected bool mouseDnFired;
        protected bool objectMoved;
        protected long commandErrorOccuredInThisRun;
        /// <summary>
        /// Chosen on each left-button press: Resize when the press lands within 5 pixels inside any
        /// edge, otherwise Move.
        /// </summary>
        protected EditMode editMode;
        /// <summary>
        /// Backing field of Selected; write through the property so that a change repaints the
        /// frame.
        /// </summary>
        protected bool selected;
        public ObjectStatus StatusBeforeMouseDown;
        public ObjectStatus StatusBeforeMouseEnter;
        /// <summary>
        /// realSize_backup and realLocation_backup record the unzoomed bounds at MouseDown; MouseUp
        /// subtracts them from the current values to get the offsets it stores for undo.
        /// </summary>
        protected Size realSize_backup = new Size(20, 20);
        protected Point realLocation_backup = new Point(0, 0);
        /// <summary>
        /// Set by the hover hit test in SCObject_MouseCheck and read by SCObject_MouseMove during a
        /// resize. It stays at its last value, so a press in the resize band uses whichever edge or
        /// corner was hovered last.
        /// </summary>
        protected ResizeMode resizeMode = ResizeMode.ChangeWidthHeight;
        /// <summary>
        /// Starts true so that the first OnDraw builds the object images before anything is drawn.
        /// </summary>
        protected bool innerForceImageRegeneration = true;
        /// <summary>
        /// Cleared by SCObject_PreviewKeyDown when an arrow key is pressed with Ctrl held for
        /// one-pixel nudging.
        /// </summary>
        private bool callKeyUpEvent = true;
        /// <summary>
        /// Passed to TCCommandDialog; SCObject_DragEnter accepts device tree nodes only while this
        /// list is non-empty.
        /// </summary>
        public List<CommandTrigger> Triggers = new List<CommandTrigger>();
        /// <summary>
        /// Round-tripped through GetObjectData and the deserialization constructor under the key
        /// "AllowManipulation".
        /// </summary>
        public bool AllowManipulation = true;
        public List<CommandType> AllowedCommandTypes = new List<CommandType>();
        private string MediaLogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AV Daldetor\\Ixvara Designer\\Logfiles";
        private DateTime CurrentMediaStartTime = DateTime.Now;

        /// <summary>Bearbeitungsmodus bei gedrückter Maustaste</summary>
        protected enum EditMode {
            /// <summary>
            /// Move shifts every unlocked selected object by the same snapped offset; Resize
            /// changes this object's size and, for left or top edges, its location as well.
            /// </summary>
            Move,
            Resize
        }
        /// <summary>Gibt an, welche Kanten bzw. Ecken beim Ändern der Größe verschoben werden</summary>
        protected enum ResizeMode {
            /// <summary>
            /// Each value names what a drag changes: X or Y moves the left or top edge, which
            /// changes both location and size, while Width or Height moves the right or bottom
            /// edge, which changes size only. For example, ChangeXHeight is the bottom-left corner
            /// and ChangeWidthY is the top-right corner.
            /// </summary>
            ChangeX,
            ChangeY,
            ChangeWidth,
            ChangeHeight,
            ChangeXY,
            ChangeWidthY,
            ChangeWidthHeight,
            ChangeXHeight
        }
        #endregion
        #region Initizalization
        /// <summary>
        /// Konstruktor des SCObject
        /// </summary>
        public SCObject() {
            // Any failure during setup is reported in a message box instead of being thrown, which
            // can leave the instance partly wired.
            try {
                // The context menu must exist before the handlers run, because
                // contextMenuStrip_Opening and the menu click handlers use its items.
                InitializeComponent();
                MouseDown += new MouseEventHandler(SCObject_MouseDown);
                MouseUp += new MouseEventHandler(SCObject_MouseUp);
                // SCObject_MouseCheck stays attached permanently for hover feedback; the dragging
                // handler SCObject_MouseMove is attached only while a left-button press is active.
                MouseMove += new MouseEventHandler(SCObject_MouseCheck);
                MouseLeave += new EventHandler(SCObject_MouseLeave);
                DoubleClick += new EventHandler(SCObject_DoubleClick);
                DragDrop += new DragEventHandler(SCObject_DragDrop);
                DragEnter += new DragEventHandler(SCObject_DragEnter);
                KeyUp += new KeyEventHandler(SCObject_KeyUp);
                // Without AllowDrop the DragEnter and DragDrop handlers registered above would
                // never be called.
                AllowDrop = true;
                PreviewKeyDown += new PreviewKeyDownEventHandler(SCObject_PreviewKeyDown);
                BringToFront();

                // Resize steps in SCObject_MouseMove are rejected below 10 x 10, whereas OnDraw
                // only enforces a floor of 5 x 5.
                MinimumSize = new Size(10, 10);
            } catch (Exception ex) {
                MessageBox.Show(ex.GetType() + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Variables
        /// <summary>
        /// Two instances are equal when their ObjectType and Id match, regardless of reference.
        /// List operations such as IndexOf, Contains and Remove on SCObject lists use this rule.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is SCObject &&
                this.ObjectType == ((SCObject)obj).ObjectType &&
                this.Id == ((SCObject)obj).Id) {
                return true;
            } else
                return false;
        }

        /// <summary>
        /// Arrow keys nudge every selected object in unzoomed units. Tracing Left with a 10 x 10
        /// grid: the offset starts at (10,10), then X becomes -10 and Y becomes 0, giving (-10,0).
        /// With Ctrl the step is 1 instead. Only Ctrl on its own counts; Ctrl+Shift gets the grid
        /// step.
        /// </summary>
        private void SCObject_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // Modifiers must be exactly Shift, so Shift combined with another modifier leaves
            // shiftKeyPressed false.
            shiftKeyPressed = e.Modifiers == Keys.Shift;
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) {
                // Nudging only happens while the project's focused item is an object on the page,
                // not the page itself.
                if (ParentProject.FocusedItem != null && ParentProject.FocusedItem is SCObject) {
                    Point moveOffset = new Point(1, 1);
                    // moveOffset starts at (1,1); the switch below then zeroes one axis and
                    // negates X for Left or Y for Up.
                    if (e.Modifiers != Keys.Control) {
                        moveOffset = new Point(ParentProject.GridSize.Width, ParentProject.GridSize.Height);
                    } else {
                        callKeyUpEvent = false;
                    }
                    switch (e.KeyCode) {
                    case Keys.Left:
                        moveOffset.X *= -1;
                        moveOffset.Y = 0;
                        break;
                    case Keys.Right:
                        moveOffset.Y = 0;
                        break;
                    case Keys.Up:
                        moveOffset.X = 0;
                        moveOffset.Y *= -1;
                        break;
                    case Keys.Down:
                        moveOffset.X = 0;
                        break;
                    default:
                        break;
                    }
                    // Every selected object moves by the same offset, not just the one receiving
                    // the key. Only Invalidate is called here; the ChangedEvent for the nudge is
                    // raised once on KeyUp.
                    foreach (SCObject scObject in ParentProject.ActivePage.SelectedObjects) {
                        Point newLocation = new Point(scObject.RealLocation.X + moveOffset.X, scObject.RealLocation.Y + moveOffset.Y);
                        // Locked objects keep their position even while they are selected.
                        if (!scObject.LockPositionAndSize) {
                            scObject.RealLocation = newLocation;
                            scObject.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles keyboard shortcuts after the key is released: Delete runs the same routine as
        /// the context-menu delete, and Ctrl+X, Ctrl+C and Ctrl+V go to the project's
        /// selection-wide clipboard methods.
        /// </summary>
        private void SCObject_KeyUp(object sender, KeyEventArgs e) {
            shiftKeyPressed = e.Modifiers == Keys.Shift;
            if (e.KeyCode == Keys.Delete) {
                // Null sender and args are enough because itemDelete_Click works only on the
                // active page's selection.
                itemDelete_Click(null, null);
            } else if (e.Control) {
                if (e.KeyCode == Keys.X) {
                    Program.CurrentProject.Cut();
                } else if (e.KeyCode == Keys.C) {
                    Program.CurrentProject.Copy();
                } else if (e.KeyCode == Keys.V) {
                    Program.CurrentProject.Paste();
                }
            }
            // The nudges applied in PreviewKeyDown are reported here as one change per key
            // release, without a control-tree refresh.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) {
                CallChangedEvent(false);
            }
        }

        /// <summary>die Standardgröße des SCObject</summary>
        public static Size DEFAULT_SIZE = new Size(20, 20);
        /// <summary>die Standardeigenschaften der allgemeinen KontrollElemente</summary>
        protected ControlProperties props;
        #endregion
        #region Rendering
        /// <summary>
        /// Wird immer dann aufgerufen, wenn der OnPaint-Event ausgeführt wird.
        /// </summary>
        protected override void OnDraw() {
            // The images are rebuilt only when a property change set ForceImageRegeneration; other
            // paints reuse props.CurrentImage.
            if (this.ForceImageRegeneration == true) {
                // Sizes below 5 are raised to 5; for example, 3 x 40 becomes 5 x 40. Going through
                // RealSize sets the regeneration flag again, which the end of this method clears.
                if (this.RealSize.Width < 5) {
                    this.RealSize = new Size(5, this.RealSize.Height);
                }

                if (this.RealSize.Height < 5) {
                    this.RealSize = new Size(this.RealSize.Width, 5);
                }

                // After the two clamps this condition always holds, so buttons and indicators
                // always get their region recomputed for their shape before the images are
                // rebuilt.
                if (this.RealSize.Width >= 5 && this.RealSize.Height >= 5) {
                    if (this is SCIndicator)
                        ((SCIndicator)this).RecalculateRegion();
                    else if (this is SCButton)
                        ((SCButton)this).RecalculateRegion();
                }

                // Rebuilding needs Program.CurrentProject, because the project's no-image
                // operation, default image and default image text decide what CheckNoImage
                // substitutes when an image is missing.
                this.props.CreateObjectImages();
                this.props.CheckNoImage(Program.CurrentProject.Properties.NoImageOperation, Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
            }
            if (this.props.CurrentImage != null) {
                // The design bed is painted as a flat light-gray rectangle instead of its image.
                if (this is SCDesignBed) {
                    graphics.FillRectangle(new SolidBrush(Color.LightGray), 0, 0, this.Width, this.Height);
                } else {
                    graphics.DrawImage(props.CurrentImage, 0, 0, Width, Height);
                }
            }
            // The frame, handles, name and icons are drawn on every paint, after the image, so
            // they always appear on top of it.
            this.DrawFrame();
            // Cleared last, so anything that changes between two paints sets the flag again and
            // causes exactly one rebuild.
            this.ForceImageRegeneration = false;
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Konstruktor für die Deserialisierung einer SCObjekt-Instanz
        /// </summary>
        protected SCObject(SerializationInfo info, StreamingContext ctxt) : this() {
            // Runs this() first, so the context menu and handlers exist before the stored values
            // are applied. Properties must be restored first, because the LockPositionAndSize
            // setter writes into props. If a key is missing, the remaining reads are skipped, a
            // message box is shown and those values keep their defaults.
            try {
                this.Properties = (ControlProperties)info.GetValue("Properties", typeof(ControlProperties));
                this.AllowManipulation = info.GetBoolean("AllowManipulation");
                this.BackgroundImage = (Image)info.GetValue("BackgroundImage", typeof(Image));
                this.BackgroundImageLayout = (ImageLayout)info.GetValue("BackgroundImageLayout", typeof(ImageLayout));
                this.LockPositionAndSize = info.GetBoolean("LockPositionAndSize");
            } catch (Exception ex) {
                MessageBox.Show("Fehler beim Deserialisieren eines SCObject-Objekts: " + ex.Message);
            }
        }
        /// <summary>
        /// Serialisiert die Eigenschaften eines SCObjekts
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            // These five keys must match the names read by the deserialization constructor; an
            // override of this virtual method still has to supply them for that constructor to
            // succeed.
            info.AddValue("Properties", this.Properties);
            info.AddValue("AllowManipulation", this.AllowManipulation);
            info.AddValue("BackgroundImage", this.BackgroundImage);
            info.AddValue("BackgroundImageLayout", this.BackgroundImageLayout);
            info.AddValue("LockPositionAndSize", this.LockPositionAndSize);
        }
        #endregion
        #region POST/GET Methoden
        /// <summary>
        /// Gibt die Controleigenschaften an, ohne mit einem Neuzeichnen zu beginnen 
        /// </summary>
        public ControlProperties Properties {
            // The getter returns the shared ControlProperties reference, not a copy, so changes
            // made through it bypass the change events; callers that need a snapshot (AddCommand)
            // call Clone.
            get {
                return this.props;
            }
            set {
                // Replacing the whole properties object raises ChangedEvent but does not set
                // ForceImageRegeneration.
                this.props = value;
                CallChangedEvent(false);
            }
        }
        /// <summary>
        /// Eine äußere ID dient zum eindeutigen Identifizieren auf einer API-Ebene außerhalb des Designers.
        /// </summary>
        public int Id {
            // Like the other pass-through properties, this requires props to be assigned already;
            // Equals and the undo dictionary in SCObject_DragDrop both rely on Id.
            get { return props.Id; }
            set { props.Id = value; }
        }
        /// <summary>
        /// Gibt die Position des zu repräsentierenden Elements im Wertereihenverzeichnisses wieder (bspw. 10, wenn temp[10] benutzt werden soll).
        /// </summary>
        public int RemoteIndex {
            // A value above 0 is appended to the frame label as ", R:n" by DrawFrame.
            get { return props.RemoteIndex; }
            set { props.RemoteIndex = value; }
        }
        /// <summary>
        /// Spezifiziert den Typ des Controls (z.B. TCButton, TCIndicator, ...)
        /// </summary>
        public ObjectType ObjectType {
            // Used for equality, for matching templates on drag-drop and in
            // itemStandardTemplate_Click, and for the special web-resource cases in the mouse
            // handlers.
            get { return props.ObjectType; }
            set { props.ObjectType = value; }
        }

        /// <summary>
        /// Gibt den Repetitions-Timer des Elements an 	
        /// </summary>
        public int RepeatTimerInterval {
            get { return props.RepeatTimerInterval; }
            set { props.RepeatTimerInterval = value; }
        }
        /// <summary>
        /// Gibt den Aktualisierungsintervall des im Steuerelements enthaltenen Bildes an (nur für bewegende Bilder, bspw. um Animationen abzuspielen)
        /// </summary>
        public int UpdateInterval {
            // Reads and writes the same props.RepeatTimerInterval as RepeatTimerInterval, so both
            // properties always report the same number.
            get { return props.RepeatTimerInterval; }
            set { props.RepeatTimerInterval = value; }
        }
        /// <summary>
        /// Spezifiziert, ob die Hauptevents (StatusEnter, StatusLeave,...) auch ausgeführt werden, wenn das Element selber gar nicht sichtbar ist (Standart: true)
        /// </summary>
        public bool ExecuteEventsIfNotVisible {
            get { return props.ExecuteEventsIfNotVisible; }
            set { props.ExecuteEventsIfNotVisible = value; }
        }
        /// <summary>
        /// Spezifiziert, ob eine Wartemeldung (weiterhin) angezeigt werden soll. Diese Kann im Element TCStatusbar angegeben werden
        /// </summary>
        public bool ShowPleaseStandByMessage {
            get { return props.ShowPleaseStandByMessage; }
            set { props.ShowPleaseStandByMessage = value; }
        }
        /// <summary>
        /// Repräsentiert das Overlay-Bild
        /// </summary>
        public Image OverlayImage {
            get { return props.OverlayImage; }
            set {
                // Compares image references: assigning a different Image object, even one with
                // identical pixels, marks a rebuild and raises ChangedEvent, while assigning the
                // same reference does nothing.
                if (props.OverlayImage != value) {
                    this.ForceImageRegeneration = true;
                    props.OverlayImage = value;
                    CallChangedEvent(false);
                }
            }
        }
        /// <summary>
        /// Repräsentiert das Layout des Overlay-Bildes
        /// </summary>
        public ImageLayout OverlayImageLayout {
            get { return props.OverlayImageLayout; }
            set {
                // Only an actual change raises ChangedEvent; the layout value is stored in props
                // for the image code to use.
                if (props.OverlayImageLayout != value) {
                    props.OverlayImageLayout = value;
                    CallChangedEvent(false);
                }
            }
        }
        #region Allgemeine Eigenschaften
        /// <summary>
        /// Erlaubt bzw. verbietet das Zeichnen in das Overlay-Image
        /// </summary>
        public bool AllowOverlayDrawing {
            get { return props.AllowOverlayDrawing; }
            set { props.AllowOverlayDrawing = value; }
        }
        /// <summary>
        /// Erlaubt bzw. verbietet die Eingabe von Steuerbefehlen ("Original": BlockInputState)
        /// </summary>
        public bool AllowInput {
            get { return props.AllowInput; }
            set { props.AllowInput = value; }
        }


        /// <summary>Gets or sets value 1 of the visibility condition.</summary>
        public string VisibilityConditionValue1 {
            // HasConditionsToCheck treats a non-empty string in either this value or
            // VisibilityConditionValue2 as an active condition.
            get { return props.VisibilityConditionValue1; }
            set { props.VisibilityConditionValue1 = value; }
        }
        /// <summary>Gets or sets value 2 of the visibility condition.</summary>
        public string VisibilityConditionValue2 {
            get { return props.VisibilityConditionValue2; }
            set { props.VisibilityConditionValue2 = value; }
        }
        /// <summary>Gets or sets the operator of the visibility condition.</summary>
        public SharedLibrary.Code.Properties.IfClauseType VisibilityConditionOperator {
            get { return props.VisibilityConditionOperator; }
            set { props.VisibilityConditionOperator = value; }
        }
        /// <summary>Liefert oder setzt den Anfangswert</summary>
        public object InitialValue {
            get { return props.InitialValue; }
            set { props.InitialValue = value; }
        }
        /// <summary>
        /// Repräsentiert den niedrigsten Wert des TCSCObjects (benötigt für Fader, Fortschrittbalken, ...)
        /// </summary>
        public int MinValue {
            // Like MaxValue and Value, this only triggers a rebuild and ChangedEvent when the
            // number actually changes, so setting the same value repeatedly costs nothing.
            get { return props.MinValue; }
            set {
                if (props.MinValue != value) {
                    this.ForceImageRegeneration = true;
                    props.MinValue = value;
                    CallChangedEvent(false);
                }
            }
        }
        /// <summary>
        /// Repräsentiert den höchsten Wert des TCSCObjects (benötigt für Fader, Fortschrittbalken, ...)
        /// </summary>
        public int MaxValue {
            get { return props.MaxValue; }
            set {
                if (props.MaxValue != value) {
                    this.ForceImageRegeneration = true;
                    props.MaxValue = value;
                    CallChangedEvent(false);
                }
            }
        }


        /// <summary>
        /// Spezifiziert, ob die Position und Größe des Elements nachträglich noch veränderbar ist.
        /// </summary>
        public bool LockPositionAndSize {
            // The setter raises no event and does not repaint; itemLock_Click raises ChangedEvent
            // after locking the selection. A locked object is skipped by arrow nudges, drags and
            // group resizes, gets no resize cursors, and is drawn with a lock icon and without
            // handles.
            get { return props.LockPositionAndSize; }
            set {
                if (props.LockPositionAndSize != value) {
                    props.LockPositionAndSize = value;
                }
            }
        }
        /// <summary>
        /// Liefert die Größe des Steuerelements basierend auf dem voreingestellten Zoom
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Size Size {
            // Hides Control.Size with a read-only zoomed value that truncates instead of rounding;
            // for example, RealSize width 101 at zoom 150 reports 151.
            get {
                // A factor of 1 applies when no project exists, so the real size is reported
                // unchanged.
                double zoomFactor = 1; // the lowest possible zoom value is set by default
                if (Program.CurrentProject != null) {
                    zoomFactor = Program.CurrentProject.ZoomValue / 100.0;
                }
                return new Size((int)((((Size)this.RealSize).Width) * zoomFactor), (int)((((Size)this.RealSize).Height) * zoomFactor));
            }
        }
        /// <summary>
        /// Liefert die Position des Bedienelements basierend auf dem voreingestellten Zoom
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Point Location {
            // Read-only zoomed position that truncates like Size; for example, RealLocation
            // (33,10) at zoom 150 reports (49,15).
            get {
                double zoomFactor = 1; // the lowest possible zoom value is set by default
                if (Program.CurrentProject != null) {
                    zoomFactor = Program.CurrentProject.ZoomValue / 100.0;
                }
                return new Point((int)(((Point)this.RealLocation).X * zoomFactor), (int)(((Point)this.RealLocation).Y * zoomFactor));
            }
        }

        /// <summary>
        /// Gibt die tatsächliche Größe des Bedienelements ohne Berücksichtigung der voreingestellten Zoomfunktion an  
        /// </summary>
        public Size RealSize {
            // Unzoomed size, the one persisted in props. On change, faders and status bars switch
            // orientation: 200 x 20 becomes Horizontal, while 20 x 200 or a square 30 x 30 becomes
            // Vertical. The on-screen bounds are not touched here; UpdateZoomedSize applies them.
            get { return props.RealSize; }
            set {
                if (props.RealSize != value) {
                    props.RealSize = value;

                    if (this is SCFader) {
                        if (props.RealSize.Width > props.RealSize.Height) {
                            ((ControlPropertiesFader)props).Alignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                        } else {
                            ((ControlPropertiesFader)props).Alignment = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        }
                    }
                    if (this is SCStatusBar) {
                        if (props.RealSize.Width > props.RealSize.Height) {
                            ((ControlPropertiesStatusbar)props).Alignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                        } else {
                            ((ControlPropertiesStatusbar)props).Alignment = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        }
                    }
                    this.ForceImageRegeneration = true;
                }
            }
        }
        /// <summary>
        /// Gibt die tatsächliche Position des Bedienelements ohne Berücksichtigung der voreingestellten Zoomfunktion an 
        /// </summary>
        public Point RealLocation {
            // Unzoomed position. Setting it only stores the value: there is no repaint, no event
            // and no on-screen move, so callers invalidate or refresh themselves.
            get { return props.RealLocation; }
            set {
                if (props.RealLocation != value) {
                    props.RealLocation = value;
                }
            }
        }


        /// <summary>
        /// Sichtbarkeit des Steuerelements in der Designansicht
        /// </summary>
        public new bool Visible {
            // Reading returns the persisted ShowInDesignView flag. Setting false runs base.Visible
            // = false, then ShowInDesignView stores false, sets Visible again (base.Visible false,
            // ShowInDesignView now unchanged, so the recursion stops) and finally raises
            // ChangedEvent once.
            get { return ShowInDesignView; }
            set {
                base.Visible = value;
                ShowInDesignView = value;
            }
        }
        /// <summary>
        /// The "not equal" guard is what ends the mutual recursion with Visible.
        /// </summary>
        public bool ShowInDesignView {
            get { return props.ShowInDesignView; }
            set {
                if (props.ShowInDesignView != value) {
                    props.ShowInDesignView = value;
                    Visible = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Sagt aus in welchem Gruppenbereich das SCObject eingeschlossen wird
        /// </summary>
        public string GroupName {
            // An empty string means the object is not grouped; DrawFrame, SCObject_MouseDown and
            // contextMenuStrip_Opening all compare against "".
            get { return props.GroupName; }
            set {
                if (props.GroupName != value) {
                    props.GroupName = value;
                    CallChangedEvent(false);
                }
            }
        }
        /// <summary>
        /// Signalisiert, ob das Steuerelement selektiert ist oder nicht
        /// </summary>
        public bool Selected
{
            // A change invalidates the control so that DrawFrame adds or removes the dashed frame
            // and the handles.
            get { return this.selected; }
            set {
                if (this.selected != value) {
                    this.selected = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Signalisiert, ob das Hintergrundbild neu generiert werden muss
        /// </summary>
        public bool ForceImageRegeneration {
            // Set by the property setters that affect appearance and by UpdateZoomedSize; cleared
            // at the end of OnDraw.
            get { return innerForceImageRegeneration; }
            set { innerForceImageRegeneration = value; }
        }

        /// <summary>
        /// True when either visibility condition value is non-empty, whatever the operator is.
        /// </summary>
        public bool HasConditionsToCheck { get { return (this.VisibilityConditionValue1.Length > 0 || this.VisibilityConditionValue2.Length > 0); } }
        /// <summary>
        /// Always the global current project, not something found by walking up the parent chain.
        /// </summary>
        public AppCode.DesignerProject ParentProject { get { return Program.CurrentProject; } }


        /// <summary>
        /// Freeze-Modus
        /// </summary>
        public bool EventExecutionDisabledVar {
            // Every assignment repaints, even when the value is unchanged.
            get { return innerEventExecutionDisabledVar; }
            set {
                innerEventExecutionDisabledVar = value;
                this.Invalidate();
            }
        }
        /// <summary>Repräsentiert den aktuellen Wert des TCSCObjects (benötigt für Fader, Fortschrittbalken, ...)</summary>
        public int Value {
            // Changing the value forces a rebuild, because value-driven controls such as faders
            // draw it into their images.
            get {
                return props.Value;
            }
            set {
                if (props.Value != value) {
                    this.ForceImageRegeneration = true;
                    props.Value = value;
                    CallChangedEvent(false);
                }
            }
        }
        /// <summary>Repräsentiert den Anzeigetext des TCSCObjects (benötigt für Label etc...)</summary>
        public string Text {
            // Unlike most setters, this has no "unchanged" guard: every assignment repaints,
            // forces a rebuild and raises ChangedEvent. Labels also resize themselves to fit the
            // new text.
            get { return props.Text; }
            set { 
                props.Text = value;
                if (this is SCLabel) {
                    ((SCLabel)this).UpdateAutoSize();
                }
                Invalidate();
                this.ForceImageRegeneration = true;
                CallChangedEvent(false);
            }
        }
        /// <summary>Repräsentiert die Vorlage des Steuerelements</summary>
        public ControlTemplate Template {
            // Returns null instead of throwing while props is still unassigned; the setter
            // likewise ignores assignments until props exists.
            get {
                if (props != null)
                    return (props.Template);
                else
                    return null;
            }
            set {
                if (props != null) {
                    props.Template = value;
                    ForceImageRegeneration = true;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Beschreibt den aktuellen Status des TCTSCObjects
        /// </summary>
        public ObjectStatus MouseStatus {
            // Switched between NORMAL, ACTIVE and HOVER by the mouse handlers; only a real change
            // causes a repaint.
            get { return props.MouseStatus; }
            set {
                if (this.MouseStatus != value) {
                    props.MouseStatus = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Besorgt die Page, wo das Element eingebettet bzw. enthalten ist
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlIgnore]
        public SCPage ParentPage {
            // Walks up at most three parent levels; for example, an object inside a container
            // placed on a page is found through Parent.Parent. Deeper nesting returns null. Only
            // the exact SCPage type matches, because IsSCPageDerrivate compares types exactly.
            get {
                if (IsSCPageDerrivate(Parent)) {
                    return (SCPage)Parent;
                } else if (Parent != null && IsSCPageDerrivate(Parent.Parent)) {
                    return (SCPage)Parent.Parent;
                } else if (Parent != null && Parent.Parent != null && IsSCPageDerrivate(Parent.Parent.Parent)) {
                    return (SCPage)Parent.Parent.Parent;
                } else {
                    return null;
                }
            }
        }
        /// <summary>
        /// Repräsentiert den Treiber des Steuerelements (Der "eigentliche Befehlsempfänger")
        /// </summary>
        public new string Name {
            // Keeps props.Name and Control.Name in sync. The multi-object loops in
            // SCObject_MouseMove identify "this" object by Name, so another selected object with
            // the same Name is skipped there.
            get {
                return props.Name;
            }
            set {
                props.Name = value;
                base.Name = value;
                ForceImageRegeneration = true;
                CallChangedEvent(false);
            }
        }
        #endregion
        #region Command-Methoden
        /// <summary>
        /// Fügt ein neues Kommando in die Liste des Elements
        /// </summary>
        public void AddCommand(IxvaraCommand cmd, bool addToUndoBuffer) {
            // A null command is ignored. The list is created on first use, and adding the first
            // command forces a rebuild. For undo, the properties are cloned before Add, so the
            // snapshot is the state without the new command; it is stored with the active page
            // index and this object's index in that page's Controls list.
            if (cmd != null) {
                if (this.props.Commands == null) {
                    this.props.Commands = new List<IxvaraCommand>();
                }
                if (this.props.Commands.Count == 0) {
                    this.ForceImageRegeneration = true;
                }
                if (addToUndoBuffer) {
                    int propPageIndex = Program.CurrentProject.ActivePageIndex;
                    ControlProperties scOldProps = (ControlProperties)this.Properties.Clone();
                    int sobjIndex = Program.CurrentProject.Pages[propPageIndex].Controls.IndexOf(props);
                    Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectPropertyChanged, new List<object>() { propPageIndex, sobjIndex, scOldProps }));
                }
                this.props.Commands.Add(cmd);
                CallChangedEvent(false);
            }
        }
        /// <summary>
        /// Requires props.Commands to be non-null; AddCommand creates the list on first use.
        /// </summary>
        public bool HasCommands {
            get {
                return this.props.Commands.Count > 0;
            }
        }
        /// <summary>
        /// Repräsentiert die Liste der auszuführenden Befehle
        /// </summary>
        public List<IxvaraCommand> Commands {
            // Returns the live list; adding to it directly skips the undo entry, the rebuild and
            // the ChangedEvent that AddCommand provides.
            get { return this.props.Commands; }
            set { this.props.Commands = value; }
        }
        #endregion
        #endregion
        #region Methods, Routine
        /// <summary>
        /// Selektiert das Steuerelement
        /// </summary>
        public void Select() {
            // Ctrl on its own or Shift on its own toggles this object within the current
            // selection. Any other modifier state, including none or Ctrl+Shift, clears the page
            // selection first and selects only this object; that cast requires the direct parent
            // to be an SCPage.
            if (ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift) {
                Selected = !Selected;
            } else if (!(ModifierKeys == Keys.Control) && !(ModifierKeys == Keys.Shift)) {
                ((SCPage)this.Parent).UnselectAllObjects();
                Selected = true;
            }
        }

        /// <summary>
        /// Unselektiert das Steuerelement
        /// </summary>
        public void UnSelect() {
            // After deselecting, focus follows the remaining selection: exactly one object left
            // becomes the focused item, no object left focuses the page, and two or more leave
            // focus unchanged.
            Selected = false;
            if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1) {
                // FocusedItem is reset to null before being set, so the final assignment always
                // starts from null even when the same object is already focused.
                Program.CurrentProject.FocusedItem = null;
                Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage.SelectedObjects[0];
            } else if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 0) {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
            }
        }

        /// <summary>
        /// Platzhaltermehtode für den Aufruf von Invalidate über einen Timer
        /// </summary>
        public void InvokedInvalidate(object o, EventArgs e) {
            // Has the EventHandler signature, so it can be attached to a timer's Tick event to
            // repaint periodically.
            Invalidate();
        }

        public void UpdateListItem() {
        }

        /// <summary>
        /// Zeichnet den "Rahmen" um das SCObject
        /// </summary>
        public void DrawFrame() {
            // Draws the overlays on top of the image; everything is skipped unless the object sits
            // inside a page (ParentPage non-null).
            try {
                if (Parent != null && ParentPage != null) {
                    // The label is built in a fixed order: name, then the size for media objects,
                    // then the remote index, then the group name; for example, "Logo (120 x 80),
                    // R:3 - Header".
                    string name = this.Name;
                    if (this is SCMedia) {
                        name = name + " (" + (RealSize).Width + " x " + (RealSize).Height + ")";
                    }
                    if (this.RemoteIndex > 0) {
                        name = name + ", R:" + this.RemoteIndex; // Remote Reference Index wird angezeigt
                    }

                    // White is the normal frame and handle colour; grouped objects switch to
                    // yellow so groups stand out.
                    Brush brw = new SolidBrush(Color.White);
                    // The black dashed pen (5 on, 5 off) is drawn over the solid white or yellow
                    // frame, which gives alternating light and black dashes.
                    Pen penWhite = new Pen(new SolidBrush(Color.Black), 1f);
                    penWhite.DashPattern = new float[] { 5f, 5f };

                    if (GroupName != "") {
                        brw = new SolidBrush(Color.Yellow);
                        name = (name + " - " + GroupName);
                    }

                    // Semi-transparent black used to outline the handles.
                    Brush brw3 = new SolidBrush(Color.FromArgb(180, 0, 0, 0));
                    // Only buttons and indicators can report Circle or RoundedCorners; every other
                    // type is framed as a square.
                    SharedLibrary.Code.Templates.ObjectShape objShape = SharedLibrary.Code.Templates.ObjectShape.Square;
                    if (this is SCButton && ((SCButton)this).Shape == SharedLibrary.Code.Templates.ObjectShape.Circle ||
                        this is SCIndicator && ((SCIndicator)this).Shape == SharedLibrary.Code.Templates.ObjectShape.Circle) {
                        objShape = SharedLibrary.Code.Templates.ObjectShape.Circle;
                    } else if (this is SCButton && ((SCButton)this).Shape == SharedLibrary.Code.Templates.ObjectShape.RoundedCorners ||
                        this is SCIndicator && ((SCIndicator)this).Shape == SharedLibrary.Code.Templates.ObjectShape.RoundedCorners) {
                        objShape = SharedLibrary.Code.Templates.ObjectShape.RoundedCorners;
                    }
                    // Draws a 16-pixel dark-to-transparent strip behind the name text; circles get
                    // no strip because their top edge is curved.
                    if (objShape != SharedLibrary.Code.Templates.ObjectShape.Circle && Program.Settings.ShowControlNames) {
                        graphics.FillRectangle(new LinearGradientBrush(new Rectangle(0, 0, Width, 16), Color.FromArgb(120, 0, 0, 0), Color.FromArgb(0, 0, 0, 0), LinearGradientMode.Horizontal), 0, 0, Width, 16);
                    }
                    // Labels get only a rectangle frame without handles; all other types get a
                    // frame matching their shape plus handles when unlocked.
                    if (Selected) {
                        // Handles are sqb - 1 = 7 pixels across: ellipses at the four corners and
                        // squares at the four edge midpoints.
                        int sqb = 8; // der Squarebase
                        if (!(this is SCLabel)) {
                            if (objShape == SharedLibrary.Code.Templates.ObjectShape.Circle) {
                                graphics.DrawEllipse(new Pen(brw, 1f), 1, 1, Width - 2, Height - 2);
                                graphics.DrawEllipse(penWhite, 1, 1, Width - 2, Height - 2);
                            } else if (objShape == SharedLibrary.Code.Templates.ObjectShape.Square) {
                                graphics.DrawRectangle(new Pen(brw, 1f), 0, 0, Width - 1, Height - 1);
                                graphics.DrawRectangle(penWhite, 0, 0, Width - 1, Height - 1);
                            } else {
                                int currentCornerRadius = 0;
                                if (this is SCButton) {
                                    currentCornerRadius = ((SCButton)this).CornerRadius;
                                } else if (this is SCIndicator) {
                                    currentCornerRadius = ((SCIndicator)this).CornerRadius;
                                }
                                // The corner radius is stored unzoomed, so it is scaled like the
                                // bounds; a radius of 10 at zoom 150 becomes 15, and each arc uses
                                // a 30 x 30 box.
                                double zoomFactor = Program.CurrentProject.ZoomValue / 100.0;
                                int zoomedRadius = (int)Math.Round(currentCornerRadius * zoomFactor);
                                Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
                                Pen cRPen = new Pen(brw, 1f);
                                cRPen.EndCap = cRPen.StartCap = penWhite.StartCap = penWhite.EndCap = LineCap.Round;
                                GraphicsPath gp = new GraphicsPath();
                                // The four arcs run clockwise from the top-left (start angles 180,
                                // 270, 0 and 90, each sweeping 90 degrees); CloseAllFigures joins
                                // them with straight edges into one closed outline.
                                gp.AddArc(bounds.X, bounds.Y, 2 * zoomedRadius, 2 * zoomedRadius, 180, 90);
                                gp.AddArc(bounds.X + bounds.Width - 2 * zoomedRadius, bounds.Y, 2 * zoomedRadius, 2 * zoomedRadius, 270, 90);
                                gp.AddArc(bounds.X + bounds.Width - 2 * zoomedRadius, bounds.Y + bounds.Height - 2 * zoomedRadius, 2 * zoomedRadius, 2 * zoomedRadius, 0, 90);
                                gp.AddArc(bounds.X, bounds.Y + bounds.Height - 2 * zoomedRadius, 2 * zoomedRadius, 2 * zoomedRadius, 90, 90);
                                gp.CloseAllFigures();
                                graphics.DrawPath(cRPen, gp);
                                graphics.DrawPath(penWhite, gp);
                            }
                            // Locked objects show no handles, which matches the mouse handlers
                            // that refuse to resize them.
                            if (!props.LockPositionAndSize) {
                                // top left
                                graphics.FillEllipse(brw, 0, 0, sqb - 1, sqb - 1);
                                graphics.DrawEllipse(new Pen(brw3), 0, 0, sqb - 1, sqb - 1);
                                // top right
                                graphics.FillEllipse(brw, Width - sqb, 0, sqb - 1, sqb - 1);
                                graphics.DrawEllipse(new Pen(brw3), Width - sqb, 0, sqb - 1, sqb - 1);
                                // bottom left
                                graphics.FillEllipse(brw, 0, Height - sqb, sqb - 1, sqb - 1);
                                graphics.DrawEllipse(new Pen(brw3), 0, Height - sqb, sqb - 1, sqb - 1);
                                // bottom right
                                graphics.FillEllipse(brw, Width - sqb, Height - sqb, sqb - 1, sqb - 1);
                                graphics.DrawEllipse(new Pen(brw3), Width - sqb, Height - sqb, sqb - 1, sqb - 1);
                                // middle top
                                int xOffsetHelp = Width / 2 - sqb / 2;
                                int yOffsetHelp = Height / 2 - sqb / 2;
                                graphics.FillRectangle(brw, xOffsetHelp, 0, sqb - 1, sqb - 1);
                                graphics.DrawRectangle(new Pen(brw3), xOffsetHelp, 0, sqb - 1, sqb - 1);
                                // middle right
                                graphics.FillRectangle(brw, Width - sqb, yOffsetHelp, sqb - 1, sqb - 1);
                                graphics.DrawRectangle(new Pen(brw3), Width - sqb, yOffsetHelp, sqb - 1, sqb - 1);
                                // middle left
                                graphics.FillRectangle(brw, 0, yOffsetHelp, sqb - 1, sqb - 1);
                                graphics.DrawRectangle(new Pen(brw3), 0, yOffsetHelp, sqb - 1, sqb - 1);
                                // middle bottom
                                graphics.FillRectangle(brw, xOffsetHelp, Height - sqb, sqb - 1, sqb - 1);
                                graphics.DrawRectangle(new Pen(brw3), xOffsetHelp, Height - sqb, sqb - 1, sqb - 1);
                            }
                        } else {
                            graphics.DrawRectangle(new Pen(brw, 1f), 0, 0, Width - 1, Height - 1);
                            graphics.DrawRectangle(penWhite, 0, 0, Width - 1, Height - 1);
                        }
                    }
                    // The name is drawn in white at the top left, or vertically centred at Height
                    // / 2 - 4 for circles.
                    if (Program.Settings.ShowControlNames) {
                        Font fnt = new Font("Trebuchet MS", 8, FontStyle.Regular);
                        if (objShape == SharedLibrary.Code.Templates.ObjectShape.Circle) {
                            DrawText(name, fnt, new SolidBrush(Color.White), new Point(4, Height / 2 - 4));
                        } else {
                            DrawText(name, fnt, new SolidBrush(Color.White), new Point(4, 0));
                        }
                    }

                    // Status icons sit at the top right: the command icon at Width - 36 and the
                    // lock icon 12 pixels further right; for Width 100 that gives 64 and 76. For
                    // circles they start at the horizontal centre.
                    int drawX = Width - 36;
                    if (objShape == SharedLibrary.Code.Templates.ObjectShape.Circle) {
                        drawX = Width / 2;
                    }
                    int drawY = 1;
                    if (HasCommands) {
                        graphics.DrawImage(SCDesigner.Properties.Resources.flash_yellow_16, drawX, drawY, 16, 16);
                    }
                    // The lock position moves right whether or not the command icon was drawn, so
                    // each icon always keeps the same place.
                    drawX += 12;
                    if (LockPositionAndSize) {
                        graphics.DrawImage(SCDesigner.Properties.Resources.lock2_16, drawX, drawY, 16, 16);
                    }
                }
            } catch {
            }
        }

        public static int GetVisibleIdOfProperty(int property_index, SCObject obj) {
            return -1;
        }
        public static int FindPropertyInObject(string property_name, SCObject obj) {
            return -1;
        }
        protected bool shiftKeyPressed;
        /// <summary>Signalisiert die Möglichkeit, dass das Control ausgeblendet werden soll</summary>
        protected bool shouldBeVisible;
        #endregion
        #region Eventhandling
        /// <summary>
        /// Hover hit test, run only while no drag is in progress. The resize band is 5 pixels wide.
        /// The corner zones reach 5 pixels outside the bounds, while the edge zones lie inside
        /// them. With Width 100 and Height 50: pointer (98,48) gives ChangeWidthHeight and
        /// SizeNWSE, (50,3) gives ChangeY and SizeNS, and (50,25) gives SizeAll without changing
        /// resizeMode.
        /// </summary>
        protected void SCObject_MouseCheck(object sender, MouseEventArgs e) {
            if (!mouseDnFired)
            {
                // Each hover move sets ACTIVE, which repaints only when the status actually
                // changes.
                MouseStatus = ObjectStatus.ACTIVE;
                // The cursor is reset first, so a locked object ends up with the default arrow
                // because neither branch below applies to it.
                Cursor = Cursors.Default;
                short offset = 5;
                if (!mouseDnFired && (ObjectType != ObjectType.TctWebresource) && !LockPositionAndSize)
                {
                    // Ecke links-oben
                    if ((e.X >= -offset && e.X <= offset) && (e.Y >= -offset && e.Y <= offset)) {
                        resizeMode = ResizeMode.ChangeXY;
                        Cursor = Cursors.SizeNWSE;
                    }
                    // Ecke rechts-unten
                    else if ((e.X >= Width - offset && e.X <= Width + offset) && (e.Y >= Height - offset && e.Y <= Height + offset)) {
                        resizeMode = ResizeMode.ChangeWidthHeight;
                        Cursor = Cursors.SizeNWSE;
                    }
                    // Ecke links-unten
                    else if ((e.X >= -offset && e.X <= offset) && (e.Y >= Height - offset && e.Y <= Height + offset)) {
                        resizeMode = ResizeMode.ChangeXHeight;
                        Cursor = Cursors.SizeNESW;
                    }
                    // Ecke rechts-oben
                    else if ((e.X >= Width - offset && e.X <= Width + offset) && (e.Y >= -offset && e.Y <= offset)) {
                        resizeMode = ResizeMode.ChangeWidthY;
                        Cursor = Cursors.SizeNESW;
                    }
                    // horizontale Kante links
                    else if (e.X >= 0 && e.X <= offset) {
                        resizeMode = ResizeMode.ChangeX;
                        Cursor = Cursors.SizeWE;
                    }
                    // horizontale Kante rechts
                    else if (e.X >= Width - offset && e.X <= Width) {
                        resizeMode = ResizeMode.ChangeWidth;
                        Cursor = Cursors.SizeWE;
                    }
                    // verticale Kante OBEN
                    else if (e.Y >= 0 && e.Y <= offset) {
                        resizeMode = ResizeMode.ChangeY;
                        Cursor = Cursors.SizeNS;
                    }
                    // vertikale Kante UNTEN
                    else if (e.Y >= Height - offset && e.Y <= Height) {
                        resizeMode = ResizeMode.ChangeHeight;
                        Cursor = Cursors.SizeNS;
                    } else {
                        Cursor = Cursors.SizeAll;
                    }
                }
                // Web-resource objects never get resize zones; unlocked ones always show the move
                // cursor.
                if (ObjectType == SharedLibrary.Code.Properties.ObjectType.TctWebresource && !LockPositionAndSize) {
                    Cursor = Cursors.SizeAll;
                }
            }
        }
        /// <summary>
        /// A double-click opens the same command dialog as the "add command" menu item.
        /// </summary>
        protected void SCObject_DoubleClick(object sender, EventArgs e) {
            itemAddCommand_Click(sender, e);
        }
        /// <summary>
        /// Platzhaltermethode für den "Mouse Down"- Event eines SCObject-Steuerelements
        /// </summary>
        protected void SCObject_MouseDown(object sender, MouseEventArgs e) {
            // The bounds are backed up before anything moves, so MouseUp can compute the total
            // move and resize offsets of this gesture.
            MouseStatus = ObjectStatus.HOVER;

            mouseDnFired = true;
            realLocation_backup = RealLocation;
            realSize_backup = RealSize;


            // Left press on an unselected object: without Ctrl or Shift, a grouped object selects
            // its whole group, and otherwise Select applies its toggle rules. Ctrl or Shift on an
            // already selected object removes it from the selection.
            if (e.Button == MouseButtons.Left) {
                if (!Selected) {
                    if (GroupName != "" && ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift) {
                        ((SCPage)this.Parent).UnselectAllObjects();
                        ((SCPage)this.Parent).SelectGroupObjects(GroupName);
                    } else {
                        Select();
                    }
                } else if (ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift) {
                    UnSelect();
                }
                // Drag preparation runs only for unlocked objects; a locked object can still be
                // selected but never moved or resized.
                if (!LockPositionAndSize) {
                    mouseLocationInControl_old = new Point(e.X, e.Y);
                    if (ObjectType != SharedLibrary.Code.Properties.ObjectType.TctWebresource) {
                        // The resize band at press time is 5 pixels inside any edge; for Width 100
                        // that is x in 0..5 or 95..100. Which edge is used comes from the
                        // resizeMode last set while hovering.
                        if ((e.X <= Width && e.X >= Width - 5) || (e.X >= 0 && e.X <= 5) || (e.Y <= Height && e.Y >= Height - 5) || (e.Y >= 0 && e.Y <= 5)) {
                            editMode = EditMode.Resize;

                        }
                        else {
                            editMode = EditMode.Move;

                        }
                    } else
                        editMode = EditMode.Move;
                    // One subscription is added per press; SCObject_MouseUp removes this handler
                    // repeatedly to detach it again.
                    MouseMove += new MouseEventHandler(this.SCObject_MouseMove);
                }
            }
            // A right click on an unselected object selects it, so the context menu that follows
            // acts on it; with Ctrl or Shift the current selection is left as it is.
            if (e.Button == MouseButtons.Right && !Selected && ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift) {
                Select();
            }
            // The selected object becomes the project's focused item; an object deselected above
            // keeps focus handling from UnSelect.
            if (Selected) {
                Program.CurrentProject.FocusedItem = this;
            }

            // The controls tree is refreshed on every press so that it shows the new selection.
            Program.MainApplication.UpdateTreeViewControls();
        }
        /// <summary>
        /// Platzhaltermethode für den "Mouse Up"- Event eines SCObject-Steuerelements
        /// </summary>
        protected void SCObject_MouseUp(object sender, MouseEventArgs e) {
            // The status goes back to NORMAL and the dragging handler is detached.
            MouseStatus = ObjectStatus.NORMAL;
            // Each -= removes at most one matching subscription (same target and method), and
            // removing an absent one does nothing, so up to ten leftover subscriptions are
            // cleared.
            for (int i = 0; i < 10; i++) {
                MouseMove -= new MouseEventHandler(SCObject_MouseMove);
            }
            bool valueHasChanged = false;

            // Undo steps identify objects by their position in the page's Controls list, collected
            // for every selected object before the step is recorded.
            List<int> allObjIds = new List<int>();
            foreach (SCObject scObj in Program.CurrentProject.ActivePage.SelectedObjects) {
                allObjIds.Add(Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls.IndexOf(scObj.Properties));
            }

            // If both location and size changed, one combined step is recorded; otherwise a
            // separate step is recorded for whichever changed. Offsets are taken from this object
            // only; for example, a move from (40,40) to (60,50) stores (20,10) for all listed
            // objects.
            if (realLocation_backup != RealLocation && realSize_backup != RealSize && mouseDnFired) {
                Point moveLocationOffset = new Point(((Point)this.RealLocation).X - realLocation_backup.X, ((Point)this.RealLocation).Y - realLocation_backup.Y);
                Size resizeLocationOffset = new Size(((Size)this.RealSize).Width - realSize_backup.Width, ((Size)this.RealSize).Height - realSize_backup.Height);
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsResizedAndMoved, new List<object>() { Program.CurrentProject.ActivePageIndex, moveLocationOffset, resizeLocationOffset, allObjIds }));
                realLocation_backup = RealLocation;

                realSize_backup = RealSize;
                valueHasChanged = true;
            } else {

                if (realLocation_backup != RealLocation && mouseDnFired) {
                    Point moveLocationOffset = new Point(((Point)this.RealLocation).X - realLocation_backup.X, ((Point)this.RealLocation).Y - realLocation_backup.Y);
                    Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsMoved, new List<object>() { Program.CurrentProject.ActivePageIndex, moveLocationOffset, allObjIds }));
                    realLocation_backup = RealLocation;
                    valueHasChanged = true;
                }
                if (realSize_backup != RealSize && mouseDnFired) {
                    Size resizeLocationOffset = new Size(((Size)this.RealSize).Width - realSize_backup.Width, ((Size)this.RealSize).Height - realSize_backup.Height);
                    Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsResized, new List<object>() { Program.CurrentProject.ActivePageIndex, resizeLocationOffset, allObjIds }));
                    realSize_backup = RealSize;
                    valueHasChanged = true;
                }
            }
            // ChangedEvent is raised only when a move or resize was actually recorded, so a plain
            // click causes no change notification.
            if (valueHasChanged) { CallChangedEvent(false); }
            UpdateListItem();
            // The press state is cleared after the undo check, because that check requires it to
            // be still true.
            mouseDnFired = false;
            if (Selected) {
                // A selected object takes keyboard focus, so arrow nudges and the Delete or
                // clipboard keys reach its handlers.
                Focus();
            }
        }

        /// <summary>
        /// Accepts a position as long as part of the object overlaps the page. For a 800 x 600 page
        /// and an object 100 wide, X from -99 to 799 passes. Requires ParentPage to be non-null.
        /// </summary>
        private bool IsValidMoveOperation(Point newLocation, Size objectSize) {
            bool returnValue =
            (newLocation.X + objectSize.Width > 0 &&
             newLocation.Y + objectSize.Height > 0 &&
             newLocation.X < this.ParentPage.Properties.Size.Width &&
             newLocation.Y < this.ParentPage.Properties.Size.Height);
            return returnValue;
        }

        /// <summary>
        /// Platzhaltermethode für den "Mouse Move"- Event eines SCObject-Steuerelements
        /// </summary>
        protected void SCObject_MouseMove(object sender, MouseEventArgs e) {
            // Only left-button drags change anything; the other buttons pass through without
            // effect.
            if (e.Button == MouseButtons.Left) {
                ResetMouseEventArgs();
                MouseStatus = ObjectStatus.HOVER;
                double zoomFactor = Program.CurrentProject.ZoomValue / 100.0;
                Size gridSize = Program.CurrentProject.GridSize;
                Point newLocation = RealLocation;
                // The pixel delta is divided by the zoom factor and truncated to get unzoomed
                // units; at zoom 200 a 15-pixel drag becomes 7, and a 1-pixel drag becomes 0,
                // which ends the event without a change.
                Point mousedOffsetLocation = new Point((int)((e.X - mouseLocationInControl_old.X) / zoomFactor), (int)((e.Y - mouseLocationInControl_old.Y) / zoomFactor));
                Point offset = new Point(0, 0);
                Size newSize = RealSize;
                if (mousedOffsetLocation.X != 0 || mousedOffsetLocation.Y != 0) {
                    if (editMode == EditMode.Resize) {
                        Point oldLoc = new Point(0, 0);
                        // The pointer in the parent's client coordinates, used by the right and
                        // bottom edge cases to measure against the current edge.
                        Point currentAbsLoc = this.Parent.PointToClient(this.PointToScreen(e.Location));
                        bool snapXToGridIs = false;
                        bool snapYToGridIs = false;
                        bool snapWToGridIs = false;
                        bool snapHToGridIs = false;
                        // With the grid shown, only the coordinates that the dragged edge or
                        // corner controls are snapped; the opposite edges keep their values.
                        if (Program.CurrentProject.ShowGrid) {
                            if (resizeMode == ResizeMode.ChangeXY) {
                                snapXToGridIs = snapYToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeWidthY) {
                                snapYToGridIs = snapWToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeXHeight) {
                                snapXToGridIs = snapHToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeWidthHeight) {
                                snapWToGridIs = snapHToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeX) {
                                snapXToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeY) {
                                snapYToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeWidth) {
                                snapWToGridIs = true;
                            } else if (resizeMode == ResizeMode.ChangeHeight) {
                                snapHToGridIs = true;
                            }
                        }

                        // Dragging the top-left corner moves the location by the delta and changes
                        // the size by the opposite amount; a drag of (-10,-5) moves the location
                        // by (-10,-5) and grows the size by (10,5).
                        if (resizeMode == ResizeMode.ChangeXY) {
                            offset.X = -mousedOffsetLocation.X;
                            offset.Y = -mousedOffsetLocation.Y;
                        } else if (resizeMode == ResizeMode.ChangeWidthY) {
                            // The top-right corner does not move the left edge, so the pointer is
                            // measured from the current top-right corner in parent coordinates.
                            // The location moves only vertically, and the width grows by the
                            // horizontal distance.
                            oldLoc = this.Parent.PointToClient(this.PointToScreen(new Point(this.Width, 0)));
                            Point offsetHelp = new Point(currentAbsLoc.X - oldLoc.X, currentAbsLoc.Y - oldLoc.Y);
                            mousedOffsetLocation.X = 0;
                            mousedOffsetLocation.Y = offsetHelp.Y;
                            offset.X = offsetHelp.X;
                            offset.Y = -offsetHelp.Y;
                        } else if (resizeMode == ResizeMode.ChangeXHeight) {
                            // The bottom-left corner is the mirror case: the location moves only
                            // horizontally, and the height grows by the vertical distance from the
                            // current bottom-left corner.
                            oldLoc = this.Parent.PointToClient(this.PointToScreen(new Point(0, this.Height)));
                            Point offsetHelp = new Point(currentAbsLoc.X - oldLoc.X, currentAbsLoc.Y - oldLoc.Y);
                            mousedOffsetLocation.X = offsetHelp.X;
                            mousedOffsetLocation.Y = 0;
                            offset.X = -offsetHelp.X;
                            offset.Y = offsetHelp.Y;
                        } else if (resizeMode == ResizeMode.ChangeWidthHeight) {
                            // The bottom-right corner leaves the location fixed; the size grows by
                            // the pointer's distance from the current bottom-right corner. Because
                            // the control does not move, the distance from the press point would
                            // keep adding up the whole drag.
                            oldLoc = this.Parent.PointToClient(this.PointToScreen(new Point(this.Width, this.Height)));
                            Point offsetHelp = new Point(currentAbsLoc.X - oldLoc.X, currentAbsLoc.Y - oldLoc.Y);
                            offset = offsetHelp;
                            mousedOffsetLocation.X = mousedOffsetLocation.Y = 0;
                        } else if (resizeMode == ResizeMode.ChangeX) {
                            // The left and top edges reuse the control-relative delta, because the
                            // control moves with them; the other axis is zeroed.
                            offset.X = -mousedOffsetLocation.X;
                            mousedOffsetLocation.Y = offset.Y = 0;
                        } else if (resizeMode == ResizeMode.ChangeY) {
                            offset.Y = -mousedOffsetLocation.Y;
                            mousedOffsetLocation.X = offset.X = 0;
                        } else if (resizeMode == ResizeMode.ChangeWidth) {
                            // The right and bottom edges measure from the current edge, for the
                            // same reason as the corner cases that keep the location fixed.
                            oldLoc = this.Parent.PointToClient(this.PointToScreen(new Point(this.Width, 0)));
                            int xoffsetHelp = currentAbsLoc.X - oldLoc.X;
                            mousedOffsetLocation.X = mousedOffsetLocation.Y = offset.Y = 0;
                            offset.X = xoffsetHelp;
                        } else if (resizeMode == ResizeMode.ChangeHeight) {
                            oldLoc = this.Parent.PointToClient(this.PointToScreen(new Point(0, this.Height)));
                            int yoffsetHelp = currentAbsLoc.Y - oldLoc.Y;
                            mousedOffsetLocation.X = mousedOffsetLocation.Y = offset.X = 0;
                            offset.Y = yoffsetHelp;
                        }

                        // A step that would make the size smaller than MinimumSize (10 x 10) is
                        // ignored entirely, which leaves both location and size as they were.
                        if (newSize.Width + offset.X < MinimumSize.Width) { return; }

                        if (newSize.Height + offset.Y < MinimumSize.Height) { return; }

                        Point loc_old = (Point)newLocation;
                        Size size_old = (Size)newSize;
                        newSize.Width += offset.X;
                        newSize.Height += offset.Y;
                        // mousedOffsetLocation was zeroed above on every axis that must stay
                        // fixed, so adding it moves only the dragged left or top edges.
                        newLocation.X += mousedOffsetLocation.X;
                        newLocation.Y += mousedOffsetLocation.Y;

                        // Snaps the selected coordinates to the nearest grid multiple, then
                        // subtracts the location's snap shift from the size so the opposite edge
                        // stays put. Grid 10, dragging the left edge to X = 43 with width 57: X
                        // snaps to 40, and the width becomes 57 + 3 = 60, so the right edge stays
                        // at 100. Math.Round rounds ties to even, so 4.5 becomes 4.
                        if (Program.CurrentProject.ShowGrid) {
                            Point newLocation_old = newLocation;
                            if (snapXToGridIs) {
                                newLocation.X = (int)(Math.Round((double)newLocation.X / (double)gridSize.Width) * gridSize.Width);
                            }
                            if (snapYToGridIs) {
                                newLocation.Y = (int)(Math.Round((double)newLocation.Y / (double)gridSize.Height) * gridSize.Height);
                            }
                            if (snapWToGridIs) {
                                newSize.Width = (int)(Math.Round((double)newSize.Width / (double)gridSize.Width) * gridSize.Width);
                            }

                            if (snapHToGridIs) {
                                newSize.Height = (int)(Math.Round((double)newSize.Height / (double)gridSize.Height) * gridSize.Height);
                            }
                            Point offsetLocation_grid = new Point(newLocation.X - newLocation_old.X, newLocation.Y - newLocation_old.Y);
                            newSize.Width -= offsetLocation_grid.X;
                            newSize.Height -= offsetLocation_grid.Y;
                        }

                        // The changes of this object are recorded as offsets so the same amounts
                        // can be applied to the other selected objects.
                        Point offsetLocation = new Point(newLocation.X - loc_old.X, newLocation.Y - loc_old.Y);
                        Size sizeOffset = new Size(newSize.Width - size_old.Width, newSize.Height - size_old.Height);
                        bool changeWasMade = false;
                        // Changes are applied only when the size really changed; a location shift
                        // with an unchanged size is dropped.
                        if (RealSize != newSize) {
                            changeWasMade = true;
                            RealSize = newSize;
                            if (RealLocation != newLocation) {
                                RealLocation = newLocation;
                            }
                            // Refresh repaints at once instead of waiting for the message loop, so
                            // the handles follow the pointer.
                            Refresh();
                        }

                        if (changeWasMade) {
                            // Each other unlocked selected object gets the same size delta. If
                            // that would bring a dimension below its minimum, the dimension is
                            // clamped and that axis' location offset is skipped; if both are
                            // clamped, the location is not changed at all. For example, width 12
                            // with delta -5 becomes 10, and X stays put.
                            foreach (SCObject currentSCObject in Program.CurrentProject.ActivePage.SelectedObjects) {
                                bool canApplyX = true;
                                bool canApplyY = true;
                                if (!currentSCObject.Name.Equals(Name) && !currentSCObject.LockPositionAndSize) {
                                    currentSCObject.RealSize = new Size(currentSCObject.RealSize.Width + sizeOffset.Width, currentSCObject.RealSize.Height + sizeOffset.Height);
                                    if (currentSCObject.RealSize.Width < currentSCObject.MinimumSize.Width) {
                                        currentSCObject.RealSize = new Size(currentSCObject.MinimumSize.Width, currentSCObject.RealSize.Height);
                                        canApplyX = false;
                                    }
                                    if (currentSCObject.RealSize.Height < currentSCObject.MinimumSize.Height) {
                                        currentSCObject.RealSize = new Size(currentSCObject.RealSize.Width, currentSCObject.MinimumSize.Height);
                                        canApplyY = false;
                                    }
                                    if (canApplyX || canApplyY) {
                                        if (!canApplyX) {
                                            currentSCObject.RealLocation = new Point(currentSCObject.RealLocation.X, currentSCObject.RealLocation.Y + offsetLocation.Y);
                                        } else if (!canApplyY) {
                                            currentSCObject.RealLocation = new Point(currentSCObject.RealLocation.X + offsetLocation.X, currentSCObject.RealLocation.Y);
                                        } else {
                                            currentSCObject.RealLocation = new Point(currentSCObject.RealLocation.X + offsetLocation.X, currentSCObject.RealLocation.Y + offsetLocation.Y);
                                        }
                                        currentSCObject.Invalidate();
                                    }
                                }
                            }
                            Parent.Refresh();
                        }
                    } else {
                        // Move: this object's target position is snapped to the grid, and the
                        // delta is recomputed from the snapped result, so other selected objects
                        // move by the same snapped amount without being snapped themselves. Grid
                        // 10, RealLocation (40,40), delta (7,2): target (47,42) snaps to (50,40),
                        // giving delta (10,0).
                        newLocation = RealLocation;
                        newLocation.X += mousedOffsetLocation.X;
                        newLocation.Y += mousedOffsetLocation.Y;

                        if (Program.CurrentProject.ShowGrid) {
                            Point newLocation_old = RealLocation;
                            newLocation.X = (int)(Math.Round((double)newLocation.X / (double)gridSize.Width) * gridSize.Width);
                            newLocation.Y = (int)(Math.Round((double)newLocation.Y / (double)gridSize.Height) * gridSize.Height);

                            mousedOffsetLocation = new Point(newLocation.X - newLocation_old.X, newLocation.Y - newLocation_old.Y);
                        }
                        // Every unlocked selected object is checked before any of them moves; if
                        // one would leave the page entirely, the whole step is dropped, so the
                        // selection keeps its arrangement.
                        foreach (SCObject currentSCObject in Program.CurrentProject.ActivePage.SelectedObjects) {
                            if (!currentSCObject.LockPositionAndSize) {
                                Point newLoc = new Point(currentSCObject.RealLocation.X + mousedOffsetLocation.X, currentSCObject.RealLocation.Y + mousedOffsetLocation.Y);
                                if (!IsValidMoveOperation(newLoc, currentSCObject.RealSize)) { return; }
                            }
                        }

                        bool changeWasMade = false;
                        // This object is moved first; the others follow below, identified by
                        // having a different Name.
                        if (RealLocation != newLocation) {
                            changeWasMade = true;
                            RealLocation = newLocation;
                        }
                        if (changeWasMade) {
                            foreach (SCObject currentSCObject in Program.CurrentProject.ActivePage.SelectedObjects) {
                                if (!currentSCObject.Name.Equals(Name) && !currentSCObject.LockPositionAndSize) {
                                    Point newLoc = new Point(currentSCObject.RealLocation.X + mousedOffsetLocation.X, currentSCObject.RealLocation.Y + mousedOffsetLocation.Y);
                                    currentSCObject.RealLocation = newLoc;
                                }
                            }
                            // Refreshing the parent repaints every moved sibling in one pass.
                            Parent.Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Platzhaltermethode für den "Mouse Leave"- Event eines SCObject-Steuerelements
        /// </summary>
        protected void SCObject_MouseLeave(object sender, EventArgs e) {
            // Clearing mouseDnFired means a MouseUp that arrives after MouseLeave records no undo
            // step and raises no ChangedEvent.
            MouseStatus = ObjectStatus.NORMAL;
            mouseDnFired = false;
        }
        /// <summary>
        /// Platzhaltermethode für den "Drag Drop"- Event eines SCObject-Steuerelements
        /// </summary>
        protected void SCObject_DragDrop(object sender, DragEventArgs e) {
            // The drop target becomes selected and focused before the dropped data is handled.
            if (!Selected) {
                Select();
            }
            Program.CurrentProject.FocusedItem = this;

            try {
                // Only file drops provide "FileNameW"; any other payload makes this line throw,
                // which hands it to the catch block below that handles template names, previews,
                // list items and tree nodes. Only the first dropped file is used.
                string name = ((string[])e.Data.GetData("FileNameW"))[0];
                // The extension check ignores case, because the name is lowercased before each
                // comparison.
                if (name.ToLower().EndsWith(".bmp") || name.ToLower().EndsWith(".jpg") || name.ToLower().EndsWith(".tif") || name.ToLower().EndsWith(".png") || name.ToLower().EndsWith(".jpeg") || name.ToLower().EndsWith(".gif")) {
                    // The new image is loaded first and the old one is disposed only after the
                    // assignment succeeded; if loading fails, the old image is put back.
                    if (this is SCMedia) {
                        Image imageOld = ((SCMedia)this).Image;
                        try {
                            Image img = Image.FromFile(name);
                            int b = img.Height;
                            ((SCMedia)this).Image = img;
                            ForceImageRegeneration = true;
                            if (imageOld != null) {
                                imageOld.Dispose();
                            }
                        } catch {
                            ((SCMedia)this).Image = imageOld;
                        }
                    } else if (this is SCButton) {
                        // Buttons take the dropped picture as their overlay image, with the same
                        // load-first, dispose-after rule as media objects.
                        Image imageOld = this.OverlayImage;
                        try {
                            Image img = Image.FromFile(name);
                            this.OverlayImage = img;
                            if (imageOld != null) {
                                imageOld.Dispose();
                            }
                        } catch {
                            this.OverlayImage = imageOld;
                        }
                    }
                } else if (name.ToLower().EndsWith(".tte")) {
                    // A template file is deserialized, added to the project's templates and
                    // applied, and its colours and font are copied onto the control; a null result
                    // leaves everything unchanged.
                    ControlTemplate newTemplate = SharedLibrary.Code.Templates.ControlTemplate.Deserialize(name);
                    if (newTemplate != null) {
                        Program.CurrentProject.AddTemplate(newTemplate);
                        Template = newTemplate;
                        BackColor = Template.BackColor;
                        ForeColor = Template.ForeColor;
                        Font = Template.Font;
                        ForceImageRegeneration = true;
                    }
                } else if (name.ToLower().EndsWith(".tpd")) {
                    // Project files in either extension open through the main application.
                    Program.MainApplication.OpenProject(name, true);
                } else if (name.ToLower().EndsWith(".tcp")) {
                    Program.MainApplication.OpenProject(name, true);
                }
            } catch (Exception) {
                try {
                    // A single-format payload is either a plain template name (string) or a
                    // TemplatePreview from the template list.
                    if (e.Data.GetFormats().Length == 1) {
                        if (e.Data.GetFormats()[0].Equals("System.String")) {

                            // The current template is cloned before anything is replaced, so the
                            // undo step can restore it.
                            ControlTemplate copyOfOldTemplate = (ControlTemplate)Template.Clone();
                            string templateName = (string)e.Data.GetData(DataFormats.Text);
                            int a = 0;
                            Dictionary<int, ControlTemplate> oldTemplatesDictionary = new Dictionary<int, ControlTemplate>();
                            // Project templates are searched by name. A match must have the same
                            // runtime type as the current template; a type mismatch shows an error
                            // and stops the search. Each match that is applied increments a.
                            for (int i = 0; i < Program.CurrentProject.Properties.Templates.Count; i++) {

                                if (Program.CurrentProject.Properties.Templates[i].Name.Equals(templateName)) {

                                    if (Program.CurrentProject.Properties.Templates[i].GetType() == this.Template.GetType()) {
                                        this.Template = Program.CurrentProject.Properties.Templates[i];
                                        BackColor = this.Template.BackColor;
                                        ForeColor = this.Template.ForeColor;
                                        Font = this.Template.Font;
                                        ForceImageRegeneration = true;
                                        a++;
                                    } else {
                                        MessageBox.Show(SharedLibrary.Components.RM.GetString("TEMPLATE_ERROR_TYPE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;
                                    }
                                }
                            }
                            // The application's default templates are searched only if no project
                            // template was applied; a match there does not increment a.
                            if (a == 0) {
                                for (int i = 0; i < Program.Settings.DefaultTemplates.Count; i++) {

                                    if (Program.Settings.DefaultTemplates[i].Name.Equals(templateName)) {

                                        if (Program.Settings.DefaultTemplates[i].GetType() == this.Template.GetType()) {
                                            this.Template = Program.Settings.DefaultTemplates[i];
                                            BackColor = this.Template.BackColor;
                                            ForeColor = this.Template.ForeColor;
                                            Font = this.Template.Font;
                                            ForceImageRegeneration = true;
                                        } else {
                                            MessageBox.Show(SharedLibrary.Components.RM.GetString("TEMPLATE_ERROR_TYPE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            break;
                                        }
                                    }
                                }
                            }
                            // The undo step, keyed by this object's Id, is recorded only when a
                            // project template was applied.
                            if (a > 0) {
                                oldTemplatesDictionary.Add(Id, copyOfOldTemplate);
                                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectTemplateChanged, new List<object>() { oldTemplatesDictionary }));
                            }
                            copyOfOldTemplate = null;
                        } else if (e.Data.GetFormats()[0].Equals("SCDesigner.App.TCControls.TemplatePreview")) {
                            TCControls.TemplatePreview buttonPreview = (TCControls.TemplatePreview)e.Data.GetData(typeof(TCControls.TemplatePreview));

                            // The global TemplateChangedByDrop flag is raised while the preview's
                            // template is applied to every selected object of the same ObjectType,
                            // and cleared afterwards.
                            Program.TemplateChangedByDrop = true;
                            if (Program.CurrentProject.Properties.GetObjectTemplateByName(buttonPreview.Text, this.ObjectType) != null) {
                                ControlTemplate tempTemplate = Program.CurrentProject.Properties.GetObjectTemplateByName(buttonPreview.Text, this.ObjectType);
                                foreach (SCObject selectedSCObject in Program.CurrentProject.ActivePage.SelectedObjects) {
                                    if (selectedSCObject.ObjectType == this.ObjectType) {
                                        selectedSCObject.Template = tempTemplate;
                                    }
                                }
                            }
                            Program.TemplateChangedByDrop = false;


                            Program.MainApplication.UpdatePageSelector();
                        }
                    }
                    // With two formats, the second one decides: a list-view item or a tree node.
                    if (e.Data.GetFormats().Length == 2) {
                        if (e.Data.GetFormats()[1].Equals("System.Windows.Forms.ListViewItem")) {
                            ListViewItem lv = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                            if (lv.ListView.Name.Equals("device_pool")) {
                                MessageBox.Show("Not implemented yet!");
                            }
                        } else if (e.Data.GetFormats()[1].Equals("System.Windows.Forms.TreeNode")) {
                            TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
                            // The tree node's text names a device; if one is found, the command
                            // dialog opens prefilled with it, and the dialog is disposed in
                            // finally even if ShowDialog throws.
                            IxvaraDevice ixvaraDevice = Program.CurrentProject.Properties.FindDevice(tn.Text);
                            if (ixvaraDevice != null) {
                                SCDesigner.App.TCForms.TCCommandDialog ContextDialog = new SCDesigner.App.TCForms.TCCommandDialog(this.ObjectType, this.Triggers, ixvaraDevice);
                                try {
                                    if (ContextDialog.ShowDialog(this) == DialogResult.OK) {
                                        this.AddCommand(ContextDialog.Command, true);
                                    }
                                } finally {
                                    if (ContextDialog != null)
                                        ((IDisposable)ContextDialog).Dispose();
                                }
                            }
                        }
                    }
                    // Focus is set on this object again after any of these drop paths.
                    Program.CurrentProject.FocusedItem = this;
                } catch (Exception ex) {
                    // Errors from the non-file drop paths are reported in a localized message box
                    // instead of propagating out of the drag handler.
                    MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_INSERT") + "\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Platzhaltermethode für den "Drag Enter"- Event eines SCObject-Steuerelements
        /// </summary>
        protected void SCObject_DragEnter(object sender, DragEventArgs e) {
            // Tree nodes are accepted only for an existing device that is not a keyboard device,
            // and only if this object has triggers to attach commands to.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode")) {
                // Besorgen der Informationen des aktuellen Nodes
                TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
                // Besorgen der übergeordneten Device
                IxvaraDevice ixvaraDevice = Program.CurrentProject.Properties.FindDevice(tn.Text);

                if (ixvaraDevice != null) {
                    if (!(ixvaraDevice is DeviceKeyboard)) {
                        if (this.Triggers != null && this.Triggers.Count > 0) {
                            e.Effect = DragDropEffects.Copy;
                        } else
                            e.Effect = DragDropEffects.None;
                    } else
                        e.Effect = DragDropEffects.None;
                } else
                    e.Effect = DragDropEffects.None;
            } else if (e.Data.GetDataPresent("SCDesigner.App.TCControls.TemplatePreview")) {
                // Template previews are always accepted as a copy.
                e.Effect = DragDropEffects.Copy;
            } else if (e.Data.GetDataPresent("FilenameW")) {
                // File drops are accepted only by media objects and buttons; for other types
                // Effect is left unchanged.
                if (this is SCMedia || this is SCButton)
                    e.Effect = DragDropEffects.Copy;
            } else

                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Exact type comparison: a subclass of SCPage returns false, and null returns false. The
        /// parameter shadows Control.Parent inside this method.
        /// </summary>
        public bool IsSCPageDerrivate(Control Parent) {
            if (Parent != null) {
                if (Parent.GetType().Equals(typeof(SCPage))) {
                    return true;
                } else
                    return false;
            } else
                return false;


        }

        /// <summary>
        /// Cut and copy work on the project's selection, not just on the object whose menu was
        /// opened.
        /// </summary>
        private void itemCut_Click(object sender, EventArgs e) {
            Program.CurrentProject.Cut();
        }

        private void itemCopy_Click(object sender, EventArgs e) {
            Program.CurrentProject.Copy();
        }

        /// <summary>
        /// Deletes the selection. At the first locked object the user is asked once, and the answer
        /// applies to all later locked objects. The design bed is refused with a message. Entries
        /// are inserted at the front, so the lists end up in reverse selection order. Each position
        /// is read just before that object is removed, so it already reflects earlier removals: A
        /// at index 2 and B at index 5 give positions [4,2]. A failed removal takes its entries
        /// back out.
        /// </summary>
        private void itemDelete_Click(object sender, EventArgs e) {
            bool deleteMessageYes = false;
            bool foundLockMessage = false;
            List<SCObject> allItems = ParentProject.ActivePage.SelectedObjects;
            List<ControlProperties> deleteItems = new List<ControlProperties>();
            List<int> positions = new List<int>();
            foreach (SCObject scObj in allItems) {
                if (scObj.LockPositionAndSize && !foundLockMessage) {
                    if (MessageBox.Show(SharedLibrary.Components.RM.GetString("DELETE_LOCKED_OBJECTS"), SharedLibrary.Components.RM.GetString("DELETE_LOCKED_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        deleteMessageYes = true;
                    }
                    foundLockMessage = true;
                }
                if (!scObj.LockPositionAndSize || deleteMessageYes == true) {
                    if (!(scObj.Properties is ControlPropertiesDesignbed)) {
                        deleteItems.Insert(0, scObj.Properties);
                        positions.Insert(0, ParentProject.ActivePage.Properties.Controls.IndexOf(scObj.Properties));
                        if (!ParentProject.ActivePage.RemoveControl(scObj, false)) {
                            deleteItems.RemoveAt(0);
                            positions.RemoveAt(0);
                        }
                    } else {
                        MessageBox.Show(SharedLibrary.Components.RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // The page change is announced once, with a control-tree refresh, after all removals.
            Program.CurrentProject.ActivePage.CallPageChangedEvent(true);
            // An undo step is recorded only when something was actually removed.
            if (deleteItems.Count > 0) {
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsRemoved, new List<object>() { Program.CurrentProject.ActivePageIndex, deleteItems, positions }));
            }
            // After the selection is gone, focus falls back to the page.
            Program.CurrentProject.FocusedItem = ParentProject.ActivePage;
        }

        /// <summary>
        /// The Ids in the current order are saved first for undo. Bringing the selection to the
        /// front in reverse order leaves the first selected object on top. The page's stored
        /// Controls list is then rebuilt from the on-screen child order, so the saved order matches
        /// the visible layering.
        /// </summary>
        private void itemForeground_Click(object sender, EventArgs e) {
            var allItems = Program.CurrentProject.ActivePage.SelectedObjects;
            var allIndexItems = new List<int>();
            foreach (var item in Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls) {
                allIndexItems.Add(item.Id);
            }
            for (int i = allItems.Count - 1; i >= 0; i--) {
                allItems[i].BringToFront();
            }
            // The rebuild assumes that every child of the active page is an SCObject, because the
            // loop casts each child to SCObject.
            ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Clear();
            foreach (SCObject scObj in ParentProject.ActivePage.Controls) {
                ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Add(scObj.Properties);
            }
            if (allItems.Count > 0)
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsBringToFront, new List<object>() { Program.CurrentProject.ActivePageIndex, allIndexItems }));
            // The menu is closed explicitly, because the handler can run from a drop-down
            // sub-item.
            contextMenuStrip.Close();
            CallChangedEvent(true);
        }

        /// <summary>
        /// A lower child index is nearer the front, so each selected object moves one index down;
        /// an object already at index 0 stays where it is.
        /// </summary>
        private void itemOneLayerAhead_Click(object sender, EventArgs e) {
            var allItems = Program.CurrentProject.ActivePage.SelectedObjects;
            var allIndexItems = new List<int>();
            foreach (var item in Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls) {
                allIndexItems.Add(item.Id);
            }
            foreach (SCObject scObj in allItems) {
                int objIndex = Parent.Controls.GetChildIndex(scObj);
                if (objIndex - 1 >= 0) {
                    Parent.Controls.SetChildIndex(scObj, objIndex - 1);
                }
            }
            ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Clear();
            foreach (SCObject scObj in ParentProject.ActivePage.Controls) {
                ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Add(scObj.Properties);
            }
            if (allItems.Count > 0)
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectOneLayerAhead, new List<object>() { Program.CurrentProject.ActivePageIndex, allIndexItems }));
            contextMenuStrip.Close();
            CallChangedEvent(true);
        }

        /// <summary>
        /// SendToBack is applied in selection order, so the last selected object ends up at the
        /// very back.
        /// </summary>
        private void itemBackground_Click(object sender, EventArgs e) {
            var allItems = Program.CurrentProject.ActivePage.SelectedObjects;
            var allIndexItems = new List<int>();
            foreach (var item in Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls) {
                allIndexItems.Add(item.Id);
            }
            foreach (SCObject scObj in allItems) {
                scObj.SendToBack();
            }
            ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Clear();
            foreach (SCObject scObj in ParentProject.ActivePage.Controls) {
                ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Add(scObj.Properties);
            }
            if (allItems.Count > 0)
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsSentToBack, new List<object>() { Program.CurrentProject.ActivePageIndex, allIndexItems }));
            contextMenuStrip.Close();
            CallChangedEvent(true);
        }

        /// <summary>
        /// The selection is walked in reverse, and each object's child index goes up by one, one
        /// step towards the back; the stored list is then rebuilt as in the other z-order handlers.
        /// </summary>
        private void itemOneLayerBack_Click(object sender, EventArgs e) {
            var allItems = Program.CurrentProject.ActivePage.SelectedObjects;
            var allIndexItems = new List<int>();
            foreach (var item in Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls) {
                allIndexItems.Add(item.Id);
            }
            for (int i = allItems.Count - 1; i >= 0; i--) {
                SCObject scObj = allItems[i];
                int objIndex = Parent.Controls.GetChildIndex(scObj);
                Parent.Controls.SetChildIndex(scObj, objIndex + 1);
            }
            ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Clear();
            foreach (SCObject scObj in ParentProject.ActivePage.Controls) {
                ParentProject.Pages[ParentProject.ActivePageIndex].Controls.Add(scObj.Properties);
            }
            if (allItems.Count > 0)
                Program.UndoBuffer.AddStep(new AppCode.TCUndoBuffer.TCUndoStep(AppCode.TCUndoBuffer.TCUndoStep.UndoStepType.ObjectOneLayerBack, new List<object>() { Program.CurrentProject.ActivePageIndex, allIndexItems }));
            // Closing with the ItemClicked reason matches how a normal item click would close the
            // menu.
            contextMenuStrip.Close(ToolStripDropDownCloseReason.ItemClicked);
            CallChangedEvent(true);
        }

        /// <summary>
        /// CheckOnClick has already toggled itemLock.Checked before Click fires, so the new state
        /// is copied to every selected object.
        /// </summary>
        private void itemLock_Click(object sender, EventArgs e) {
            List<SCObject> selectedItems = Program.CurrentProject.ActivePage.SelectedObjects;
            foreach (SCObject scObj in selectedItems) {
                scObj.LockPositionAndSize = itemLock.Checked;
            }
            CallChangedEvent(false);
        }

        /// <summary>
        /// Saves a copy of the current template under the name, author and description entered in
        /// the dialog, adds it to the project and switches this object to it; Cancel changes
        /// nothing.
        /// </summary>
        private void itemProjectTemplate_Click(object sender, EventArgs e) {
            using (SCDesigner.App.TCForms.TCTemplateDialog templateDialog = new SCDesigner.App.TCForms.TCTemplateDialog(this.ObjectType)) {
                if (templateDialog.ShowDialog(this) == DialogResult.OK) {
                    ControlTemplate newTemplate = (ControlTemplate)this.Template.Clone();
                    newTemplate.Name = templateDialog.TemplateName;
                    newTemplate.Author = templateDialog.TemplateAuthor;
                    newTemplate.Description = templateDialog.TemplateDescription;
                    Program.CurrentProject.AddTemplate(newTemplate);
                    Template = newTemplate;
                }
            }
        }

        /// <summary>
        /// A clone of the current template is stored in the project's design slot for its template
        /// type, and this object is switched to that stored instance, which then gets the localized
        /// default name. With events muted, every control of the same ObjectType whose template has
        /// that default name is pointed at the same instance, and a single ChangedEvent follows.
        /// </summary>
        private void itemStandardTemplate_Click(object sender, EventArgs e) {
            if (Program.CurrentProject != null) {
                if (Template is ControlTemplateButton) {
                    Program.CurrentProject.Design.TemplateButton = (ControlTemplateButton)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateButton;
                } else if (Template is ControlTemplateChart) {
                    Program.CurrentProject.Design.TemplateChart = (ControlTemplateChart)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateChart;
                } else if (Template is ControlTemplateFader) {
                    Program.CurrentProject.Design.TemplateFader = (ControlTemplateFader)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateFader;
                } else if (Template is ControlTemplateIndicator) {
                    Program.CurrentProject.Design.TemplateIndicator = (ControlTemplateIndicator)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateIndicator;
                } else if (Template is ControlTemplateKeyboard) {
                    Program.CurrentProject.Design.TemplateKeyboard = (ControlTemplateKeyboard)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateKeyboard;
                } else if (Template is ControlTemplateLabel) {
                    Program.CurrentProject.Design.TemplateLabel = (ControlTemplateLabel)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateLabel;
                } else if (Template is ControlTemplateMedia) {
                    Program.CurrentProject.Design.TemplateMedia = (ControlTemplateMedia)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateMedia;
                } else if (Template is ControlTemplateStatusbar) {
                    Program.CurrentProject.Design.TemplateStatusbar = (ControlTemplateStatusbar)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateStatusbar;
                } else if (Template is ControlTemplateTextfield) {
                    Program.CurrentProject.Design.TemplateTextfield = (ControlTemplateTextfield)Template.Clone();
                    Template = Program.CurrentProject.Design.TemplateTextfield;
                }
                Template.Name = SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE");

                Program.CallObjectEvents = false;
                foreach (SharedLibrary.Code.Properties.PageProperties page in Program.CurrentProject.Pages) {
                    foreach (SharedLibrary.Code.Properties.ControlProperties control in page.Controls) {
                        if (control.ObjectType == this.ObjectType && control.Template.Name == Template.Name) {
                            control.Template = Template;
                        }
                    }
                }
                Program.CallObjectEvents = true;
                CallChangedEvent(false);
            }
        }

        /// <summary>
        /// The command dialog is limited to this object's type and triggers; only OK adds the
        /// command, with an undo entry.
        /// </summary>
        private void itemAddCommand_Click(object sender, EventArgs e) {
            using (SCDesigner.App.TCForms.TCCommandDialog commandDialog = new SCDesigner.App.TCForms.TCCommandDialog(this.ObjectType, this.Triggers)) {
                if (commandDialog.ShowDialog(this) == DialogResult.OK) {
                    this.AddCommand(commandDialog.Command, true);
                }
            }
        }

        /// <summary>
        /// Groups the selection under the base name "group" with events muted, raises one
        /// ChangedEvent, then brings the grouped objects to the front using the foreground handler.
        /// </summary>
        private void itemGroup_Click(object sender, EventArgs e) {
            Program.CallObjectEvents = false;
            ParentProject.CreateNewGroup(ParentProject.ActivePage.SelectedObjects, "group");
            Program.CallObjectEvents = true;
            CallChangedEvent(true);
             itemForeground_Click(null, null);
        }

        /// <summary>
        /// Removes the group membership of the selected objects with events muted and announces it
        /// with a single ChangedEvent that also refreshes the control tree.
        /// </summary>
        private void itemUngroup_Click(object sender, EventArgs e) {
                Program.CallObjectEvents = false;
			  ParentProject.RemoveGroup(ParentProject.ActivePage.SelectedObjects);
              Program.CallObjectEvents = true;
              CallChangedEvent(true);
        }

        /// <summary>
        /// Adjusts the menu to this object just before it is shown: the lock check mark mirrors the
        /// current state, web browsers hide both template items, the design bed hides template,
        /// command, cut, copy and delete, and grouping needs more than one selected object.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            itemLock.Checked = LockPositionAndSize;
            itemUngroup.Visible = (GroupName != "");
            if (this is SCWebBrowser) {
                itemProjectTemplate.Visible = itemStandardTemplate.Visible = false;
            } else if (this is SCDesignBed) {
                itemProjectTemplate.Visible = itemStandardTemplate.Visible
                    = itemAddCommand.Visible = itemCopy.Visible
                    = itemCut.Visible = itemDelete.Visible
                    = false;
            } else {
                // "Save as template" is offered only when the object has no template yet; the
                // localized name and two literal names are all accepted as "no template".
                itemProjectTemplate.Visible = (Template.Name == SharedLibrary.Components.RM.GetString("NO_TEMPLATE") || Template.Name == "[keine Vorlage]" || Template.Name == "[no template]");
                itemStandardTemplate.Visible = (Template.Name != SharedLibrary.Components.RM.GetString("DEFAULT_TEMPLATE") || Template.Name == "Standardvorlage" || Template.Name == "Default template");
            }
            itemGroup.Enabled = 
				Program.CurrentProject.ActivePage.SelectedObjects != null && 
				Program.CurrentProject.ActivePage.SelectedObjects.Count > 1;
        }

        protected override void Dispose(bool disposing) {
            // The context menu and its submenus are windows of their own even while hidden; they go
            // with the object.
            if (disposing) {
                itemForeground.DropDown.Dispose();
                itemBackground.DropDown.Dispose();
                contextMenuStrip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu: the foreground and background entries each open a drop-down
        /// whose first item runs the same handler as the entry itself, and all texts come from the
        /// localized resource lookup. The shortcut keys shown on cut, copy and delete match the
        /// combinations that SCObject_KeyUp handles.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.itemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemForeground = new System.Windows.Forms.ToolStripMenuItem();
            this.itemForeground2 = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOneLayerAhead = new System.Windows.Forms.ToolStripMenuItem();
            this.itemBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.itemBackground2 = new System.Windows.Forms.ToolStripMenuItem();
            this.itemOneLayerBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.itemLock = new System.Windows.Forms.ToolStripMenuItem();
            this.itemStandardTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.itemProjectTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itemAddCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.itemGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.itemUngroup = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemCut,
            this.itemCopy,
            this.itemDelete,
            this.toolStripSeparator1,
            this.itemForeground,
            this.itemBackground,
            this.itemGroup,
            this.itemUngroup,
            this.toolStripSeparator2,
            this.itemLock,
            this.itemStandardTemplate,
            this.itemProjectTemplate,
            this.toolStripSeparator3,
            this.itemAddCommand});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(239, 264);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // itemCut
            // 
            this.itemCut.Image = global::SCDesigner.Properties.Resources.cut1;
            this.itemCut.Name = "itemCut";
            this.itemCut.Size = new System.Drawing.Size(238, 22);
            this.itemCut.Text = SharedLibrary.Components.RM.GetString("CUT");
            this.itemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.itemCut.Click += new System.EventHandler(this.itemCut_Click);
            // 
            // itemCopy
            // 
            this.itemCopy.Image = global::SCDesigner.Properties.Resources.copy1;
            this.itemCopy.Name = "itemCopy";
            this.itemCopy.Size = new System.Drawing.Size(238, 22);
            this.itemCopy.Text = SharedLibrary.Components.RM.GetString("COPY");
            this.itemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.itemCopy.Click += new System.EventHandler(this.itemCopy_Click);
            // 
            // itemDelete
            // 
            this.itemDelete.Image = global::SCDesigner.Properties.Resources.delete1;
            this.itemDelete.Name = "itemDelete";
            this.itemDelete.Size = new System.Drawing.Size(238, 22);
            this.itemDelete.Text = SharedLibrary.Components.RM.GetString("DELETE");
            this.itemDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.itemDelete.Click += new System.EventHandler(this.itemDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(235, 6);
            // 
            // itemForeground
            // 
            this.itemForeground.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemForeground2,
            this.itemOneLayerAhead});
            this.itemForeground.Image = global::SCDesigner.Properties.Resources.front;
            this.itemForeground.Name = "itemForeground";
            this.itemForeground.Size = new System.Drawing.Size(238, 22);
            this.itemForeground.Text = SharedLibrary.Components.RM.GetString("BRING_TO_FRONT");
            this.itemForeground.Click += new System.EventHandler(this.itemForeground_Click);
            // 
            // itemForeground2
            // 
            this.itemForeground2.Image = global::SCDesigner.Properties.Resources.front;
            this.itemForeground2.Name = "itemForeground2";
            this.itemForeground2.Size = new System.Drawing.Size(201, 22);
            this.itemForeground2.Text = SharedLibrary.Components.RM.GetString("BRING_TO_FRONT");
            this.itemForeground2.Click += new System.EventHandler(this.itemForeground_Click);
            // 
            // itemOneLayerAhead
            // 
            this.itemOneLayerAhead.Name = "itemOneLayerAhead";
            this.itemOneLayerAhead.Size = new System.Drawing.Size(201, 22);
            this.itemOneLayerAhead.Text = SharedLibrary.Components.RM.GetString("ONE_LAYER_FORE");
            this.itemOneLayerAhead.Click += new System.EventHandler(this.itemOneLayerAhead_Click);
            // 
            // itemBackground
            // 
            this.itemBackground.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemBackground2,
            this.itemOneLayerBack});
            this.itemBackground.Image = global::SCDesigner.Properties.Resources.back;
            this.itemBackground.Name = "itemBackground";
            this.itemBackground.Size = new System.Drawing.Size(238, 22);
            this.itemBackground.Text = SharedLibrary.Components.RM.GetString("SENT_TO_BACK");
            this.itemBackground.Click += new System.EventHandler(this.itemBackground_Click);
            // 
            // itemBackground2
            // 
            this.itemBackground2.Image = global::SCDesigner.Properties.Resources.back;
            this.itemBackground2.Name = "itemBackground2";
            this.itemBackground2.Size = new System.Drawing.Size(205, 22);
            this.itemBackground2.Text = SharedLibrary.Components.RM.GetString("SENT_TO_BACK");
            this.itemBackground2.Click += new System.EventHandler(this.itemBackground_Click);
            // 
            // itemOneLayerBack
            // 
            this.itemOneLayerBack.Name = "itemOneLayerBack";
            this.itemOneLayerBack.Size = new System.Drawing.Size(205, 22);
            this.itemOneLayerBack.Text = SharedLibrary.Components.RM.GetString("ONE_LAYER_BACK");
            this.itemOneLayerBack.Click += new System.EventHandler(this.itemOneLayerBack_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(235, 6);
            // 
            // itemLock
            // 
            this.itemLock.CheckOnClick = true;
            this.itemLock.Image = global::SCDesigner.Properties.Resources.lock2_16;
            this.itemLock.Name = "itemLock";
            this.itemLock.Size = new System.Drawing.Size(238, 22);
            this.itemLock.Text = SharedLibrary.Components.RM.GetString("LOCK");
            this.itemLock.Click += new System.EventHandler(this.itemLock_Click);
            // 
            // itemStandardTemplate
            // 
            this.itemStandardTemplate.Name = "itemStandardTemplate";
            this.itemStandardTemplate.Size = new System.Drawing.Size(238, 22);
            this.itemStandardTemplate.Text = SharedLibrary.Components.RM.GetString("SET_AS_DEFAULT_TEMPLATE");
            this.itemStandardTemplate.Click += new System.EventHandler(this.itemStandardTemplate_Click);
            // 
            // itemProjectTemplate
            // 
            this.itemProjectTemplate.Name = "itemProjectTemplate";
            this.itemProjectTemplate.Size = new System.Drawing.Size(238, 22);
            this.itemProjectTemplate.Text = SharedLibrary.Components.RM.GetString("SET_AS_TEMPLATE");
            this.itemProjectTemplate.Click += new System.EventHandler(this.itemProjectTemplate_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(235, 6);
            // 
            // itemAddCommand
            // 
            this.itemAddCommand.Image = global::SCDesigner.Properties.Resources.flash_yellow_16;
            this.itemAddCommand.Name = "itemAddCommand";
            this.itemAddCommand.Size = new System.Drawing.Size(238, 22);
            this.itemAddCommand.Text = SharedLibrary.Components.RM.GetString("EVENT_ADD");
            this.itemAddCommand.Click += new System.EventHandler(this.itemAddCommand_Click);
            // 
            // itemGroup
            // 
            this.itemGroup.Name = "itemGroup";
            this.itemGroup.Size = new System.Drawing.Size(238, 22);
            this.itemGroup.Text = SharedLibrary.Components.RM.GetString("GROUP_OBJECTS");
            this.itemGroup.Click += new System.EventHandler(this.itemGroup_Click);
            // 
            // itemUngroup
            // 
            this.itemUngroup.Name = "itemUngroup";
            this.itemUngroup.Size = new System.Drawing.Size(238, 22);
            this.itemUngroup.Text = SharedLibrary.Components.RM.GetString("UNGROUP_OBJECTS");
            this.itemUngroup.Click += new System.EventHandler(this.itemUngroup_Click);
            // 
            // SCObject
            // 
            this.ContextMenuStrip = this.contextMenuStrip;
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
