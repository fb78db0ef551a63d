/*
 * Defines a designer-side fader object. Its per-instance settings, orientation and step, are kept
 * in the ControlPropertiesFader held in props. Its look (colors, images, knob size, labels, grid
 * height) is read and written through the template object assigned to Properties.Template at
 * construction. Most setters compare first, and only on a real change do they write the new value
 * and call CallChangedEvent(false), so assigning an unchanged value does nothing. Every
 * constructor ends in Initialize, which registers the drag trigger and the two alignment command
 * types the fader accepts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.SCControls {
	/// <summary>
	/// Fader
	/// </summary>
	[Serializable]
	public class SCFader : SCObject {
		/// <summary>Default Size</summary>
		public static Size DEFAULT_SIZE = new Size(100, 50);

		#region Constructor and Initializer
		/// <summary>
		/// Uses the 100 x 50 default at the origin by delegating to the four-argument constructor.
		/// </summary>
		public SCFader()
			: this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0) {
		}

		public SCFader(int width, int height) : this(width, height, 0, 0) {
		}

		/// <summary>
		/// props is created before anything else because the properties below cast and read it.
		/// With a project open, the project's fader template is used and the name is made unique
		/// from the fader prefix; without one, a fresh template is created.
		/// </summary>
		public SCFader(int width, int height, int x, int y) {
			props = new ControlPropertiesFader(width, height, x, y);
			if (Program.CurrentProject != null) {
				Properties.Template = Program.CurrentProject.Design.TemplateFader;
				Properties.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.Fader), true);
			} else {
				Properties.Template = new ControlTemplateFader();
			}
			Properties.Value=MaxValue;
			MinimumSize = new Size(30, 30);
			Properties.RealSize = new Size(width, height);
			Properties.RealLocation = new Point(x, y);
			// Sets both the current and the initial value to half the range span, replacing the
			// MaxValue assigned above. With MinValue 0 and MaxValue 100 both become 50; with
			// MinValue 20 and MaxValue 100 both become 40.
			InitialValue = Value = (MaxValue - MinValue) / 2;
			Initialize();
		}

		/// <summary>
		/// Wraps an existing properties object as given: template, name and value are not touched
		/// here, only the minimum size and the trigger setup.
		/// </summary>
		public SCFader(ControlPropertiesFader props)
			: base() {
			this.props = props;
			MinimumSize = new Size(30, 30);
			Initialize();
		}

		/// <summary>
		/// Restores base state from the serialization stream, then runs Initialize so deserialized
		/// faders get the same trigger and command entries as newly built ones.
		/// </summary>
		protected SCFader(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt) {
			Initialize();
		}

		/// <summary>
		/// Writes only the base data; the fader adds no entries of its own.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
			base.GetObjectData(info, ctxt);
		}

		private void Initialize() {
			this.Triggers.Add(CommandTrigger.LongPressDragging);
			this.AllowedCommandTypes.Add(CommandType.AlignPage);
			this.AllowedCommandTypes.Add(CommandType.AlignOutput);
		}
		#endregion

		/// <summary>
		/// Reads the public static DEFAULT_SIZE on each call, so reassigning that field changes the
		/// default for faders created later.
		/// </summary>
		protected override Size DefaultSize { get { return SCFader.DEFAULT_SIZE; } }

		/// <summary>Alignment</summary>
		public System.Drawing.Drawing2D.LinearGradientMode Alignment {
			get { return ((ControlPropertiesFader)props).Alignment; }
			set {
				if (((ControlPropertiesFader)props).Alignment != value) {
					// Only the orientation setter forces the image to be rebuilt before raising
					// the change event; the color and layout setters below just raise the event.
					this.ForceImageRegeneration = true;
					((ControlPropertiesFader)props).Alignment = value;
					CallChangedEvent(false);
				}
			}
		}

		/// <summary>FaderStep</summary>
		public int FaderStep {
			get { return ((ControlPropertiesFader)props).FaderStep; }
			set {
				if (((ControlPropertiesFader)props).FaderStep != value) {
					((ControlPropertiesFader)props).FaderStep = value;
					CallChangedEvent(false);
				}
			}
		}

		public bool UseColors {
			get { return ((ControlTemplateFader)Template).UseColors; }
			set {
				if (((ControlTemplateFader)Template).UseColors != value) {
					((ControlTemplateFader)Template).UseColors = value;
					CallChangedEvent(false);
				}
			}
		}

		public System.Drawing.Color BorderColor {
			get { return ((ControlTemplateFader)Template).BorderColor; }
			set {
				if (((ControlTemplateFader)Template).BorderColor != value) {
					((ControlTemplateFader)Template).BorderColor = value;
					CallChangedEvent(false);
				}
			}
		}

		public System.Drawing.Color Down_BorderColor {
			get { return ((ControlTemplateFader)Template).Down_BorderColor; }
			set {
				if (((ControlTemplateFader)Template).Down_BorderColor != value) {
					((ControlTemplateFader)Template).Down_BorderColor = value;
					CallChangedEvent(false);
				}
			}
		}
		
		public System.Drawing.Color Knob_BackColor {
			get { return ((ControlTemplateFader)Template).Knob_BackColor; }
			set {
				if (((ControlTemplateFader)Template).Knob_BackColor != value) {
					((ControlTemplateFader)Template).Knob_BackColor = value;
					CallChangedEvent(false);
				}
			}
		}

		
		public System.Drawing.Color BackColor2 {
			get { return ((ControlTemplateFader)Template).BackColor2; }
			set {
				if (((ControlTemplateFader)Template).BackColor2 != value) {
					((ControlTemplateFader)Template).BackColor2 = value;
					CallChangedEvent(false);
				}
			}
		}

		public System.Drawing.Color Down_BackColor {
			get { return ((ControlTemplateFader)Template).Down_BackColor; }
			set {
				if (((ControlTemplateFader)Template).Down_BackColor != value) {
					((ControlTemplateFader)Template).Down_BackColor = value;
					CallChangedEvent(false);
				}
			}
		}

		public System.Drawing.Color Down_BackColor2 {
			get { return ((ControlTemplateFader)Template).Down_BackColor2; }
			set {
				if (((ControlTemplateFader)Template).Down_BackColor2 != value) {
					((ControlTemplateFader)Template).Down_BackColor2 = value;
					CallChangedEvent(false);
				}
			}
		}

		public bool GradientVertical {
			get { return ((ControlTemplateFader)Template).GradientVertical; }
			set {
				if (((ControlTemplateFader)Template).GradientVertical != value) {
					((ControlTemplateFader)Template).GradientVertical = value;
					CallChangedEvent(false);
				}
			}
		}

		public bool Down_GradientVertical {
			get { return ((ControlTemplateFader)Template).Down_GradientVertical; }
			set {
				if (((ControlTemplateFader)Template).Down_GradientVertical != value) {
					((ControlTemplateFader)Template).Down_GradientVertical = value;
					CallChangedEvent(false);
				}
			}
		}

		

		/// <summary>
		/// Unlike the other appearance setters, the two image setters store the new image without
		/// raising the changed event.
		/// </summary>
		public System.Drawing.Image Image {
			get { return ((ControlTemplateFader)Template).Image; }
			set {
				if (((ControlTemplateFader)Template).Image != value) {
					((ControlTemplateFader)Template).Image = value;
				};
			}
		}

		public System.Drawing.Image Down_Image {
			get { return ((ControlTemplateFader)Template).Down_Image; }
			set {
				if (((ControlTemplateFader)Template).Down_Image != value) {
					((ControlTemplateFader)Template).Down_Image = value;
				};
			}
		}

		public int GridHeight {
			get { return ((ControlTemplateFader)Template).GridHeight; }
			set {
				if (((ControlTemplateFader)Template).GridHeight != value) {
					((ControlTemplateFader)Template).GridHeight = value;
					CallChangedEvent(false);
				}
			}
		}

		public string LabelMin {
			get { return ((ControlTemplateFader)Template).LabelMin; }
			set {
				if (((ControlTemplateFader)Template).LabelMin != value) {
					((ControlTemplateFader)Template).LabelMin = value;
					CallChangedEvent(false);
				}
			}
		}

		public string LabelMax {
			get { return ((ControlTemplateFader)Template).LabelMax; }
			set {
				if (((ControlTemplateFader)Template).LabelMax != value) {
					((ControlTemplateFader)Template).LabelMax = value;
					CallChangedEvent(false);
				}
			}
		}

		public Size KnobSize {
			get { return ((ControlTemplateFader)Template).KnobSize; }
			set {
				if (((ControlTemplateFader)Template).KnobSize != value) {
					((ControlTemplateFader)Template).KnobSize = value;
					CallChangedEvent(false);
				}
			}
		}

		#region Methods for Runtime

		/// <summary>Update Value</summary>
		public void UpdateValueMethod(int val) {
			// Assigns through the base Value property, so any range handling is whatever that
			// setter does.
			Value = val;
		}

		public void MoveKnobAndExecute(MouseEventArgs e) {
		}

		private void InvalidateAndExecuteCommands() {
			this.Invalidate();
		}
		#endregion
	}
}
