/*
 * Defines an on-screen keyboard object that lays out a grid of child SCKeyboardButton controls,
 * one per cell. The key text, column and row counts and mode are kept in the
 * ControlPropertiesKeyboard held in props, and the colors in the keyboard template. Changing Keys
 * or either count rebuilds the child buttons through InitializeButtons. AlignButtons sizes, places
 * and labels them from the properties' KeysList in row order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.SCControls
{
	/// <summary>
	/// Demo-Keyboard
	/// </summary>
	[Serializable]
	public class SCKeyboard : SCObject
	{
		//current width * height
		public static Size DEFAULT_SIZE = new Size(180, 120);
		protected override Size DefaultSize { get { return DEFAULT_SIZE; } }
		#region Constructor and Initializer
		/// <summary>
		/// Uses the 180 x 120 default with a 12 x 4 grid, so 48 buttons are created for the default
		/// key string.
		/// </summary>
		public SCKeyboard()
			: this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0, "1234567890?{Back}qwertzuiopü/asdfghjklöä@yxcvbnm{  }{,;}{.:}{Space}{Shift}",12,4)
		{
		}

		/// <summary>
		/// The Keys and count setters act only on a change, and the counts ignore zero or negative
		/// values, keeping what props already held. Initialize then rebuilds the buttons once more
		/// after all three are in place.
		/// </summary>
		public SCKeyboard(int width, int height, int x, int y, string Keys, int ButtonCountHorz, int ButtonCountVert)
		{
			 props= new ControlPropertiesKeyboard(width, height, x, y);
			 this.Properties.RealSize = new Size(width, height);
			 this.Properties.RealLocation = new Point(x, y);
			if (Program.CurrentProject != null)
			{
				this.Properties.Template = Program.CurrentProject.Design.TemplateKeyboard;
				this.Properties.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.Keyboard), true);
			}
			 else this.Properties.Template = new ControlTemplateKeyboard();
			this.Keys = Keys;
			this.ButtonCountHoriz = ButtonCountHorz;
			this.ButtonCountVert = ButtonCountVert;
			this.Mode = KeyboardMode.Default;
			Initialize();

		}

		public SCKeyboard(ControlPropertiesKeyboard props)
			: base() 
		{
			this.props = props;
			// InitializeButtons runs here and again inside Initialize; each run clears the
			// children first, so the final count is still one button per cell.
			InitializeButtons();
			Initialize();
		}

		protected SCKeyboard(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt) 
		{
			InitializeButtons();
			Initialize();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) 
		{
			base.GetObjectData(info, ctxt);
		}

		private void Initialize()
		{
			Triggers.Add(CommandTrigger.ShortPressTouchDown);
			AllowedCommandTypes.Add(CommandType.AlignOutput);
			InitializeButtons();
		}

		/// <summary>
		/// Intitializes the Buttons of the Keyboard
		/// Clears the Controls-List of the Keyboard and adds ButtonCountHorz * ButtonCountVert 
		/// Instances of the Keyboard-Button-Control
		/// </summary>
		private void InitializeButtons()
		{
			//if there's text and buttonnumber
			if (Keys.Length > 0 && ButtonCountHoriz > 0 && ButtonCountVert > 0)
			{
				// Clearing first keeps the child count equal to columns times rows instead of
				// adding to old buttons. When Keys is empty or a count is not positive, the guard
				// skips this and the old buttons remain; a null Keys would throw when its Length
				// is read.
				Controls.Clear();
				for (int i = 0; i < (ButtonCountHoriz * ButtonCountVert); i++)
				{
					// Each button starts empty, 1 x 1 at the origin and linked to this keyboard;
					// AlignButtons later sets its text, size and position.
					Controls.Add(new SCKeyboardButton("", 1, 1, 0, 0,this));
				}
			}
		}

#endregion
	#region Properties

		/// <summary>Gradient-Color </summary>
		public System.Drawing.Color BackColor2
		{
			// The template color setters write unconditionally and raise neither the changed event
			// nor an image rebuild.
			get { return ((ControlTemplateKeyboard)Template).BackColor2; }
			set
			{
				((ControlTemplateKeyboard)Template).BackColor2 = value;
			}
		}

		
		public System.Drawing.Color Over_BackColor
		{
			get { return ((ControlTemplateKeyboard)Template).Over_BackColor; }
			set
			{
				((ControlTemplateKeyboard)Template).Over_BackColor = value;
			}
		}

		
		public System.Drawing.Color Over_BackColor2
		{
			get { return ((ControlTemplateKeyboard)Template).Over_BackColor2; }
			set
			{
				((ControlTemplateKeyboard)Template).Over_BackColor2 = value;
			}
		}

		public System.Drawing.Color Down_BackColor
		{
			get { return ((ControlTemplateKeyboard)Template).Down_BackColor; }
			set
			{
				((ControlTemplateKeyboard)Template).Down_BackColor = value;
			}
		}

		public System.Drawing.Color Down_BackColor2
		{
			get { return ((ControlTemplateKeyboard)Template).Down_BackColor2; }
			set
			{
				((ControlTemplateKeyboard)Template).Down_BackColor2 = value;
			}
		}

		
		public string Keys
		{
			get { return ((ControlPropertiesKeyboard)props).Keys; }
			set
			{
				if (((ControlPropertiesKeyboard)props).Keys != value)
				{
					this.ForceImageRegeneration = true;
					((ControlPropertiesKeyboard)props).Keys = value;
					InitializeButtons();
					CallChangedEvent(false);
				}
			}
		}

		
		public int ButtonCountHoriz
		{
			get { return ((ControlPropertiesKeyboard)props).ButtonCountHoriz; }
			set
			{
				if ((((ControlPropertiesKeyboard)props).ButtonCountHoriz != value) && (value > 0))
				{
					this.ForceImageRegeneration = true;
					((ControlPropertiesKeyboard)props).ButtonCountHoriz = value;
					InitializeButtons();
					CallChangedEvent(false);
				}
			}
		}

		
		public int ButtonCountVert
		{
			get { return ((ControlPropertiesKeyboard)props).ButtonCountVert; }
			set
			{
				if ((((ControlPropertiesKeyboard)props).ButtonCountVert != value) && (value > 0))
				{
					this.ForceImageRegeneration = true;
					((ControlPropertiesKeyboard)props).ButtonCountVert = value;
					InitializeButtons();
					CallChangedEvent(false);
				}
			}
		}

		
		public KeyboardMode Mode
		{
			// Mode is stored without raising the changed event or forcing a redraw.
			get { return ((ControlPropertiesKeyboard)props).Mode; }
			set
			{
				if (((ControlPropertiesKeyboard)props).Mode != value)
				{
					((ControlPropertiesKeyboard)props).Mode = value;
				}
			}
		}
		#endregion
		#region Picture related Functions
		/// <summary>
		/// Aligns the Buttons on the Keyboard 
		/// according to current splitter size
		/// current keyboard size and current button count
		/// </summary>
		private void AlignButtons()
		{
			((ControlPropertiesKeyboard)props).UpdateButtonSize();
			// i is the row-major index j * ButtonCountHoriz + k, used both for KeysList and for
			// Controls; indexes past the end of KeysList and null entries give empty labels.
			int i = 0;
			string s = "";
			for (int j = 0; j < ButtonCountVert; j++)
			{
				for (int k = 0; k < ButtonCountHoriz; k++)
				{
					s = "";
					if (i < ((ControlPropertiesKeyboard)props).KeysList.Count)
						s = ((ControlPropertiesKeyboard)props).KeysList[i]==null ? "" : ((ControlPropertiesKeyboard)props).KeysList[i];
					((ControlPropertiesKeyboard)props).ButtonSize=new Size(((ControlPropertiesKeyboard)props).ButtonSizeNorm.Width,((ControlPropertiesKeyboard)props).ButtonSizeNorm.Height);
					((ControlPropertiesKeyboard)props).ButtonLocation = new Point((((ControlPropertiesKeyboard)props).ButtonSize.Width * k)+1, (((ControlPropertiesKeyboard)props).ButtonSize.Height * j)+1);
					//Fit last Horizontal Button to right border
					if (k == ButtonCountHoriz - 1) 
						((ControlPropertiesKeyboard)props).ButtonSize.Width = (Width  - ((ControlPropertiesKeyboard)props).ButtonLocation.X) -1;
					//Fit last Vertical button to bottom
					if (j == ButtonCountVert - 1) 
						((ControlPropertiesKeyboard)props).ButtonSize.Height = (Height - ((ControlPropertiesKeyboard)props).ButtonLocation.Y) -1 ;
					//iterate for every button if not exceed number of buttons on Control

					if (i < Controls.Count)
						{
							// Each cell gets the normal button size at (width * k + 1, height * j
							// + 1), and the last column and row are stretched to 1 pixel short of
							// the edge. With Width 180, 12 columns and a normal width of 14, the
							// last button starts at 155 and gets width 180 - 155 - 1 = 24.
							Controls[i].Text = s;
							Controls[i].Size = new Size(((ControlPropertiesKeyboard)props).ButtonSize.Width, ((ControlPropertiesKeyboard)props).ButtonSize.Height);
							Controls[i].Location = (((ControlPropertiesKeyboard)props).ButtonLocation);
						}
					// The index advances even when there are fewer child controls than cells, so
					// those extra cells are skipped.
					i++;
				}
			}
		}
		
		#endregion
	}

	/// <summary>
	/// Inherits Control
	/// Used for SCKeyboard
	/// </summary>
	[Serializable]
	public class SCKeyboardButton : Control
	{
		/// <summary>
		/// Initialized at its declaration, which C# runs before the base Control constructor, so
		/// Text returns an empty string rather than null from the start.
		/// </summary>
		private string innerText = "";//important, do not overwrite in Cosntructor
		public Image Overlay;
		private Image Background = null;
		private SCKeyboard parent;
		public SCKeyboardButton(string Text, int width, int height, int x, int y,SCKeyboard parent)
			: base()
		{
			// Goes through the overridden Text, so the label lands in innerText and the button is
			// invalidated.
			this.Text = Text;
			this.parent = parent;
			this.Size = new Size(width, height);
			this.Location = new Point(x, y);
			this.BringToFront();
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}	

		private void SCKeyboardButton_Resize(object sender, EventArgs e)
		{
			UpdateOverlay();
		}

		public void UpdateOverlay()
		{
		}


		#region Overwritten methods
		/// <summary>
		/// The text is kept in innerText rather than the base Control text, so the base TextChanged
		/// event is not raised; each assignment invalidates the button for repaint.
		/// </summary>
		public override String Text
		{
			get
			{
				return this.innerText;
			}
			set
			{
				this.innerText = value;
				Invalidate();
			}
		}

		#endregion
	}
}
