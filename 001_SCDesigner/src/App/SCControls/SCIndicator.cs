/*
 * Defines an indicator object with an on/off state. StateIsOn and the commands link mode live in
 * the ControlPropertiesIndicator held in props, while shape, corner radius and the colors,
 * gradients and images for both states go through the indicator template. Setting Shape or
 * CornerRadius rebuilds the control's clipping Region via RecalculateRegion instead of raising the
 * changed event. Serialization adds the on/off state to the base data, and every constructor
 * finishes with Initialize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.SCControls {
	/// <summary>
	/// Indicator: no children object and inherits Control Class.
	/// </summary>
	[Serializable]
	public class SCIndicator : SCObject {
		/// <summary>Default Size</summary>
		private static Size DEFAULT_SIZE = new Size(10, 10);

		#region Constructor and Initializer
		public SCIndicator()
			: this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0) {
		}

		public SCIndicator(int width, int height) : this(width, height, 0, 0) {
		}

		/// <summary>
		/// props is created first because every property here casts it. With a project open, the
		/// template comes from the project design and the name is made unique from the indicator
		/// prefix; otherwise a new template is made.
		/// </summary>
		public SCIndicator(int width, int height, int x, int y) {
			props = new ControlPropertiesIndicator(width, height, x, y);
			if (Program.CurrentProject != null) {
				Properties.Template = Program.CurrentProject.Design.TemplateIndicator;
				Properties.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.Indicator), true);
			} else {
				Properties.Template = new ControlTemplateIndicator();
			}
			Properties.RealSize = new Size(width, height);
			Properties.RealLocation = new Point(x, y);
			Initialize();
		}

		/// <summary>
		/// Takes an existing properties object as is, without assigning a template or a name.
		/// </summary>
		public SCIndicator(ControlPropertiesIndicator props)
			: base() {
			this.props = props;
			Initialize();
		}

		protected SCIndicator(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt) {
			Initialize();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
			base.GetObjectData(info, ctxt);

			// Stores the on/off state under the key StateIsOn next to the base data.
			info.AddValue("StateIsOn", StateIsOn);
		}

		/// <summary>
		/// Registers long-press dragging, long-press down and up, and short-press down as triggers,
		/// plus the single command type the indicator allows.
		/// </summary>
		private void Initialize() {
			this.Triggers.Add(CommandTrigger.LongPressDragging);
			this.Triggers.Add(CommandTrigger.LongPressTouchDown);
			this.Triggers.Add(CommandTrigger.LongPressTouchUp);
			this.Triggers.Add(CommandTrigger.ShortPressTouchDown);
			AllowedCommandTypes.Add(CommandType.IndicatorCommandsExecute);
			
		}
		#endregion

		#region recalculate Region
		/// <summary>Recalculate the Region according to the shape type, rectangle or ellipse</summary>
		public void RecalculateRegion() {
			GraphicsPath tmp = new GraphicsPath();

			// Rectangle and Ellipse fill the full client bounds; any other shape falls back to a
			// plain rectangle when CornerRadius is zero or negative.
			if (Shape == ObjectShape.Rectangle) {
				tmp.AddRectangle(new Rectangle(0, 0, Width, Height));
			} else if (Shape == ObjectShape.Ellipse) {
				tmp.AddEllipse(0, 0, Width, Height);
			} else if (CornerRadius <= 0) {
				tmp.AddRectangle(new Rectangle(0, 0, Width, Height));
			} else {
				int x = Width;
				int y = Height;
				// The radius is scaled by the project zoom percentage, so this branch needs
				// Program.CurrentProject set. CornerRadius 10 at ZoomValue 150 gives r = round(10
				// * 1.5) = 15, and each corner arc uses a 30 x 30 box.
				int r = (int)System.Math.Round(CornerRadius * ((double)Program.CurrentProject.ZoomValue / 100));

				tmp = new GraphicsPath();

				// Edges run clockwise from the top-left. GraphicsPath joins each segment's end to
				// the next one's start, so a line ending at x - 2r still meets the arc starting at
				// x - r: with Width 100 and r 15 the top line ends at 70 and the arc begins at 85.
				tmp.AddLine(r, 0, x - r * 2, 0);
				tmp.AddArc(x - (r * 2), 0, r * 2, r * 2, 270, 90);

				tmp.AddLine(x, r, x, y - r * 2);
				tmp.AddArc(x - r * 2, y - r * 2, r * 2, r * 2, 0, 90);

				tmp.AddLine(x - r * 2, y, r, y);
				tmp.AddArc(0, y - r * 2, r * 2, r * 2, 90, 90);

				tmp.AddLine(0, y - r * 2, 0, r);
				tmp.AddArc(0, 0, r * 2, r * 2, 180, 90);

				tmp.CloseFigure();
			}
			// The Region holds its own geometry, so the path can be disposed right after.
			Region = new Region(tmp);

			tmp.Dispose();
		}
		#endregion

		#region Properties

		/// <summary>StateIsOn</summary>
		public bool StateIsOn {
			get { return ((ControlPropertiesIndicator)props).StateIsOn; }
			set {
				if (((ControlPropertiesIndicator)props).StateIsOn != value) {
					// Forces the picture to be rebuilt before switching state, so the next paint
					// shows the on or off look.
					this.ForceImageRegeneration = true;
					((ControlPropertiesIndicator)props).StateIsOn = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Commands Link Mode</summary>
		public CommandsLinkMode CommandsLinkMode {
			get { return ((ControlPropertiesIndicator)props).CommandsLinkMode; }
			set {
				if (((ControlPropertiesIndicator)props).CommandsLinkMode != value) {
					((ControlPropertiesIndicator)props).CommandsLinkMode = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Shape</summary>
		public ObjectShape Shape {
			get { return ((ControlTemplateIndicator)Template).Shape; }
			set {
				if (((ControlTemplateIndicator)Template).Shape != value) {
					((ControlTemplateIndicator)Template).Shape = value;
					// Shape and corner radius change the outline, so the region is rebuilt at
					// once; no changed event is raised for them.
					RecalculateRegion();
				}
			}
		}

		/// <summary>CornerRadius</summary>
		public int CornerRadius {
			get { return ((ControlTemplateIndicator)Template).CornerRadius; }
			set {
				if (((ControlTemplateIndicator)Template).CornerRadius != value) {
					((ControlTemplateIndicator)Template).CornerRadius = value;
					RecalculateRegion();
				}
			}
		}

		/// <summary>Use Colors</summary>
		public bool UseColors {
			get { return ((ControlTemplateIndicator)Template).UseColors; }
			set {
				if (((ControlTemplateIndicator)Template).UseColors != value) {
					((ControlTemplateIndicator)Template).UseColors = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>BackColor2</summary>
		public Color BackColor2 {
			get { return ((ControlTemplateIndicator)Template).BackColor2; }
			set {
				if (((ControlTemplateIndicator)Template).BackColor2 != value) {
					((ControlTemplateIndicator)Template).BackColor2 = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Off_BackColor</summary>
		public Color Off_BackColor {
			get { return ((ControlTemplateIndicator)Template).Off_BackColor; }
			set {
				if (((ControlTemplateIndicator)Template).Off_BackColor != value) {
					((ControlTemplateIndicator)Template).Off_BackColor = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Off_BackColor2</summary>
		public Color Off_BackColor2 {
			get { return ((ControlTemplateIndicator)Template).Off_BackColor2; }
			set {
				if (((ControlTemplateIndicator)Template).Off_BackColor2 != value) {
					((ControlTemplateIndicator)Template).Off_BackColor2 = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Off_LineColor</summary>
		public Color Off_LineColor {
			get { return ((ControlTemplateIndicator)Template).Off_LineColor; }
			set {
				if (((ControlTemplateIndicator)Template).Off_LineColor != value) {
					((ControlTemplateIndicator)Template).Off_LineColor = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>GradientMode</summary>
		public LinearGradientMode GradientMode {
			get { return ((ControlTemplateIndicator)Template).GradientMode; }
			set {
				if (((ControlTemplateIndicator)Template).GradientMode != value) {
					((ControlTemplateIndicator)Template).GradientMode = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Off_GradientMode</summary>
		public LinearGradientMode Off_GradientMode {
			get { return ((ControlTemplateIndicator)Template).Off_GradientMode; }
			set {
				if (((ControlTemplateIndicator)Template).Off_GradientMode != value) {
					((ControlTemplateIndicator)Template).Off_GradientMode = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>Off_Image</summary>
		public Image Off_Image {
			// The image setters write and raise the changed event on every assignment, even for
			// the same image, while the description setters raise nothing.
			get { return ((ControlTemplateIndicator)Template).Off_Image; }
			set {
				((ControlTemplateIndicator)Template).Off_Image = value;
				CallChangedEvent(false);
			}
		}

		/// <summary>Image</summary>
		public Image Image {
			get { return ((ControlTemplateIndicator)Template).Image; }
			set {
				((ControlTemplateIndicator)Template).Image = value;
				CallChangedEvent(false);
			}
		}

		/// <summary>ImageDescription</summary>
		public string ImageDescription {
			get { return ((ControlTemplateIndicator)Template).ImageDescription; }
			set {
				((ControlTemplateIndicator)Template).ImageDescription = value;				
			}
		}

		/// <summary>Off_ImageDescription</summary>
		public string Off_ImageDescription {
			get { return ((ControlTemplateIndicator)Template).Off_ImageDescription; }
			set {
				((ControlTemplateIndicator)Template).Off_ImageDescription = value;
			}
		}

		#region overwrite size
		/// <summary>
		/// Returns the private 10 x 10 default used when no size is given.
		/// </summary>
		protected override Size DefaultSize { get { return SCIndicator.DEFAULT_SIZE; } }
		#endregion
		#endregion
	}
}
