/*
 * Draws a horizontal bar control whose filled width follows its Value between MinValue and
 * MaxValue. Both constructors call Initialize to set defaults, the object type, the designer list
 * row and the property flags. The deserializing constructor then replaces those defaults with
 * stored values, and reads newer entries inside try blocks so that older saved data still loads.
 * OnPaint clamps Value and regenerates the appearance images when asked. It then draws the full
 * Background image and, over it, only the left part of BackgroundOverlay, as wide as the value's
 * share of the range.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace scdesigner
{
	[Serializable]
	public class SCStatusBar : SCObject 
	{
		public SCStatusBar(int width, int height, int x, int y) 
		{	
			// Size and Location are set before Initialize because Initialize copies Width and
			// Height into the designer's list view columns.
			Size = new System.Drawing.Size(width, height);
			Location = new Point(x, y);
			Initialize();			
		}

		/// <summary>
		/// Initialize runs first, so any optional entry missing below keeps its default. Entries
		/// read without a try block must exist in the stored data or GetValue throws; from
		/// UpdateInterval on, each entry is optional and keeps the default or the fallback set in
		/// its catch.
		/// </summary>
		public SCStatusBar(SerializationInfo info, StreamingContext ctxt) 
		{
			//deserialisierbare properties
			Initialize();
			Size = (Size) info.GetValue("Size",typeof(Size));
			Location = (Point) info.GetValue("Location",typeof(Point));	
			Text = (string) info.GetValue("Text",typeof(string));
			ForeColor = (Color) info.GetValue("ForeColor",typeof(Color));
			BackColor = (Color) info.GetValue("BackColor",typeof(Color));
			Name = (string) info.GetValue("Name", typeof(string));
			Font = (Font) info.GetValue("Font",typeof(Font));			
			
			events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			MinValue = (int)info.GetValue("MinValue", typeof(int));
			MaxValue = (int)info.GetValue("MaxValue", typeof(int));
			Template = (SCObjectTemplate)info.GetValue("Template",typeof(SCObjectTemplate));
			Id = (int)info.GetValue("Id",typeof(int));

			try
			{
				UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int));
			} 
			catch {}

			try
			{
				PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool));;
			}
			catch {}

			try
			{
				AppearanceImages = (Image[])info.GetValue("AppearanceImages",typeof(Image[]));
			} 
			catch {}

			try
			{
				InitialValue = (int)info.GetValue("InitialValue",typeof(int));
			} 
			catch {}			


			try
			{
				Properties = (SCObjectProperty[]) info.GetValue("Properties",typeof(SCObjectProperty[]));
			} 
			catch {}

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
				// The link mode is stored as an int and cast back to the enum; without it no link
				// mode is used.
				ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode",typeof(int));
			} catch 
			{
				ObjectEventLinkMode = ObjectEventLinkMode.None;
			}

			try
			{
				// The stored key is "AllowDelete" while the property is AllowManipulation; a
				// missing key leaves manipulation allowed.
				AllowManipulation = (bool)info.GetValue("AllowDelete",typeof(bool));
			} catch 
			{
				AllowManipulation = true;
			}

			try
			{
				// The three visibility-condition entries share one try block, so a missing entry
				// skips the ones after it.
				VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator",typeof(int));
				VisibilityConditionValue1= (string) info.GetValue("VisibilityConditionValue1",typeof(string));
				VisibilityConditionValue2= (string) info.GetValue("VisibilityConditionValue2",typeof(string));
			} 
			catch{}

			// The template is initialised again here because the stored Template was assigned
			// after Initialize ran.
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);

			//watchdog
			CreateTimer();
		}

		private void Initialize() 
		{
			//defaults festlgen
			BackColor = Color.Gray;

			//listview item wird vom designer benötigt			
			ListViewItem = new ListViewItem(new string[] {Name, Text, "", "", Convert.ToString(Width), Convert.ToString(Height)},66);
			
			//type festlegen
			Type = ObjectType.Statusbar;

			//default size
			DefaultSize = SCObject.DEFAULT_SIZE_STATUSBAR;
			
			//Trigger Nachricht
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);

			//Statusbar Look
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);

			//properties
			Properties[0].IsSetable = true;
			// Only property 0 can be set by events; properties 1 and 2 are marked not settable for
			// this control.
			Properties[1].IsSetable = false;
			Properties[2].IsSetable = false;


			//welche event typen hat dieses objekt
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Get);

			SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);

			// The default range is 0 to 100; the deserializing constructor overwrites it with the
			// stored values.
			MinValue = 0;
			MaxValue = 100;
		}

		public Image BackgroundOverlay
		{
			get
			{
				// The overlay is slot 0 of AppearanceImages, and OnPaint draws it over Background
				// cropped to the filled width.
				return AppearanceImages[0];
			}
			set
			{
				AppearanceImages[0] = value;
			}
		}
		
		protected override void OnPaint(PaintEventArgs e) 
		{
			/* Workaround */
			Enabled = Enabled;			
			// Value is pulled back into the range before the fill width is worked out.
			if (Value > MaxValue) Value = MaxValue;
			else if (Value < MinValue) Value = MinValue;

			if (ForceImageRegeneration)
			{
				SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
			}

			if (Width>0)
			{
				// proportion comes out as value units per pixel, (MaxValue-MinValue)/Width; with
				// MinValue 0, MaxValue 100 and Width 200 it is 0.5, so Value 30 gives (30-0)/0.5 =
				// 60 filled pixels.
				System.Double diff = MaxValue - MinValue;
				System.Double width = Width;
				System.Double onePercent = diff / 100;
				System.Double onePercentWidth = width / 100;
				System.Double proportion = onePercent / onePercentWidth;
				int pixels = 0;
				// When MaxValue is not above MinValue, proportion is zero or negative, pixels
				// stays 0 and only the background shows.
				if (proportion > 0)
				{
					if (MinValue > MaxValue) 
					{
						pixels = (int) System.Math.Round((Value-MaxValue)/proportion);
						pixels = Width - pixels;
					}
					else
					{
						pixels = (int) System.Math.Round((Value-MinValue)/proportion);
					}
						
						
					// The fill width is kept within 0..Width for the overlay rectangle.
					if (pixels<0) pixels = 0;
					if (pixels>Width) pixels = Width;
	
					
					
				}
				e.Graphics.DrawImage(Background,0,0,Size.Width,Size.Height);
				// Source and destination rectangles are the same, so the overlay is cropped to the
				// first pixels columns rather than scaled.
				e.Graphics.DrawImage(BackgroundOverlay, new Rectangle(0, 0, pixels, Height), new Rectangle(0, 0, pixels, Height), GraphicsUnit.Pixel);
			}

			DrawFrames(e.Graphics);

			// Cleared after drawing, so one request regenerates the images only once.
			ForceImageRegeneration = false;
		}
	}
}
