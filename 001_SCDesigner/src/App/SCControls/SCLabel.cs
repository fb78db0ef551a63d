/*
 * Defines a serializable label element whose size, position, template, name, text and alignment
 * live in a ControlPropertiesLabel kept in the inherited props field. Every constructor path calls
 * Initialize and hooks the KeyPress handler, which edits Text directly while this label is the
 * project's focused item. TextAlignment writes through to the properties object and raises the
 * changed event only when the value actually differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using SharedLibrary.Code;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace SCDesigner.App.SCControls
{
    [Serializable()]
    public class SCLabel : SCObject
    {
        /// <summary>
        /// Public and not readonly, so reassigning it changes what the parameterless constructor
        /// and DefaultSize use from then on.
        /// </summary>
        public static Size DEFAULT_SIZE = new Size(50, 20);

        /// <summary>
        /// Constructor
        /// </summary>
        public SCLabel()
            : this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0, "")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public SCLabel(Int32 width, Int32 height, int x, int y, String text)
        {
            this.props = new ControlPropertiesLabel(width, height, x, y);
            // With an open project the label takes the project's label template and a generated
            // distinct name; without one it gets a fresh default template and no name or text is
            // assigned.
            if (Program.CurrentProject != null)
            {
                //Setze Standart-Projekt-Properties
                this.Properties.Template = (ControlTemplate)Program.CurrentProject.Design.TemplateLabel;
                string name = Program.CurrentProject.CreatePrefix(ObjectType.ControlLabel);
                this.Properties.Name = Program.CurrentProject.CreateDistinctObjectName(name, true);
                // Text falls back to the raw prefix held in name, not to the value
                // CreateDistinctObjectName returned, so the shown text and the object name can
                // differ.
                if (text == null || text == "")
                {
                    this.Properties.Text = name;
                }
                else
                {
                    this.Properties.Text = text;
                }
            }
            else
            {
                this.Properties.Template = new ControlTemplateLabel();
            }
            // Stored from the arguments, e.g. 50x20 at 0,0 when the parameterless constructor
            // chains here.
            this.Properties.RealSize = new Size(width, height);
            this.Properties.RealLocation = new Point(x, y);
            Initialize();
            this.KeyPress += new KeyPressEventHandler(SCLabel_KeyPress);
        }

        /// <summary> Constructor. Instanziert ein Label aus der Datei. </summary>
        public SCLabel(ControlPropertiesLabel props)
        {
            // The loaded properties object is used as given, so no template, name, size or
            // location is assigned here.
            this.props = props;
            Initialize();
            this.KeyPress += new KeyPressEventHandler(SCLabel_KeyPress);
        }

        /// <summary> Adds the KeyChars to Text, if Label is selected. </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SCLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Edits only while this label has focus in the project. Backspace drops the last
            // character, and on empty Text Substring(0, -1) throws and the empty catch leaves the
            // text as it is. Enter appends '\n', and any other character is appended as typed.
            if (Program.CurrentProject.FocusedItem == this)
            {
                if ((int)e.KeyChar == (int)Keys.Back)
                    try
                    {
                        this.Text = this.Text.Substring(0, this.Text.Length - 1);
                    }
                    catch { }
                else if ((int)e.KeyChar == (int)Keys.Enter)
                    this.Text += '\n';
                else
                    this.Text += e.KeyChar;
            }
        }

        /// <summary>
        /// Restores the base state first, then recomputes the auto size before Initialize and the
        /// KeyPress hookup run, as in the other constructors.
        /// </summary>
        protected SCLabel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            UpdateAutoSize();
            Initialize();
            this.KeyPress += new KeyPressEventHandler(SCLabel_KeyPress);
        }

        /// <summary>
        /// Writes only the base state; nothing label-specific is added to the stream here.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Initialisiert die Eigenschaften des Labels
        /// </summary>
        private void Initialize()
        {
            // Triggers are appended to the inherited list, but AllowedCommandTypes is replaced
            // outright by a new list holding only picture commands.
            this.Triggers.Add(CommandTrigger.PictureClicked);
            this.Triggers.Add(CommandTrigger.PictureMouseMove);

            AllowedCommandTypes = new List<CommandType>() { CommandType.PictureCommands };
        }

        /// <summary>
        /// Refreshes the label's own auto size in its properties first, then calls
        /// UpdateZoomedSize, in that order.
        /// </summary>
        public void UpdateAutoSize()
        {
            ((ControlPropertiesLabel)props).UpdateAutoSize();
            UpdateZoomedSize();
        }

        [Category("Darstellung")]
        public StringAlignment TextAlignment
        {
            set
            {
                // Assigning the current value is ignored, so CallChangedEvent(false) fires only on
                // a real change.
                if (((ControlPropertiesLabel)props).TextAlignment != value)
                {
                    ((ControlPropertiesLabel)props).TextAlignment = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlPropertiesLabel)props).TextAlignment;
            }
        }

        /// <summary>
        /// Overrides the inherited DefaultSize with the shared DEFAULT_SIZE, 50x20 unless it has
        /// been reassigned.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return SCLabel.DEFAULT_SIZE;
            }
        }

    }
}
