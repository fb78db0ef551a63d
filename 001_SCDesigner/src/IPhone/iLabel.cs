/*
 * Defines serializable descriptions of controls, each holding a Name plus settings for its type
 * and, in some classes, lists of commands. Each class pairs GetObjectData with a protected
 * deserialization constructor. GetObjectData calls the base and then writes its own fields under
 * string keys, and the constructor reads those same keys back, so the key names and types in the
 * two must match. The iSwitch, iSlider and iWebcam constructors wrap some keys in try/catch and
 * fall back to defaults, so data without those keys still loads. Clone builds a new instance from
 * Name and copies each setting by hand, adding each command's own Clone result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Components;

namespace SCDesigner.IPhone
{
    /// <summary>
    /// Root of the hierarchy. GetObjectData writes only Name, so after loading, ControlName comes
    /// from the constructor chain and IsExpanded is back to true. Clone also leaves IsExpanded at
    /// its default of true.
    /// </summary>
    [Serializable]
    public class iLabel : ISerializable
    {
        public string Name = "";
        public string ControlName = "";
        public bool IsExpanded = true;

        public iLabel()
        {
            // Name and ControlName both start as the string RM.GetString returns for "LABEL".
            // Subclass constructors then overwrite ControlName, and the name constructor
            // overwrites Name.
            Name = ControlName = RM.GetString("LABEL");
        }

        /// <summary>
        /// Chains to this() so ControlName is set before Name is replaced by the argument.
        /// </summary>
        public iLabel(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// Runs the parameterless constructor first and then reads "Name". GetString throws
        /// SerializationException if that key is absent.
        /// </summary>
        protected iLabel(SerializationInfo info, StreamingContext context)
            : this()
        {
            Name = info.GetString("Name");
        }

        /// <summary>
        /// Copies only Name. Each subclass overrides this to construct its own type, because the
        /// result must have the same runtime type as the source.
        /// </summary>
        public virtual iLabel Clone()
        {
            return new iLabel(this.Name);
        }

        /// <summary>
        /// Every override calls this first, so "Name" is written for every type.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
        }
    }

    /// <summary>
    /// Adds a list of commands, Events, to the label.
    /// </summary>
    [Serializable]
    public class iButton : iLabel, ISerializable
    {
        public List<IxvaraCommand> Events = new List<IxvaraCommand>();

        /// <summary>
        /// Implicitly runs iLabel(), so Name stays the "LABEL" text while ControlName becomes the
        /// "BUTTON" text.
        /// </summary>
        public iButton()
        {
            ControlName = RM.GetString("BUTTON");
        }

        public iButton(string name)
            : base(name)
        {
            ControlName = RM.GetString("BUTTON");
        }

        protected iButton(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // "Events" has no fallback: a missing key throws, and the cast expects a
            // List<IxvaraCommand>.
            Events = (List<IxvaraCommand>)info.GetValue("Events", typeof(List<IxvaraCommand>));

            // Reset because the base constructor chain set ControlName to the "LABEL" text.
            ControlName = RM.GetString("BUTTON");
        }

        public override iLabel Clone()
        {
            iButton result = new iButton(this.Name);
            // Adds each command's own Clone result, not the original reference.
            foreach (IxvaraCommand cmd in this.Events) result.Events.Add((IxvaraCommand)cmd.Clone());
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Events", Events);
        }
    }

    /// <summary>
    /// A button that adds commands for on/off, a connection list and the strings sent for the on
    /// and off states. It has only the name constructor and the deserialization constructor.
    /// </summary>
    [Serializable]
    public class iSwitch : iButton, ISerializable
    {
        /// <summary>
        /// List of On or Off events
        /// </summary>
        public List<IxvaraCommand> OnOffEvents = new List<IxvaraCommand>();

        /// <summary>
        /// Holds a mix of IxvaraCommand and string items. Clone keeps only these two types and
        /// drops any other item.
        /// </summary>
        public System.Collections.ArrayList OnOffEventConnection = new System.Collections.ArrayList();

        /// <summary>
        /// Value for ON event.
        /// </summary>
        public string OnValue = "1";

        /// <summary>
        /// Value for OFF event.
        /// </summary>
        public string OffValue = "0";

        public iSwitch(string name)
            : base(name)
        {
            ControlName = RM.GetString("SWITCH");
        }

        protected iSwitch(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // First tries a single command stored under "OnOffEvent" and wraps it in the list. If
            // that key is missing, GetValue throws and the catch reads the "OnOffEvents" list. If
            // neither key exists, the catch throws and loading fails.
            try
            {
                OnOffEvents.Add((SharedLibrary.Code.IxvaraCommand)info.GetValue("OnOffEvent", typeof(SharedLibrary.Code.IxvaraCommand)));
            }
            catch
            {
                OnOffEvents = (List<IxvaraCommand>)info.GetValue("OnOffEvents", typeof(List<IxvaraCommand>));
            }

            try
            {
                // A missing key gives an empty list, so Clone can loop over it without a null
                // check.
                OnOffEventConnection = (System.Collections.ArrayList)info.GetValue("OnOffEventConnection", typeof(System.Collections.ArrayList));
            }
            catch
            {
                OnOffEventConnection = new System.Collections.ArrayList();
            }

            try
            {
                // These fallbacks match the field initializers "1" and "0".
                OnValue = info.GetString("OnValue");
            }
            catch
            {
                OnValue = "1";
            }

            try
            {
                OffValue = info.GetString("OffValue");
            }
            catch
            {
                OffValue = "0";
            }

            // Overrides the "BUTTON" text that the iButton constructor set.
            ControlName = RM.GetString("SWITCH");
        }

        /// <summary>
        /// Rebuilds Events, OnOffEvents and OnOffEventConnection item by item. Strings in the
        /// connection list are added as the same instance, which is harmless because strings are
        /// immutable.
        /// </summary>
        public override iLabel Clone()
        {
            iSwitch result = new iSwitch(this.Name);
            foreach (IxvaraCommand cmd in this.Events) result.Events.Add((IxvaraCommand)cmd.Clone());
            foreach (IxvaraCommand cmd in this.OnOffEvents) result.OnOffEvents.Add((IxvaraCommand)cmd.Clone());
            for (int i = 0; i < OnOffEventConnection.Count; i++)
            {
                if (OnOffEventConnection[i] is SharedLibrary.Code.IxvaraCommand) result.OnOffEventConnection.Add(((IxvaraCommand)OnOffEventConnection[i]).Clone());
                else if (OnOffEventConnection[i] is string) result.OnOffEventConnection.Add(OnOffEventConnection[i]);
            }

            result.OffValue = OffValue;
            result.OnValue = OnValue;

            return result;
        }

        /// <summary>
        /// Writes only the "OnOffEvents" list, never "OnOffEvent". Data written here therefore
        /// loads through the catch branch of the first try in the constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OnOffEvents", OnOffEvents);
            info.AddValue("OnOffEventConnection", OnOffEventConnection);
            info.AddValue("OffValue", OffValue);
            info.AddValue("OnValue", OnValue);
        }
    }

    /// <summary>
    /// A switch that also carries a ControlIcon Category, Sign by default.
    /// </summary>
    [Serializable]
    public class iSnapper : iSwitch, ISerializable
    {
        public ControlIcon Category = ControlIcon.Sign;

        public iSnapper(string name)
            : base(name)
        {
            ControlName = RM.GetString("SNAPPER");
        }

        protected iSnapper(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Category has no fallback, unlike the optional keys in iSwitch, so a missing key
            // throws.
            Category = (ControlIcon)info.GetValue("Category", typeof(ControlIcon));

            ControlName = RM.GetString("SNAPPER");
        }

        public override iLabel Clone()
        {
            // Repeats the iSwitch copying instead of calling base.Clone, because that would return
            // an iSwitch. Category is copied as well.
            iSnapper result = new iSnapper(this.Name);
            foreach (IxvaraCommand cmd in this.Events) result.Events.Add((IxvaraCommand)cmd.Clone());
            foreach (IxvaraCommand cmd in this.OnOffEvents) result.OnOffEvents.Add((IxvaraCommand)cmd.Clone());
            for (int i = 0; i < OnOffEventConnection.Count; i++)
            {
                if (OnOffEventConnection[i] is SharedLibrary.Code.IxvaraCommand) result.OnOffEventConnection.Add(((IxvaraCommand)OnOffEventConnection[i]).Clone());
                else if (OnOffEventConnection[i] is string) result.OnOffEventConnection.Add(OnOffEventConnection[i]);
            }
            result.Category = this.Category;
            result.OffValue = OffValue;
            result.OnValue = OnValue;
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Category", Category);
        }
    }

    /// <summary>
    /// A snapper that adds a value range, send timing, and a second command list with its own
    /// connection list.
    /// </summary>
    [Serializable]
    public class iSlider : iSnapper, ISerializable
    {
        /// <summary>
        /// The minimum value for this control
        /// </summary>
        public int MinValue = 0;

        /// <summary>
        /// The maximum value for this control
        /// </summary>
        public int MaxValue = 255;

        public bool SendOnReleaseOnly = false;

        public int SendInterval = 200;

        /// <summary>
        /// The commands that should be executed when the control changes value
        /// </summary>
        public List<IxvaraCommand> FloatEvents = new List<IxvaraCommand>();

        public System.Collections.ArrayList FloatEventConnection = new System.Collections.ArrayList();

        public iSlider(string name)
            : base(name)
        {
            ControlName = RM.GetString("SLIDER");
        }

        protected iSlider(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Missing keys fall back to empty collections and the field defaults.
            try
            {
                FloatEvents = (List<IxvaraCommand>)info.GetValue("FloatEvents", typeof(List<IxvaraCommand>));
            }
            catch
            {
                FloatEvents = new List<IxvaraCommand>();
            }

            try
            {
                FloatEventConnection = (System.Collections.ArrayList)info.GetValue("FloatEventConnection", typeof(System.Collections.ArrayList));
            }
            catch
            {
                FloatEventConnection = new System.Collections.ArrayList();
            }

            try
            {
                // Both bounds share one try. If "MinValue" is present but "MaxValue" is missing,
                // the MinValue just read, say 10, is reset to 0 and MaxValue to 255.
                MinValue = info.GetInt32("MinValue");
                MaxValue = info.GetInt32("MaxValue");
            }
            catch
            {
                MinValue = 0;
                MaxValue = 255;
            }

            try
            {
                // Same pairing: if "SendOnReleaseOnly" is missing, a SendInterval already read,
                // say 500, is replaced with 200.
                SendInterval = info.GetInt32("SendInterval");
                SendOnReleaseOnly = info.GetBoolean("SendOnReleaseOnly");
            }
            catch
            {
                SendInterval = 200;
                SendOnReleaseOnly = false;
            }

            ControlName = RM.GetString("SLIDER");
        }

        /// <summary>
        /// Copies every level by hand: Events, OnOffEvents, OnOffEventConnection, FloatEvents,
        /// FloatEventConnection, then the scalar settings, including the inherited Category and
        /// on/off strings. A field added to a base class must also be copied here.
        /// </summary>
        public override iLabel Clone()
        {
            iSlider result = new iSlider(this.Name);
            foreach (IxvaraCommand cmd in this.Events) result.Events.Add((IxvaraCommand)cmd.Clone());
            foreach (IxvaraCommand cmd in this.OnOffEvents) result.OnOffEvents.Add((IxvaraCommand)cmd.Clone());
            for (int i = 0; i < OnOffEventConnection.Count; i++)
            {
                if (OnOffEventConnection[i] is SharedLibrary.Code.IxvaraCommand) result.OnOffEventConnection.Add(((IxvaraCommand)OnOffEventConnection[i]).Clone());
                else if (OnOffEventConnection[i] is string) result.OnOffEventConnection.Add(OnOffEventConnection[i]);
            }
            foreach (IxvaraCommand cmd in this.FloatEvents) result.FloatEvents.Add((IxvaraCommand)cmd.Clone());
            for (int i = 0; i < FloatEventConnection.Count; i++)
            {
                // Same filtering as OnOffEventConnection: commands are cloned, strings are kept,
                // and any other item is not copied.
                if (FloatEventConnection[i] is SharedLibrary.Code.IxvaraCommand) result.FloatEventConnection.Add(((IxvaraCommand)FloatEventConnection[i]).Clone());
                else if (FloatEventConnection[i] is string) result.FloatEventConnection.Add(FloatEventConnection[i]);
            }

            result.OffValue = OffValue;
            result.OnValue = OnValue;
            result.MinValue = MinValue;
            result.MaxValue = MaxValue;
            result.Category = Category;
            result.SendInterval = SendInterval;
            result.SendOnReleaseOnly = SendOnReleaseOnly;

            return result;
        }

        /// <summary>
        /// The base chain writes Name, Events, OnOffEvents, OnOffEventConnection, OffValue, OnValue
        /// and Category before these keys.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FloatEvents", FloatEvents);
            info.AddValue("FloatEventConnection", FloatEventConnection);
            info.AddValue("MinValue", MinValue);
            info.AddValue("MaxValue", MaxValue);
            info.AddValue("SendInterval", SendInterval);
            info.AddValue("SendOnReleaseOnly", SendOnReleaseOnly);
        }
    }

    /// <summary>
    /// Holds connection settings: Host, Port (9000 by default), Username and Password. ControlName
    /// is a fixed literal rather than an RM.GetString value.
    /// </summary>
    [Serializable]
    public class iSqueezeBox : iLabel, ISerializable
    {
        public string Host = "";
        public int Port = 9000;
        public string Username = "";
        public string Password = "";

        public iSqueezeBox(string name)
            : base(name)
        {
            ControlName = "SqueezeBox Remote";
        }

        protected iSqueezeBox(SerializationInfo info, StreamingContext conterxt)
            : base(info, conterxt)
        {
            // None of these four keys has a fallback, so any missing key throws.
            Host = info.GetString("Host");
            Port = info.GetInt32("Port");
            Username = info.GetString("Username");
            Password = info.GetString("Password");

            ControlName = "SqueezeBox Remote";
        }

        public override iLabel Clone()
        {
            iSqueezeBox result = new iSqueezeBox(this.Name);
            result.Host = this.Host;
            result.Port = this.Port;
            result.Username = this.Username;
            result.Password = this.Password;

            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Host", Host);
            info.AddValue("Port", Port);
            info.AddValue("Username", Username);
            info.AddValue("Password", Password);
        }
    }

    /// <summary>
    /// Holds a Url, a refresh interval in seconds and a motion-JPG flag.
    /// </summary>
    [Serializable]
    public class iWebcam : iLabel, ISerializable
    {
        public bool IsMotionJPG = false;
        public string Url = "";
        public int RefreshIntervalInSeconds = 5;

        public iWebcam(string name)
            : base(name)
        {
            ControlName = RM.GetString("WEBCAM");
        }

        protected iWebcam(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Url = info.GetString("Url");
            // The field RefreshIntervalInSeconds is stored under the key "RefreshInterval", and
            // both methods must keep that key. A missing Url or interval throws.
            RefreshIntervalInSeconds = info.GetInt32("RefreshInterval");
            // Only IsMotionJPG is optional and falls back to false.
            try
            {
                IsMotionJPG = info.GetBoolean("IsMotionJPG");
            }
            catch
            {
                IsMotionJPG = false;
            }

            ControlName = RM.GetString("WEBCAM");
        }

        public override iLabel Clone()
        {
            iWebcam result = new iWebcam(this.Name);
            result.Url = this.Url;
            result.RefreshIntervalInSeconds = this.RefreshIntervalInSeconds;
            result.IsMotionJPG = this.IsMotionJPG;

            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Url", Url);
            info.AddValue("RefreshInterval", RefreshIntervalInSeconds);
            info.AddValue("IsMotionJPG", IsMotionJPG);
        }
    }

    /// <summary>
    /// A button with titles for up and down. It keeps Events but none of the switch data.
    /// </summary>
    [Serializable]
    public class iBlindsControl : iButton, ISerializable
    {

        public string UpTitle = "";
        public string DownTitle = "";
        /// <summary>
        /// Implicitly runs iButton() and iLabel(), so Name is the "LABEL" text.
        /// </summary>
        public iBlindsControl()
        {
            ControlName = RM.GetString("BLINDSCONTROL");
        }

        public iBlindsControl(string name)
            : base(name)
        {
            ControlName = RM.GetString("BLINDSCONTROL");
        }

        protected iBlindsControl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Both titles are required keys, so a missing one throws.
            ControlName = RM.GetString("BLINDSCONTROL");
            UpTitle = info.GetString("UpTitle");
            DownTitle = info.GetString("DownTitle");
        }

        public override iLabel Clone()
        {
            // Copies Events command by command, plus both titles.
            iBlindsControl result = new iBlindsControl(this.Name);
            foreach (IxvaraCommand cmd in this.Events) result.Events.Add((IxvaraCommand)cmd.Clone());
            result.UpTitle = this.UpTitle;
            result.DownTitle = this.DownTitle;
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("UpTitle",UpTitle);
            info.AddValue("DownTitle",DownTitle);
        }
    }

    /// <summary>
    /// Maps int keys to display strings.
    /// </summary>
    [Serializable]
    public class iCustomSelect : iLabel, ISerializable
    {

        public Dictionary<int,string> Values = new Dictionary<int,string>();
        public iCustomSelect()
        {
            ControlName = RM.GetString("SELECTTOOL");
        }

        public iCustomSelect(string name)
            : base(name)
        {
            ControlName = RM.GetString("SELECTTOOL");
        }

        protected iCustomSelect(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // No fallback: the "Values" key must exist, and the cast expects a
            // Dictionary<int,string>.
            Values = (Dictionary<int,string>)info.GetValue("Values",typeof(Dictionary<int,string>));

            ControlName = RM.GetString("SELECTTOOL");
        }

        public override iLabel Clone()
        {
            iCustomSelect result = new iCustomSelect(this.Name);
            // Copies each key/value pair into the new dictionary, so adding or removing entries on
            // one instance leaves the other unchanged. Keys cannot collide because the source is
            // itself a dictionary.
            foreach (int c in this.Values.Keys) result.Values.Add(c,Values[c]);

            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Values", Values);
        }
    }

    /// <summary>
    /// Derives from iLabel, not from iSlider, though it uses the same "SLIDER" text. MinValue
    /// defaults to 0, MaxValue to 100 and StepCount to 10.
    /// </summary>
    [Serializable]
    public class iCustomSlider : iLabel, ISerializable
    {

        public int MinValue;
        public int MaxValue = 100;
        public int StepCount = 10;
        public iCustomSlider()
        {
            ControlName = RM.GetString("SLIDER");
        }

        public iCustomSlider(string name)
            : base(name)
        {
            ControlName = RM.GetString("SLIDER");
        }

        protected iCustomSlider(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // All three keys are required, with no fallback as iSlider has.
            MinValue = info.GetInt32("MinValue");
            MaxValue = info.GetInt32("MaxValue");
            StepCount = info.GetInt32("StepCount");

            ControlName = RM.GetString("SLIDER");
        }

        public override iLabel Clone()
        {
            iCustomSlider result = new iCustomSlider(this.Name);
            result.MinValue = MinValue;
            result.MaxValue = MaxValue;
            result.StepCount = StepCount;

            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("MinValue", MinValue);
            info.AddValue("MaxValue", MaxValue);
            info.AddValue("StepCount", StepCount);
        }
    }

    /// <summary>
    /// Holds on and off strings like iSwitch but no commands, and derives directly from iLabel.
    /// </summary>
    [Serializable]
    public class iCustomSwitch : iLabel, ISerializable
    {

        public string OnValue = "1";
        public string OffValue = "0";

        public iCustomSwitch()
        {
            ControlName = RM.GetString("SWITCH_VALUE");
        }

        public iCustomSwitch(string name)
            : base(name)
        {
            ControlName = RM.GetString("SWITCH_VALUE");
        }

        protected iCustomSwitch(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // "OnValue" and "OffValue" are required here, while iSwitch falls back to "1" and "0".
            ControlName = RM.GetString("SWITCH_VALUE");
            OnValue = info.GetString("OnValue");
            OffValue = info.GetString("OffValue");
        }

        public override iLabel Clone()
        {
            iCustomSwitch result = new iCustomSwitch(this.Name);
            result.OnValue = OnValue;
            result.OffValue = OffValue;

            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OnValue", OnValue);
            info.AddValue("OffValue", OffValue);
        }
    }

    /// <summary>
    /// Carries no data beyond Name, so it serializes only the base keys.
    /// </summary>
    [Serializable]
    public class iPlaceholder : iLabel, ISerializable
    {

        public iPlaceholder()
        {
            ControlName = RM.GetString("PLACEHOLDER");
        }

        public iPlaceholder(string name)
            : base(name)
        {
            ControlName = RM.GetString("PLACEHOLDER");
        }

        protected iPlaceholder(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ControlName = RM.GetString("PLACEHOLDER");
        }

        /// <summary>
        /// The copy gets only the source's Name.
        /// </summary>
        public override iLabel Clone()
        {
            iPlaceholder result = new iPlaceholder(this.Name);


            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }   
}
