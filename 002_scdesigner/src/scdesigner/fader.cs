/*
 * Two designer controls, a horizontal and a vertical fader, are built on SCFaderBase and differ
 * only in ObjectType, default size constant and list image index. Each has two entry points: a
 * constructor taking size and position for new objects, and a serialization constructor that
 * rebuilds a saved object. Both call the private Initialize first, which sets defaults, triggers,
 * allowed event types and property flags and asks SCDesigner.GraphicsGenerator for images and a
 * template. The serialization path then overwrites those defaults with stored values and
 * initializes the template again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// Marked Serializable so instances can be written through .NET serialization; reading back
	/// goes through the SerializationInfo constructor below.
	/// </summary>
	[Serializable]
	public class SCFaderHorizontal : SCFaderBase
	{
		/// <summary>
		/// Size and Location are set before Initialize so the list view row built there records the
		/// requested size, e.g. width 40 and height 200 give "40" and "200" in its last two
		/// columns.
		/// </summary>
		public SCFaderHorizontal(int width, int height, int x, int y)
		{
			Size = new System.Drawing.Size(width, height);
			Location = new System.Drawing.Point(x, y);
			Initialize();
		}

		/// <summary>
		/// Initialize runs first so every member has a default, and each stored value then replaces
		/// it. Keys read outside try blocks are required: if one is missing, GetValue throws and
		/// the object cannot be loaded.
		/// </summary>
		public SCFaderHorizontal(SerializationInfo info, StreamingContext ctxt)
		{
			Initialize();
			Size	= (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
			Location = (System.Drawing.Point)info.GetValue("Location", typeof(System.Drawing.Point));
			Text	= (string)info.GetValue("Text", typeof(string));
			ForeColor = (System.Drawing.Color)info.GetValue("ForeColor", typeof(System.Drawing.Color));
			BackColor = (System.Drawing.Color)info.GetValue("BackColor", typeof(System.Drawing.Color));
			Name = (string)info.GetValue("Name", typeof(string));
			Font = (System.Drawing.Font)info.GetValue("Font", typeof(System.Drawing.Font));
			events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			MinValue = (int)info.GetValue("MinValue", typeof(int));
			MaxValue = (int)info.GetValue("MaxValue", typeof(int));
			Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
			Id = (int)info.GetValue ("Id", typeof(int));

			// The keys from here on are optional. When one is absent, GetValue throws, the
			// exception is swallowed, and the member keeps the value Initialize gave it or takes
			// the fallback in the catch.
			try { UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int)); } catch (Exception){}
			try { PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool)); } catch (Exception){}
			try { AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[])); } catch (Exception){}
			try { InitialValue = (int)info.GetValue("InitialValue", typeof(int)); } catch (Exception){}
			// A stored Properties array replaces the one whose first three IsSetable flags
			// Initialize set, so the saved flags are the ones that remain.
			try { Properties = ( SCObjectProperty[] )info.GetValue("Properties", typeof(SCObjectProperty[])); } catch (Exception ){ }
			try { RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int)); } catch (Exception){ RemoteIndex = 0; }
			try { innerEnabled = (bool)info.GetValue("Enabled", typeof(bool)); } catch (Exception){ innerEnabled = true; }
			// The enum is read from the stream as an int and then cast.
			try { ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int)); } catch (Exception){ ObjectEventLinkMode = ObjectEventLinkMode.None; }
			try { AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool)); } catch (Exception){ AllowManipulation = true; }
			// All three visibility values share one try. If the operator key is missing, neither
			// value is read; if only a later value is missing, the earlier ones stay set.
			try { VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int)); VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string)); VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string)); } catch (Exception){}
			// Without a stored step, the fader moves by 1.
			try { FaderStep = (int)info.GetValue("FaderStep", typeof(int)); } catch (Exception){ FaderStep = 1; }
	
			// Called again because Size, Template and AppearanceImages may have changed since
			// Initialize ran.
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
		}

		/// <summary>
		/// Sets the defaults shared by both constructors; it runs before stored values are applied,
		/// so values read afterwards replace its defaults.
		/// </summary>
		private void Initialize()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor	= Color.Transparent;
			Font		= new Font("Arial", 8);
			MinValue = 0;
			MaxValue = 32767;
			// The fader starts at its maximum, e.g. 32767 with the range set just above.
			Value	 = MaxValue;
			// The row holds name, text, two empty columns, width and height as strings; the last
			// argument selects the row's image.
			ListViewItem = new ListViewItem(new string[] {Name,Text,"","",Width+"",Height+""}, 58);
			Type = ObjectType.FaderHorizontal;
			DefaultSize = DEFAULT_SIZE_FADER_HORIZONTAL;
			// Trigger and AllowedEventTypes are built by passing the current value to
			// SCDesigner.add and storing what it returns.
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnDoubleClick);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnSpecialValue);
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Link);
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Send);
			MinimumSize = new System.Drawing.Size(30,30);

			// Only the first two object properties are marked settable; the third is not.
			Properties[0].IsSetable = true;
			Properties[1].IsSetable = true;
			Properties[2].IsSetable = false;

			// Appearance images are set up before the template.
			SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
		}
	}


	/// <summary>
	/// Same as the horizontal fader except for ObjectType.FaderVertical,
	/// DEFAULT_SIZE_FADER_VERTICAL and list image index 57.
	/// </summary>
	[Serializable]
	public class SCFaderVertical : SCFaderBase
	{
		public SCFaderVertical(int width, int height, int x, int y)
		{
			Size = new System.Drawing.Size(width, height);
			Location = new System.Drawing.Point(x, y);
			Initialize();
		}

		/// <summary>
		/// Reads the same keys with the same optional fallbacks as the horizontal fader's
		/// serialization constructor.
		/// </summary>
		public SCFaderVertical(SerializationInfo info, StreamingContext ctxt)
		{
			Initialize();
			Size	= (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
			Location = (System.Drawing.Point)info.GetValue("Location", typeof(System.Drawing.Point));
			Text	= (string)info.GetValue("Text", typeof(string));
			ForeColor = (System.Drawing.Color)info.GetValue("ForeColor", typeof(System.Drawing.Color));
			BackColor = (System.Drawing.Color)info.GetValue("BackColor", typeof(System.Drawing.Color));
			Name = (string)info.GetValue("Name", typeof(string));
			Font = (System.Drawing.Font)info.GetValue("Font", typeof(System.Drawing.Font));
			events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			MinValue = (int)info.GetValue("MinValue", typeof(int));
			MaxValue = (int)info.GetValue("MaxValue", typeof(int));
			Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
			Id = (int)info.GetValue ("Id", typeof(int));

			try { UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int)); } catch (Exception){}
			try { PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool)); } catch (Exception){}
			try { AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[])); } catch (Exception){}
			try { InitialValue = (int)info.GetValue("InitialValue", typeof(int)); } catch (Exception){}
			try { Properties = ( SCObjectProperty[] )info.GetValue("Properties", typeof(SCObjectProperty[])); } catch (Exception ){ }
			try { RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int)); } catch (Exception){ RemoteIndex = 0; }
			try { innerEnabled = (bool)info.GetValue("Enabled", typeof(bool)); } catch (Exception){ innerEnabled = true; }
			try { ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int)); } catch (Exception){ ObjectEventLinkMode = ObjectEventLinkMode.None; }
			try { AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool)); } catch (Exception){ AllowManipulation = true; }
			try { VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int)); VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string)); VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string)); } catch (Exception){}
			try { FaderStep = (int)info.GetValue("FaderStep", typeof(int)); } catch (Exception){ FaderStep = 1; }
	
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
		}

		/// <summary>
		/// Same defaults as the horizontal Initialize; only the type, default size and list image
		/// differ.
		/// </summary>
		private void Initialize()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor	= Color.Transparent;
			Font		= new Font("Arial", 8);
			MinValue = 0;
			MaxValue = 32767;
			Value	 = MaxValue;
			ListViewItem = new ListViewItem(new string[] {Name,Text,"","",Width+"",Height+""}, 57);
			Type = ObjectType.FaderVertical;
			DefaultSize = DEFAULT_SIZE_FADER_VERTICAL;
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnChange);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnDoubleClick);
			Trigger = SCDesigner.add(Trigger, EventTrigger.OnSpecialValue);
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Link);
			AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Send);
			MinimumSize = new System.Drawing.Size(30,30);

			Properties[0].IsSetable = true;
			Properties[1].IsSetable = true;
			Properties[2].IsSetable = false;

			SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
		}
	}
}
