/*
 * Defines a serializable text field element. Ticker, on-screen keyboard and Enter-key settings
 * live in a ControlPropertiesTextfield, while alignment and border width come from the current
 * template cast to ControlTemplateTextfield. While the field is the project's focused item, typed
 * keys edit Text directly. Setting AllowInput through this class creates or removes an embedded
 * WinForms TextBox child, styled from the field's font, colours, border and horizontal alignment,
 * whose edits are copied back into Text. Each setting raises the changed event only when its value
 * actually changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SharedLibrary.Code;

namespace SCDesigner.App.SCControls
{
    [Serializable()]
    public class SCTextfield : SCObject
    {

        public delegate void UpdateText(String Text);
        /// <summary>
        /// Created and removed only by UpdateInput, which runs when AllowInput is set through this
        /// class; it is null otherwise.
        /// </summary>
        public TextBox Input = null;

        public UpdateText updateDelegate;

        /// <summary>
        /// Public and mutable default of 50x20, read by the parameterless constructor and by
        /// DefaultSize.
        /// </summary>
        public static Size DEFAULT_SIZE = new Size(50, 20);


        /// <summary>
        /// Constructor
        /// </summary>
        public SCTextfield()
            : this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public SCTextfield(Int32 width, Int32 height, int x, int y)
        {
            this.props = new ControlPropertiesTextfield(width, height, x, y);
            // Text is set through this.Text to the raw prefix held in name, not to the distinct
            // name, because this constructor takes no text argument.
            if (Program.CurrentProject != null)
            {
                this.Properties.Template = (ControlTemplate)Program.CurrentProject.Design.TemplateTextfield;
                string name = Program.CurrentProject.CreatePrefix(ObjectType.ControlTextfield);
                this.Properties.Name = Program.CurrentProject.CreateDistinctObjectName(name, true);
                this.Text = name;
            }
            else
            {
                // Without a project the field gets a fresh default template and no name or text.
                this.Properties.Template = new ControlTemplateTextfield();
            }
            this.Properties.RealSize = new Size(width, height);
            this.Properties.RealLocation = new Point(x, y);
            Initialize();
            this.KeyPress += new KeyPressEventHandler(SCTextfield_KeyPress);
        }

        /// <summary> Constructor. Instanziert ein Textfeld aus der Datei. </summary>
        public SCTextfield(ControlPropertiesTextfield props)
        {
            // The loaded properties object is used as given, and no TextBox is created until
            // AllowInput is next set through this class.
            this.props = props;
            Initialize();
            this.KeyPress += new KeyPressEventHandler(SCTextfield_KeyPress);
        }

        /// <summary> Adds the KeyChars to Text, if Textfield is selected. </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SCTextfield_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Acts only while this field has focus in the project. Backspace trims one character,
            // and on empty Text the Substring exception is swallowed. Enter appends '\n', and
            // other characters are appended as typed.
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
        /// Restores the base state, then re-adds triggers and hooks KeyPress; UpdateInput is not
        /// called, so no TextBox exists after loading until AllowInput is set again.
        /// </summary>
        protected SCTextfield(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            Initialize();
            this.KeyPress += new KeyPressEventHandler(SCTextfield_KeyPress);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Initialisiert die Eigenschaften des Textfelds
        /// </summary>
        private void Initialize()
        {
            // Appends to the inherited lists; a text field accepts both status bar and picture
            // commands.
            this.Triggers.Add(CommandTrigger.PictureVisibilityChanged);
            this.Triggers.Add(CommandTrigger.PictureClicked);
            this.Triggers.Add(CommandTrigger.PictureMouseMove);

            this.AllowedCommandTypes.Add(CommandType.StatusbarCommands);
            this.AllowedCommandTypes.Add(CommandType.PictureCommands);
        }

        /// <summary>
        /// Die Ausrichtung des Textes.
        /// </summary>
        public StringAlignment AlignmentHorizontal
        {
            set
            {
                // An existing TextBox keeps its old TextAlign until UpdateInput runs again,
                // because this setter does not call it.
                if (((ControlTemplateTextfield)Template).AlignmentHorizontal != value)
                {
                    ((ControlTemplateTextfield)Template).AlignmentHorizontal = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateTextfield)Template).AlignmentHorizontal;
            }
        }

        /// <summary>
        /// Die Ausrichtung des Textes.
        /// </summary>
        public StringAlignment AlignmentVertical
        {
            set
            {
                // TextBox has no vertical alignment, so UpdateInput never applies this value to
                // the embedded box.
                if (((ControlTemplateTextfield)Template).AlignmentVertical != value)
                {
                    ((ControlTemplateTextfield)Template).AlignmentVertical = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateTextfield)Template).AlignmentVertical;
            }
        }

        /// <summary>
        /// Die Breite des Rahmens.
        /// </summary>
        public int BorderWidth
        {
            set
            {
                // Any width above 0 gives the TextBox a FixedSingle border, and 0 or less gives
                // none, applied on the next UpdateInput.
                if (((ControlTemplateTextfield)Template).BorderWidth != value)
                {
                    ((ControlTemplateTextfield)Template).BorderWidth = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateTextfield)Template).BorderWidth;
            }
        }

        /// <summary>
        /// Legt Laufschrift-Verhalten fest.
        /// </summary>
        public TickMode TickerMode
        {
            set
            {
                // Unlike the alignment and border settings, the ticker settings are stored on the
                // properties object, not on the template.
                if (((ControlPropertiesTextfield)props).TickerMode != value)
                {
                    ((ControlPropertiesTextfield)props).TickerMode = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlPropertiesTextfield)props).TickerMode;
            }
        }

        /// <summary>
        /// Laufschriftgeschwindigkeit.
        /// </summary>
        public int TickerSpeed
        {
            set
            {
                if (((ControlPropertiesTextfield)props).TickerSpeed != value)
                {
                    ((ControlPropertiesTextfield)props).TickerSpeed = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlPropertiesTextfield)props).TickerSpeed;
            }
        }

        /// <summary>
        /// Gibt an, ob die Onscreen-Tastatur angezeigt werde soll, wenn das Objekt ausgewählt und die Texteingabe erlaubt ist.
        /// </summary>
        public bool ShowOnScreenKeyboard
        {
            set
            {
                // Stored on the properties object with the same change-only event rule as the
                // ticker settings.
                if (((ControlPropertiesTextfield)props).ShowOnScreenKeyboard != value)
                {
                    ((ControlPropertiesTextfield)props).ShowOnScreenKeyboard = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlPropertiesTextfield)props).ShowOnScreenKeyboard;
            }
        }

        /// <summary>
        /// Gibt an, ob der Benutzer die Eingabetaste benutzen kann um einen Zeilenumbruch zu erzeugen.
        /// </summary>
        public bool AllowEnterKey
        {
            set
            {
                if (((ControlPropertiesTextfield)props).AllowEnterKey != value)
                {
                    ((ControlPropertiesTextfield)props).AllowEnterKey = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlPropertiesTextfield)props).AllowEnterKey;
            }
        }

        /// <summary>
        /// Legt fest, ob der Benutzer Eingaben auf dem Objekt machen kann
        /// </summary>
        public bool AllowInput
        {
            // This property hides the inherited AllowInput without overriding it, so a set made
            // through an SCObject-typed reference reaches only the base property and skips
            // UpdateInput.
            get
            {
                return base.AllowInput;
            }
            set
            {
                // The base value is stored first because UpdateInput reads AllowInput to decide
                // whether to build or remove the box.
                base.AllowInput = value;
                UpdateInput();
            }
        }

        /// <summary>
        /// Passt die Textbox an, je nachdem ob das Textfeld Texteingabe erlaubt
        /// </summary>
        private void UpdateInput()
        {
            if (AllowInput)
            {
                // The box is created once and then reused. TextChanged is hooked before the
                // initial text is copied, so that assignment immediately runs Input_TextChanged
                // and writes the same text back into Text.
                if (Input == null)
                {
                    //Textbox erzeugen
                    Input = new TextBox();
                    Input.TextChanged += new EventHandler(Input_TextChanged);
                    Input.Text = Text;
                }

                if (BorderWidth > 0)
                    Input.BorderStyle = BorderStyle.FixedSingle;
                else
                    Input.BorderStyle = BorderStyle.None;

                // Font and colours are copied on every call, so the box reflects the field's
                // values at the time AllowInput was last set.
                Input.Font = this.Font;

                Input.ForeColor = ForeColor;

                // Multiline with a vertical scrollbar lets the box hold several lines within its
                // fixed height.
                Input.Multiline = true;
                Input.ScrollBars = ScrollBars.Vertical;

                // Maps Near, Center and Far to Left, Center and Right.
                switch (AlignmentHorizontal)
                {
                    case StringAlignment.Near:
                        Input.TextAlign = HorizontalAlignment.Left;
                        break;
                    case StringAlignment.Center:
                        Input.TextAlign = HorizontalAlignment.Center;
                        break;
                    case StringAlignment.Far:
                        Input.TextAlign = HorizontalAlignment.Right;
                        break;
                }

                // A WinForms TextBox does not accept a transparent BackColor, so a transparent
                // field gets a white box instead.
                if (!BackColor.Equals(Color.Transparent))
                    Input.BackColor = BackColor;
                else
                    Input.BackColor = Color.White;

                // The box is inset by one pixel on each side, e.g. a 50x20 field gets a 48x18 box
                // at 1,1; nothing here resizes it later.
                Input.Location = new System.Drawing.Point(1, 1);
                Input.Size = new System.Drawing.Size(Width - 2, Height - 2);

                // The Contains check keeps repeated calls from adding the same box twice.
                if (!Controls.Contains(Input))
                {
                    Controls.Add(Input);
                }
            }
            else
            {   //Textbox löschen
                // Exceptions while removing or disposing are ignored, and Input is reset to null
                // so the next enable builds a new box.
                if (Input != null)
                {
                    try
                    {
                        Controls.Remove(Input);
                        Input.Dispose();
                    }
                    catch (Exception ex) { }
                    Input = null;
                }
            }
        }

        /// <summary>
        /// Copies every edit in the box into the field's Text; any exception is swallowed.
        /// </summary>
        private void Input_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Text = Input.Text;
            }
            catch { }
        }

        /// <summary>
        /// Overrides the inherited DefaultSize with the shared DEFAULT_SIZE, 50x20 unless it has
        /// been reassigned.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return SCTextfield.DEFAULT_SIZE;
            }
        }
    }
}
