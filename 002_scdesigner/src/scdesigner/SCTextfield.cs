/*
 * Shows a text label on the designer surface and, when AllowInput is on, places an editable
 * TextBox over it that writes typed text back into Text. Its settings live in the Properties array
 * at fixed indices used by the accessors. Value, Status and Text sit at 0 to 2, followed by
 * horizontal alignment, text size, frame width, bold, italic, vertical alignment, ticker mode,
 * ticker speed and font name at 3 to 11. The deserializing constructor pads shorter stored arrays
 * up to that layout. OnConnectionStart starts a timer that polls web-resource GetText events,
 * OnConnectionStop stops it and restores the initial text, and OnPaint draws the border and
 * aligned text with GDI+.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Data;
using System.Drawing.Text;

namespace scdesigner
{
	[Serializable()]
	public class SCTextfield : SCObject 
	{
		/// <summary>
		/// Created by UpdateInput only while AllowInput is true; it is removed, disposed and set to
		/// null when input is turned off.
		/// </summary>
		public System.Windows.Forms.TextBox Input;
		/// <summary>
		/// Border colour used when LineWidth is above zero; a non-default Template replaces it.
		/// </summary>
		public Color LineColor = Color.Black;
		
		private int SpriteX;
		private int SpriteY;
		public int TextWidth;
		public int TextHeight;
		
		//delegate
		public delegate void UpdateText(string Text);
		/// <summary>
		/// Set in Initialize to UpdateTextMethod, which stores the text and repaints.
		/// </summary>
		public UpdateText updateDelegate;

		private bool Drawn;

		/// <summary>
		/// Text and InitialValue are set before Initialize, which copies Text into the designer's
		/// list view row.
		/// </summary>
		public SCTextfield(int width, int height, int x, int y, string Text) 
		{	
			Size = new System.Drawing.Size(width, height);
			Location = new Point(x, y);
			InitialValue = Text;
			this.Text = Text;
			Initialize();		
		}

		/// <summary>
		/// Initialize runs first, so the full property array and defaults exist. Stored values then
		/// replace them; entries from UpdateInterval on are optional and keep the default or the
		/// fallback in their catch.
		/// </summary>
		public SCTextfield(SerializationInfo info, StreamingContext ctxt) 
		{
			//deserialisierbare properties
			Initialize();
			Size = (Size) info.GetValue("Size",typeof(Size));
			Location = (Point) info.GetValue("Location",typeof(Point));
			ForeColor = (Color) info.GetValue("ForeColor",typeof(Color));
			BackColor = (Color) info.GetValue("BackColor",typeof(Color));
			Name = (string) info.GetValue("Name", typeof(string));

			events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			MinValue = (int)info.GetValue("MinValue", typeof(int));
			MaxValue = (int)info.GetValue("MaxValue", typeof(int));
			Template = (SCObjectTemplate)info.GetValue("Template",typeof(SCObjectTemplate));
			Id = (int)info.GetValue("Id",typeof(int));
			Text = (string) info.GetValue("Text",typeof(string));

			try
			{
				UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int));
			} catch{}

			try
			{
				PositionAndSizeLocked = (bool)info.GetValue("PositionLocked",typeof(bool));;
			} 
			catch{}

			try
			{
				AppearanceImages = (Image[])info.GetValue("AppearanceImages",typeof(Image[]));
			} 
			catch {}

			try
			{
				Properties = (SCObjectProperty[]) info.GetValue("Properties",typeof(SCObjectProperty[]));
				// Older data is brought up to the twelve-entry layout. An 8-entry array gets
				// AlignmentVertical, and any other array shorter than 9 is replaced by the three
				// base entries plus InitializeProperties. Traced: 8 stored entries become 9 here,
				// 11 after the ticker pair and 12 with FontName.
				if (Properties.Length < (int)9)
				{
					if (Properties.Length==(int)8)
					{
						Properties = SCDesigner.add(Properties, new SCObjectProperty("AlignmentVertical",0, new SCObjectProperty[] {
							new SCObjectProperty("ALIGNMENT_TOP",0),
							new SCObjectProperty("ALIGNMENT_CENTER",1),
							new SCObjectProperty("ALIGNMENT_BOTTOM",2)} ));
					} else
					{
						Properties = new SCObjectProperty[] {
							new SCObjectProperty("Value",0),
							new SCObjectProperty("Status",0, new SCObjectProperty[] {
								new SCObjectProperty("Normal",ObjectStatus.Normal),
								new SCObjectProperty("MouseOver",ObjectStatus.MouseOver),
								new SCObjectProperty("MouseDown",ObjectStatus.MouseDown)
							}),
							new SCObjectProperty("Text","",SCObjectProperty.VALUE_TYPE_STRING) };

						InitializeProperties();
					}

				}
				if (Properties.Length<10) 
				{
					// For older data the appended TickerSpeed starts at 10, while
					// InitializeProperties gives a new field 1.
					Properties = SCDesigner.add(Properties,new SCObjectProperty("TickerMode",0));
					Properties = SCDesigner.add(Properties,new SCObjectProperty("TickerSpeed",10));
				}
				if (Properties.Length<12) 
				{
					Properties = SCDesigner.add(Properties,new SCObjectProperty("FontName","Arial"));
				}
			} 
			catch{}

			try
			{
				RemoteIndex = (int) info.GetValue("RemoteIndex",typeof(int));
			} catch 
			{
				RemoteIndex = 0;
			}

			try
			{
				innerEnabled = (bool) info.GetValue("Enabled",typeof(bool));
			}
			catch
			{
				innerEnabled = true;
			}


			try
			{
				ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode",typeof(int));
			} catch 
			{
				ObjectEventLinkMode = ObjectEventLinkMode.None;
			}

			try
			{
				// When InitialValue is stored it also replaces Text, so the Text read above only
				// holds for data without this entry.
				InitialValue = (string)info.GetValue("InitialValue",typeof(string));
				Text = (string)InitialValue;
			} 
			catch{}

			try
			{
				// The AllowInput setter calls UpdateInput, so a stored true creates the TextBox
				// during loading; a missing key turns input off.
				AllowInput = (bool)info.GetValue("AllowInput", typeof(bool));
			} catch 
			{
				AllowInput = false;
			}

			try
			{
				AllowManipulation = (bool)info.GetValue("AllowDelete",typeof(bool));
			} catch 
			{
				AllowManipulation = true;
			}

			try
			{
				VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator",typeof(int));
				VisibilityConditionValue1= (string) info.GetValue("VisibilityConditionValue1",typeof(string));
				VisibilityConditionValue2= (string) info.GetValue("VisibilityConditionValue2",typeof(string));
			} 
			catch{}

			SCDesigner.GraphicsGenerator.InitializeTemplate(this);

			//watchdog
			CreateTimer();
			
		}

		private void Initialize() 
		{
			updateDelegate = new UpdateText(this.UpdateTextMethod);
			//defaults festlgen
			Font = new Font("Arial",8,FontStyle.Regular);
			
			//listview item wird vom designer benötigt			
			ListViewItem = new ListViewItem(new string[] {Name, Text, "", "", Convert.ToString(Width), Convert.ToString(Height)},59);
			
			//type festlegen
			Type = ObjectType.Textfield;

			//default size
			DefaultSize = SCObject.DEFAULT_SIZE_TEXTFIELD;
			
			BackColor = Color.Transparent;

			// InitializeProperties has to run before AlignmentHorizontal is set, because the
			// setter writes Properties[3].
			InitializeProperties();

			AlignmentHorizontal = 0;

			//welche event typen hat dieses objekt
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Get);								
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Send);				//für web resource
		  
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnClick);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnHoldDown);

			CreateTimer();

			// Clicks are routed to SCTextfield_Click, which runs OnClick events only in view mode.
			this.Click += new System.EventHandler(this.SCTextfield_Click);
			SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
		}

		private void UpdateTextMethod(string Text)
		{

			this.Text = Text;
			Invalidate();
		}

		private void InitializeProperties()
		{
			Properties = SCDesigner.add(Properties,new SCObjectProperty("AlignmentHorizontal",0, new SCObjectProperty[] {
						 new SCObjectProperty("ALIGNMENT_LEFT",0),
						 new SCObjectProperty("ALIGNMENT_CENTER",1),
						 new SCObjectProperty("ALIGNMENT_RIGHT",2)} ));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("TextSize",8));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("FrameWidth",0));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("Bold",false));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("Italic",false));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("AlignmentVertical",0, new SCObjectProperty[] {
						 new SCObjectProperty("ALIGNMENT_TOP",0),
						 new SCObjectProperty("ALIGNMENT_CENTER",1),
						 new SCObjectProperty("ALIGNMENT_BOTTOM",2)} )); 
			Properties = SCDesigner.add(Properties,new SCObjectProperty("TickerMode",0));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("TickerSpeed",1));
			Properties = SCDesigner.add(Properties,new SCObjectProperty("FontName","Arial"));
			
			// Value and Status are marked not settable and indices 2 to 8 settable; the ticker and
			// font entries at 9 to 11 keep the IsSetable value they are created with.
			Properties[0].IsSetable = false;
			Properties[1].IsSetable = false;
			Properties[2].IsSetable = true;
			Properties[3].IsSetable = true;
			Properties[4].IsSetable = true;
			Properties[5].IsSetable = true;
			Properties[6].IsSetable = true;
			Properties[7].IsSetable = true;
			Properties[8].IsSetable = true;
		}

		/// <summary>
		/// If the array has fewer than 10 entries or the value is not an int, the getter returns 0
		/// and the setter does nothing.
		/// </summary>
		public int TickerMode 
		{
			get 
			{
				try 
				{
					return (int)Properties[9].Value;
				} catch {}
				return 0;
			}
			set 
			{
				try 
				{
					Properties[9].Value = value;
				} catch{}
			}
		}

		public int TickerSpeed 
		{
			get 
			{
				try 
				{
					return (int)Properties[10].Value;
				} catch {}
				return 0;
			}
			set 
			{
				try 
				{
					Properties[10].Value = value;
				}catch{}
			}
		}

		/// <summary>
		/// Falls back to "Arial" when index 11 is missing; InitializeGDIFont and OnPaint build the
		/// Font from this name.
		/// </summary>
		public string FontName
		{
			get 
			{
				try 
				{
					return (string)Properties[11].Value;
				} catch {}
				return "Arial";
			}
			set 
			{
				try
				{
					Properties[11].Value = value;
				}catch {}
			}
		}

		private void SCTextfield_Click(object sender, System.EventArgs e)
		{
			if (ParentMode == DesignerMode.View) 
			{
				ExecuteEvents(EventTrigger.OnClick);	
			}
		}

		public bool AllowInput 
		{
			get
			{
				return base.AllowInput;
			}
			set
			{
				base.AllowInput = value;
				UpdateInput();
			}
		}


		/// <summary>
		/// Called from the AllowInput setter and from every OnPaint, so the TextBox keeps up with
		/// the field's size, font, colours, alignment and mode. It is created and wired to
		/// Input_TextChanged once, and added to Controls only if it is not already there.
		/// </summary>
		private void UpdateInput()
		{
			if (AllowInput)
			{
				if (Input == null) 
				{
					Input = new System.Windows.Forms.TextBox();
					Input.TextChanged += new EventHandler(Input_TextChanged);
					Input.Text = Text;
				}
				// The TextBox gets a single border only when the field has a positive LineWidth.
				if (LineWidth > 0)
				{
					Input.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				}
				else
				{
					Input.BorderStyle = System.Windows.Forms.BorderStyle.None;
				}

				Input.Font = Font;
				Input.ForeColor = ForeColor;
				Input.Multiline = true;
				Input.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
				switch (AlignmentHorizontal)
				{

					case 0:
						Input.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
						break;
					case 1:
						Input.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
						break;
					case 2:
						Input.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
						break;
				}
				// A transparent BackColor is replaced by white for the TextBox.
				if (!BackColor.Equals(Color.Transparent))
				{
					Input.BackColor = BackColor;
				}
				else
				{
					Input.BackColor = Color.White;
				}

				// The box is inset by one pixel on each side: a 100×20 field gets a 98×18 box at
				// (1,1).
				Input.Location = new Point(1,1);
				Input.Size = new Size(Width-2,Height-2);
				// The box is visible only in view mode; in design mode the painted text shows
				// instead.
				Input.Visible = (ParentMode == DesignerMode.View);
				if (!Controls.Contains(Input)) 
				{
					Controls.Add(Input);
				}
			}
			else
			{
				if (Input != null) 
				{
					try
					{		
						// Errors during removal or disposal are ignored, and Input is cleared
						// either way.
						Controls.Remove(Input);
						Input.Dispose();
					} catch (Exception)
					{

					}
					Input = null;
				}
			}
		}

		/// <summary>
		/// The typed text is copied into the parent's Text and into Properties[2], the Text
		/// property, going through the sender so the handler needs only the TextBox.
		/// </summary>
		private void Input_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				((System.Windows.Forms.TextBox)sender).Parent.Text = ((System.Windows.Forms.TextBox)sender).Text;
				((SCObject)((System.Windows.Forms.TextBox)sender).Parent).Properties[2].Value = ((System.Windows.Forms.TextBox)sender).Text;
			} catch (Exception)
			{
			}
		}
		public override void OnConnectionStart()
		{
			try
			{
				try
				{
					// Any timer left from an earlier start is stopped and disposed first.
					UpdateWebResourceTimer.Enabled = false;
					UpdateWebResourceTimer.Dispose();
				} catch (Exception) {}
				UpdateWebResourceTimer = null;
				//syncronisierungstimer für textupdates
				if (UpdateWebResourceTimer == null)
				{
					// Only the first event that targets a WebResource connection and is named
					// GetText starts a timer. Its Parameter[1] gives seconds, so "5" means 5000
					// ms, and one tick runs at once so the text is fetched without waiting. Any
					// exception here is swallowed, and InitializeTicker still runs.
					for (int i=0;i<events.Length;i++)
					{
						if (SCDesigner.Project.Connections[events[i].ConnectionIndex].DeviceType == DeviceProtocolType.WebResource &&
							events[i].Name.Equals("GetText"))
						{
							UpdateWebResourceTimer = new System.Windows.Forms.Timer();
							UpdateWebResourceTimer.Interval = int.Parse(string.Concat(events[i].Parameter[1].Value))*1000;
							UpdateWebResourceTimer.Tick += new EventHandler(UpdateWebResourceTimer_Tick);
							UpdateWebResourceTimer.Enabled = true;
							UpdateWebResourceTimer_Tick(null,null);
							break;
						};
					}
				}
			} catch (Exception) {}
			InitializeTicker();
		}

		/// <summary>
		/// Each tick asks the web-resource protocol of every matching GetText event to fetch text
		/// for this field, passing Parameter[0] and Parameter[2]; failures are ignored.
		/// </summary>
		public void UpdateWebResourceTimer_Tick(object sender, EventArgs e)
		{
			try 
			{
				for (int i=0;i<events.Length;i++)
				{
					if (SCDesigner.Project.Connections[events[i].ConnectionIndex].DeviceType == DeviceProtocolType.WebResource &&
						events[i].Name.Equals("GetText"))
					{
						((SCDeviceProtocolWebResource)SCDesigner.Project.Connections[events[i].ConnectionIndex].Connection.DeviceProtocol).
							GetText((string)events[i].Parameter[0].Value, this, (string)events[i].Parameter[2].Value);
					};
				}
			} catch (Exception) {}
		}

		/// <summary>
		/// Runs the base handling, stops and disposes the poll timer, then restores the initial
		/// text for fields that have a web-resource SetText event.
		/// </summary>
		public override void OnConnectionStop()
		{
			base.OnConnectionStop();
			try
			{
				if (UpdateWebResourceTimer != null)
				{
					UpdateWebResourceTimer.Stop();
					UpdateWebResourceTimer.Dispose();
					UpdateWebResourceTimer = null;
				}
			} catch (Exception) {}
			SetTextToNull();
			DisposeD3DMethod();
		}

		/// <summary>
		/// A non-default Template is copied into the properties once and then cleared, so later
		/// property changes are not overwritten by it. The Font is then rebuilt from FontName,
		/// TextSize and the bold and italic flags, the same steps OnPaint takes.
		/// </summary>
		private void InitializeGDIFont()
		{

			if ((Template != null) && (!Template.Name.Equals("DefaultTemplate")))
			{
				AlignmentVertical = Template.AlignmentVertical;
				AlignmentHorizontal = Template.AlignmentHorizontal;
				LineWidth = Template.BorderWidth;

				LineColor = Template.BorderColor;
				TextSize = Template.TextSize;
				Bold = (Template.Bold == 1);
				Italic = (Template.Italic == 1);
				Template = null;
			}

			// The two flags combine into one FontStyle: both set gives Bold | Italic, neither
			// gives Regular.
			FontStyle Style = FontStyle.Regular;
			if (this.Bold)
			{
				Style = FontStyle.Bold;
				if (Italic ) Style = FontStyle.Bold | FontStyle.Italic;
			}
			else
			{
				if (Italic) Style = FontStyle.Italic;
			}

			Font = new Font(FontName,TextSize,Style);
		}


		
		void OnDeviceReset(Object sender, EventArgs e)
		{
			
		}

		private void D3DDraw()
		{
			
		}

		private void InitializeTicker()
		{
			
			
		}


		void RecreateD3DDevice(Object o,EventArgs e)
		{
			DisposeD3DMethod();
			InitializeTicker();

		}
		/// <summary>
		/// For each web-resource SetText event, Text goes back to InitialValue converted to a
		/// string.
		/// </summary>
		private void SetTextToNull()
		{
			try
			{
				for (int i=0;i<events.Length;i++)
				{
					if (SCDesigner.Project.Connections[events[i].ConnectionIndex].DeviceType == DeviceProtocolType.WebResource &&
						events[i].Name.Equals("SetText"))
					{
						Text = InitialValue+System.Convert.ToString("");
					};
				}
			} catch (Exception) {}
		}
		/// <summary>
		/// 0 means left, 1 center and 2 right, both for the TextBox and for the painted
		/// StringFormat; the getter reads index 3 with no fallback.
		/// </summary>
		public int AlignmentHorizontal 
		{ 
			get 
			{ 
				return (int)Properties[3].Value; 
			} 
			set 
			{ 
				Properties[3].Value = value; 
				Invalidate ();
			}
		}
		public int TextSize 
		{ 
			get 
			{ 
				return (int)Properties[4].Value; 
			} 
			set 
			{ 
				Properties[4].Value = value; 
				Invalidate ();
			}
		}


		/// <summary>
		/// Stored as the FrameWidth entry at index 5.
		/// </summary>
		public int LineWidth 
		{ 
			get 
			{ 
				return (int)Properties[5].Value; 
			} 
			set 
			{ 
				Properties[5].Value = value; 
				Invalidate ();
			}
		}

		public bool Bold 
		{ 
			get 
			{ 
				try 
				{
					return (bool)Properties[6].Value;
				} catch {}
				return false; 
			} 
			set 
			{ 
				// With exactly six entries, the appended Bold lands at index 6, where the getter
				// reads it.
				if (Properties.Length>6) 
				{
					Properties[6].Value = value;
				} else 
				{
					Properties = SCDesigner.add(Properties,new SCObjectProperty("Bold",value));
				}
			
				Invalidate ();
			}
		}

		public bool Italic 
		{ 
			get 
			{ 
				try 
				{
					return (bool)Properties[7].Value;
				} catch {}
				return false; 
			} 
			set 
			{ 
				if (Properties.Length>7) 
				{
					Properties[7].Value = value;
				} else 
				{
					Properties = SCDesigner.add(Properties,new SCObjectProperty("Italic",value));
				}
				Invalidate ();
			}
		}
		/// <summary>
		/// 0 means top, 1 center and 2 bottom, mapped in OnPaint to LineAlignment Near, Center and
		/// Far.
		/// </summary>
		public int AlignmentVertical 
		{ 
			get 
			{ 
				return (int)Properties[8].Value; 
			} 
			set 
			{ 
				Properties[8].Value = value; 
				Invalidate ();
			}
		}

		protected override void OnPaint(PaintEventArgs e) 
		{			
			// Text set from code is pushed into the TextBox before UpdateInput realigns it.
			if ((Input != null) && (!Input.Text.Equals(Text))) 
			{
				Input.Text = Text;
			}

			UpdateInput();
			/* Workaround */
			Enabled = Enabled;
			// The text is drawn with GDI+ only while Direct3DThread is null.
			if (Direct3DThread == null) 
			{
				try 
				{
					if ((Template != null) && (!Template.Name.Equals("DefaultTemplate")))
					{
						AlignmentVertical = Template.AlignmentVertical;
						AlignmentHorizontal = Template.AlignmentHorizontal;
						LineWidth = Template.BorderWidth;

						LineColor = Template.BorderColor;
						TextSize = Template.TextSize;
						Bold = (Template.Bold == 1);
						Italic = (Template.Italic == 1);
						Template = null;
					}

					// Text is rendered as single-bit, grid-fitted glyphs, without antialiasing.
					e.Graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					using (SolidBrush brush = new SolidBrush(this.ForeColor))
					using (StringFormat format = new StringFormat())
					{
						switch (AlignmentHorizontal)
						{
							case 0:
								format.Alignment = StringAlignment.Near;
								break;
							case 1:
								format.Alignment = StringAlignment.Center;
								break;
							case 2:
								format.Alignment = StringAlignment.Far;
								break;
						}
			
						switch(AlignmentVertical)
						{
							case 0: 
								format.LineAlignment = StringAlignment.Near;
								break;
							case 1:
								format.LineAlignment = StringAlignment.Center;
								break;
							case 2:
								format.LineAlignment = StringAlignment.Far;
								break;
						}
						// With a transparent BackColor the surface is not cleared before drawing.
						if (!BackColor.Equals(Color.Transparent))
						{
							e.Graphics.Clear(BackColor);
						}

						if (LineWidth > 0)
						{
							// The rectangle is inset by floor(w/2) and shrunk by
							// floor(w/2)+ceil(w/2) = w; for LineWidth 3 it starts at (1,1) and
							// measures Width-3 by Height-3, pulling the stroke in from the edges.
							e.Graphics.DrawRectangle(new Pen(new System.Drawing.SolidBrush(LineColor),
								LineWidth),
								new Rectangle(((int)Math.Floor((Decimal)LineWidth/new Decimal(2))),
								((int)Math.Floor((Decimal)LineWidth/new Decimal(2))),
								Width-((int)Math.Ceiling((Decimal)LineWidth/new Decimal(2)))
								-((int)Math.Floor((Decimal)LineWidth/new Decimal(2))), 
								Height-((int)Math.Ceiling((Decimal)LineWidth/new Decimal(2)))
								-((int)Math.Floor((Decimal)LineWidth/new Decimal(2)))));
						}

						FontStyle Style = FontStyle.Regular;
						if (this.Bold)
						{
							Style = FontStyle.Bold;
							if (Italic ) Style = FontStyle.Bold | FontStyle.Italic;
						}
						else
						{
							if (Italic) Style = FontStyle.Italic;
						}

						// The Font is built from FontName, TextSize and the style flags, and set
						// only when it differs: setting a Font repaints the field.
						Font font = new Font(FontName,TextSize,Style);
						if (!font.Equals(Font)) Font = font;
					
						// Text is laid out in the whole client rectangle with the chosen
						// alignments, so it wraps at the field's width.
						e.Graphics.DrawString(Text,Font,brush,
							new RectangleF(0,0,Size.Width,Size.Height),format);

						DrawFrames(e.Graphics);
					}
					
				}
				catch (Exception)
				{
					// Any drawing error just clears the field to BackColor.
					e.Graphics.Clear(BackColor);
				}
			}

			// Drawn is set after every paint, whichever path ran.
			Drawn = true;
		}
	}
}
