/*
 * Implements a two-state indicator control for the designer that shows one of two appearance
 * images depending on its status and runs click events only in view mode. Both constructors call
 * Initialize, which registers triggers, adds the status property, creates the timer and builds the
 * images. The deserializing constructor then overwrites those defaults with the stored values.
 * IndicatorStatus is kept in Properties[3]: setting it invalidates the control, and OnPaint picks
 * the image that matches the status.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace scdesigner
{

	[Serializable()]

		//Class SCIndicator
	public class SCIndicator : SCObject
	{
		public const int STATE_OFF					=   600;
		public const int STATE_ON						=   601;

		/// <summary>
		/// Starts at -1, which matches neither state constant.
		/// </summary>
		public int									LastIndicatorStatus		=	-1;

		/// <summary>
		/// Size and Location are set before Initialize, so the ListViewItem built there holds the
		/// real Width and Height.
		/// </summary>
		public SCIndicator(int width, int height, int x, int y)
		{
			Size=new Size(width,height);
			Location=new Point(x,y);
			Initialize();
		}

		/// <summary>
		/// Initialize runs first so that every stored value read below replaces its default, for
		/// example the Gray BackColor.
		/// </summary>
		public SCIndicator(SerializationInfo info, StreamingContext ctxt)
		{
			Initialize();

			// These keys are read without a guard, so a missing key makes GetValue throw a
			// SerializationException and aborts the whole restore.
			Size=(Size)info.GetValue("Size", typeof(Size));
			Location=(Point)info.GetValue("Location", typeof(Point));
			Text=(string)info.GetValue("Text", typeof(string));
			ForeColor=(Color)info.GetValue("ForeColor", typeof(Color));
			BackColor=(Color)info.GetValue("BackColor", typeof(Color));
			Name=(string)info.GetValue("Name", typeof(string));
			Font=(Font)info.GetValue("Font", typeof(Font));
			events=(SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			MinValue=(int)info.GetValue("MinValue", typeof(int));
			MaxValue=(int)info.GetValue("MaxValue", typeof(int));
			Template=(SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
			Id=(int)info.GetValue("Id", typeof(int));

			// Optional keys follow; when one is absent, the value Initialize gave is kept or the
			// default in the catch block is used.
			try
			{
				UpdateInterval=(int)info.GetValue("UpdateInterval", typeof(int));
			}
			catch(Exception)
			{}

			try
			{
				PositionAndSizeLocked=(bool)info.GetValue("PositionLocked", typeof(bool));
			}
			catch(Exception)
			{}

			try
			{
				AppearanceImages=(Image[])info.GetValue("AppearanceImages", typeof(Image[]));
			}
			catch(Exception)
			{}

			try
			{
				InitialValue=(int)info.GetValue("InitialValue", typeof(int));
			}
			catch(Exception)
			{}

			try
			{
				// If stored, this replaces the whole property array, including the status entry
				// that Initialize added.
				Properties=(SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[]));
			}
			catch(Exception)
			{}

			try
			{
				RemoteIndex=(int)info.GetValue("RemoteIndex", typeof(int));
			}
			catch(Exception)
			{
				RemoteIndex=0;
			}

			try
			{
				innerEnabled=(bool)info.GetValue("Enabled", typeof(bool));
			}
			catch(Exception)
			{
				innerEnabled=true;
			}

			try
			{
				// The mode is stored as an int and cast back to the enum.
				ObjectEventLinkMode=(ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int));
			}
			catch(Exception)
			{
				ObjectEventLinkMode=ObjectEventLinkMode.None;
			}

			try
			{
				ExecuteEventsIfNotVisible=(bool)info.GetValue("ExecuteEventsIfNotVisible", typeof(bool));
			}
			catch(Exception)
			{
				ExecuteEventsIfNotVisible=false;
			}

			try
			{
				// The stored key is named AllowDelete, but it fills AllowManipulation.
				AllowManipulation=(bool)info.GetValue("AllowDelete", typeof(bool));
			}
			catch(Exception)
			{
				AllowManipulation=true;
			}

			// All three values share one try, so if a later key is missing, the earlier ones stay
			// assigned.
			try
			{
				VisibilityConditionOperator=(int)info.GetValue("VisibilityConditionOperator", typeof(int));
				VisibilityConditionValue1=(string)info.GetValue("VisibilityConditionValue1", typeof(string));
				VisibilityConditionValue2=(string)info.GetValue("VisibilityConditionValue2", typeof(string));
			}
			catch(Exception)
			{}


			// initialize image
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
			CreateTimer();
		}

		private void Initialize()
		{
			BackColor=Color.Gray;
			ListViewItem=new ListViewItem(new string[]{Name, Text, "", "", ""+Width, ""+Height}, 8);
			Type=ObjectType.Indicator;
			DefaultSize=DEFAULT_SIZE_INDICATOR;

			Trigger=Trigger.add(EventTrigger.OnChange);
			Trigger=Trigger.add(EventTrigger.OnChange);
			Trigger=Trigger.add(EventTrigger.OnIndicatorOff);
			Trigger=Trigger.add(EventTrigger.OnIndicatorOn);
			Trigger=Trigger.add(EventTrigger.OnClick);

			// Status starts at STATE_OFF and offers the two state constants as its named choices.
			Properties=Properties.add(new SCObjectProperty("IndicatorStatus", STATE_OFF, new SCObjectProperty[]{new SCObjectProperty("STATE_OFF",STATE_OFF), 
				new SCObjectProperty("STATE_ON",	STATE_ON)}));

			// make properties set- or not-settable
			Properties[0].IsSetable=false;
			// Only the status entry at index 3 can be set; IndicatorStatus relies on this index.
			Properties[1].IsSetable=false;
			Properties[2].IsSetable=false;
			Properties[3].IsSetable=true;

			// generate Timer 
			CreateTimer();

			// setz allowed eventtypes
			AllowedEventTypes=AllowedEventTypes.add(EventType.Get);

			// initialize graphics
			SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);

			// Template hat ein vorgegebenes aussehen
			// image wird von außen erzeugt
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);

			// create delegates
			this.MouseDown+=new System.Windows.Forms.MouseEventHandler(indicator_MouseDown);
		}

		/// <summary>
		/// In any mode other than View, a mouse press runs no events.
		/// </summary>
		private void indicator_MouseDown(object sender, MouseEventArgs e)
		{
			if(ParentMode==DesignerMode.View)
			{
				ExecuteEvents(EventTrigger.OnClick);
			}
		}

		/// <summary>
		/// Background-Image for State OFF
		/// </summary>
		[Browsable(false)]
		public Image Background_Off
		{
			get
			{
				// Index 0 holds the OFF image and index 1 the ON image; both accessors assume the
				// array has at least two entries.
				return AppearanceImages[0];
			}
			set
			{
				AppearanceImages[0]=value;
			}
		}

		/// <summary>
		/// Background-Image for State ON
		/// </summary>
		[Browsable(false)]
		public Image Background_On
		{
			get
			{
				return AppearanceImages[1];
			}
			set
			{
				AppearanceImages[1]=value;
			}
		}

		/// <summary>
		/// sets or gets the indicator status
		/// </summary>
		[CategoryAttribute("Value"),
		BrowsableAttribute(false),
		DescriptionAttribute("Actual value of the Indicator."),
		DefaultValueAttribute(STATE_OFF),
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public int IndicatorStatus
		{
			get
			{
				return (int)Properties[3].Value;
			}
			set
			{
				// Invalidate schedules a repaint, so OnPaint swaps the image to match the new
				// status.
				Properties[3].Value=value;
				Invalidate();
			}
		}


		// -------------------------------------------
		// methods for drawing the button and its text
		// -------------------------------------------

        /// <summary>
        /// draw on indicator
        /// </summary>
        /// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Enabled=Enabled; // hide/show indicator

			// The images are rebuilt only when this flag is set, and the flag is cleared at the
			// end of the paint.
			if(ForceImageRegeneration)
			{
				SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
			}

            // A status equal to neither constant leaves Background as it was on the previous
            // paint.
            switch ((int)IndicatorStatus)
            {
                case STATE_ON:
                    Background = Background_On;
                    break;
                case STATE_OFF:
                    Background = Background_Off;
                    break;
            }

            if (Background != null)
            {
                System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();
                // The lower and upper key are the same colour, so only that exact magenta becomes
                // transparent.
                imgAttr.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                // pink is transparent
                e.Graphics.DrawImage(Background, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel, imgAttr);
            }
			
			// Frames are drawn after the image, so they appear on top of it.
			DrawFrames(e.Graphics);

			ForceImageRegeneration=false;
		}

	}// end of class SCIndicator
}
