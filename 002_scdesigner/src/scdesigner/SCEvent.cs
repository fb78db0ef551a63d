/*
 * Holds one configured action: its name, raw byte value, target connection index, parameters,
 * value range, trigger and the platforms, object types and triggers it may be used with, plus
 * optional macro events and nested return events. It is saved and loaded through .NET binary
 * serialization: GetObjectData writes named entries and the SerializationInfo constructor reads
 * them back. Clone and copyTemplate both duplicate an event but share or copy different members.
 * DisplayName reads the global SCDesigner.Project connections to show group address names instead
 * of the plain name. The explicit ListViewItem conversion reuses the event's own ListViewItem
 * instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// This class represents an EventStructure
	/// </summary>
    [Serializable]
    public class SCEvent : ISerializable
	{
        #region constructors

        /// <summary>
        /// Leaves every field at its initializer, e.g. MinValue 0, MaxValue 100 and Enabled true;
        /// Clone and copyTemplate start from this state.
        /// </summary>
        public SCEvent() {}
        /// <summary>
        /// MinValue, MaxValue, Trigger and the other unlisted fields keep their initializers (range
        /// 0..100).
        /// </summary>
        public SCEvent(string Name, string Description, byte[] Value, int Connection, SCParameter[] Parameter, EventType type)
        {
            this.Type = type;
            this.Name = Name;
            this.Description = Description;
            this.Value = Value;
            this.ConnectionIndex = Connection;
            this.Parameter = Parameter;
        }
        /// <summary>
        /// Same as the shorter overload but also sets the value range.
        /// </summary>
        public SCEvent(string Name, string Description, byte[] Value, int Connection, SCParameter[] Parameter, EventType type, int min, int max)
        {
            this.Type = type;
            this.Name = Name;
            this.Description = Description;
            this.Value = Value;
            this.ConnectionIndex = Connection;
            this.Parameter = Parameter;
            this.MinValue = min;
            this.MaxValue = max;
        }
        /// <summary>
        /// For events not named "Wait" on a connection of one of the three listed device types,
        /// looks up the first parameter as a group address and returns a prefix chosen by Value[0]
        /// plus the address name. Example: Value[0] = 1, Parameter[0].Value = "1/2/3" and an entry
        /// "1/2/3:Hall" give "R:Hall". In every other case, including an address with no entry,
        /// Name is returned.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The length check keeps ConnectionIndex within the project's connection array
                // before it is indexed below.
                if (this.Name != "Wait" && SCDesigner.Project.Connections.Length > this.ConnectionIndex)
                {
                    if (SCDesigner.Project.Connections[this.ConnectionIndex].DeviceType == DeviceProtocolType.ABBIPGateway || SCDesigner.Project.Connections[this.ConnectionIndex].DeviceType == DeviceProtocolType.EIBN146 || SCDesigner.Project.Connections[this.ConnectionIndex].DeviceType == DeviceProtocolType.EIBN148)
                    {
                        if (SCDesigner.Project.Connections[this.ConnectionIndex].EIBGroupAddressesStrings != null && this.Parameter != null && this.Parameter.Length > 0)
                        {
                            string pre = "";
                            // Parameter[0].Value must hold a string, since the cast throws for any
                            // other type.
                            string groupname = FindGroupAddressName(SCDesigner.Project.Connections[this.ConnectionIndex].EIBGroupAddressesStrings, (string)this.Parameter[0].Value);
                            if (groupname != null)
                            {
                                // Only 0, 1 and 2 get a prefix; any other first byte leaves pre
                                // empty, so only the group name is shown.
                                switch (this.Value[0])
                                {
                                    case (byte)0:
                                        pre = "W:";
                                        break;
                                    case (byte)1:
                                        pre = "R:";
                                        break;
                                    case (byte)2:
                                        pre = "L:";
                                        break;
                                }
                                pre += groupname;
                                return pre;
                            }
                        }
                    }
                }
                return this.Name;
            }
        }
        /// <summary>
        /// Returns the text after the first colon of the entry for addr ("address:name"), or null
        /// when nothing matches.
        /// </summary>
        private string FindGroupAddressName(string[] list, string addr)
        {
            // Matching on addr + ":" keeps "1/2/3" from matching "1/2/30:…". The first matching
            // entry wins, and everything after its first colon is returned, so names may
            // themselves contain colons.
            if (list != null)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i].StartsWith(addr + ":"))
                    {
                        return list[i].Substring(list[i].IndexOf(":") + 1);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The first eleven entries are read without a guard, so a stream lacking any of them
        /// throws. Each later group is wrapped in try/catch, so an absent entry leaves that field
        /// at its initializer or at the value set in the catch.
        /// </summary>
        public SCEvent(SerializationInfo info, StreamingContext ctxt)
        {
            // GetObjectData stores Type as an int under "type", so it is read as int and cast back
            // to the enum.
            this.Type = (EventType)info.GetValue("type", typeof(int));
            this.ConnectionIndex = (int)info.GetValue("Connection", typeof(int));
            this.Name = (string)info.GetValue("Name", typeof(string));
            this.MinValue = (int)info.GetValue("MinValue", typeof(int));
            this.MaxValue = (int)info.GetValue("MaxValue", typeof(int));
            this.Value = (byte[])info.GetValue("Value", typeof(byte[]));
            this.Parameter = (SCParameter[])info.GetValue("Parameter", typeof(SCParameter[]));
            this.Trigger = (int)info.GetValue("Trigger", typeof(int));
            this.AskIfSure = (bool)info.GetValue("AskIfSure", typeof(bool));
            this.Description = (string)info.GetValue("Description", typeof(string));
            this.SpecialValueTrigger = (int)info.GetValue("SpecialValueTrigger", typeof(int));

            try
            {
                this.AllowedPlatforms = (Platform[])info.GetValue("AllowedPlatforms", typeof(Platform[]));
            }
            catch (Exception exc) { }
            try
            {
                this.AllowedObjectTypes = (ObjectType[])info.GetValue("AllowedObjectTypes", typeof(ObjectType[]));
            }
            catch (Exception exc) { }
            try
            {
                this.AllowedTriggerTypes = (EventTrigger[])info.GetValue("AllowedTriggerTypes", typeof(EventTrigger[]));
            }
            catch (Exception exc) { }
            try
            {
                this.Enabled = (bool)info.GetValue("Enabled", typeof(bool));
            }
            catch (Exception exc)
            {
                // A stream without "Enabled" yields an enabled event, the same as the field
                // default.
                this.Enabled = true;
            }
            try
            {
                this.MakroEvents = (SCEvent[])info.GetValue("MakroEvents", typeof(SCEvent[]));
            }
            catch (Exception exc) { }
            try
            {
                this.DriverIcon = (int)info.GetValue("DriverIcon", typeof(int));
            }
            catch (Exception exc) { }

            // These three entries share one try block, so if "ReturnEvent" is missing, the timeout
            // and return value are not read even when present. The key names differ from the field
            // names and must match GetObjectData.
            try
            {
                this.ReturnEventReceive = (SCEvent)info.GetValue("ReturnEvent", typeof(SCEvent));
                this.ReturnEventTimeout = (int)info.GetValue("ReceiveTimeout", typeof(int));
                this.ReturnEventRet = (int)info.GetValue("ReturnValueToDisplay", typeof(int));
            }
            catch (Exception exc) { }
            
            try
            {
                this.ReturnEventExecute = (SCEvent)info.GetValue("ReturnEventExecute", typeof(SCEvent));
            }
            catch (Exception exc) { }

            try
            {
                this.Notes = (string)info.GetValue("Notes", typeof(string));
            }
            catch (Exception exc) {
                // A stream without "Notes" gets an empty string rather than null.
                this.Notes = "";
            }
        }

		/// <summary>
		/// Value is shared by reference. Parameter, MakroEvents and the allowed-platform and
		/// object-type arrays are copied with Array.Clone, which copies the array but not its
		/// elements. ReturnEventReceive is cloned recursively, while ReturnEventExecute is shared.
		/// AllowedTriggerTypes, ValueToWaitFor, ListViewItem, ReturnEventTimestamp and
		/// ReturnEventSender are not copied, so the copy keeps its defaults for them.
		/// </summary>
		public object Clone()
		{
			SCEvent e=new SCEvent();
			e.Type=this.Type;
			e.ConnectionIndex=this.ConnectionIndex;
			e.Name=this.Name;
			e.Description=this.Description;
			e.MinValue=this.MinValue;
			e.MaxValue=this.MaxValue;
			e.Value=this.Value;
			if(this.Parameter!=null && this.Parameter.Length>0)
			{
				e.Parameter=(SCParameter[])this.Parameter.Clone();
			}
			e.Trigger=this.Trigger;
			e.AskIfSure=this.AskIfSure;
			e.SpecialValueTrigger=this.SpecialValueTrigger;
            if (this.MakroEvents != null && this.MakroEvents.Length > 0)
            {
                e.MakroEvents = (SCEvent[])this.MakroEvents.Clone();
            }
            e.DriverIcon = this.DriverIcon;
            e.Enabled = this.Enabled;
            // An empty source array is skipped, so the copy keeps the default {XP, CE} instead of
            // an empty list. The same applies to AllowedObjectTypes below.
            if (this.AllowedPlatforms != null && this.AllowedPlatforms.Length > 0)
            {
                e.AllowedPlatforms = (Platform[])this.AllowedPlatforms.Clone();
            }
            if (this.AllowedObjectTypes != null && this.AllowedObjectTypes.Length > 0)
            {
                e.AllowedObjectTypes = (ObjectType[])this.AllowedObjectTypes.Clone();
            }
            if (this.ReturnEventReceive != null)
            {
                e.ReturnEventReceive = (SCEvent)this.ReturnEventReceive.Clone();
            }
            e.ReturnEventTimeout = this.ReturnEventTimeout;
            e.ReturnEventRet = this.ReturnEventRet;
            if (this.ReturnEventExecute != null)
            {
                // Assigned by reference, so the clone and the original point to the same nested
                // execute event.
                e.ReturnEventExecute = this.ReturnEventExecute;
            }
            e.Notes = this.Notes;
            return e;
		}

        /// <summary>
        /// Two events are equal when connection, range, name, special trigger value, trigger, type,
        /// Value bytes, ValueToWaitFor bytes and Parameter elements (via SCParameter.Equals) all
        /// match. Description, AskIfSure, Enabled, macros and return events are ignored. A null
        /// Value throws inside the try and yields false, as does one side having ValueToWaitFor or
        /// Parameter null while the other does not.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                if (obj is SCEvent)
                {
                    SCEvent e2 = (SCEvent)obj;
                    if (e2.ConnectionIndex == this.ConnectionIndex &&
                        e2.MaxValue == this.MaxValue &&
                        e2.MinValue == this.MinValue &&
                        e2.Name == this.Name &&
                        e2.SpecialValueTrigger == this.SpecialValueTrigger &&
                        e2.Trigger == this.Trigger &&
                        e2.Type == this.Type &&
                        e2.Value.Length == this.Value.Length)
                    {
                        for (int i = 0; i < this.Value.Length; i++)
                        {
                            if (!e2.Value[i].Equals(this.Value[i]))
                            {
                                return false;
                            }
                        }

                        // Both branches end with the same element-wise Parameter comparison and
                        // differ only in whether ValueToWaitFor is checked first.
                        if (e2.ValueToWaitFor == null && this.ValueToWaitFor == null)
                        {
                            if (e2.Parameter == null && this.Parameter == null)
                            {
                                return true;
                            }
                            else if (e2.Parameter != null && this.Parameter != null && e2.Parameter.Length == this.Parameter.Length)
                            {
                                for (int i = 0; i < this.Parameter.Length; i++)
                                {
                                    if (!e2.Parameter[i].Equals(this.Parameter[i]))
                                    {
                                        return false;
                                    }
                                }
                                return true;
                            }
                        }
                        else if (e2.ValueToWaitFor != null && this.ValueToWaitFor != null && e2.ValueToWaitFor.Length == this.ValueToWaitFor.Length)
                        {
                            for (int i = 0; i < this.ValueToWaitFor.Length; i++)
                            {
                                if (!e2.ValueToWaitFor[i].Equals(this.ValueToWaitFor[i]))
                                {
                                    return false;
                                }
                            }
                            if (e2.Parameter == null && this.Parameter == null)
                            {
                                return true;
                            }
                            else if (e2.Parameter != null && this.Parameter != null && e2.Parameter.Length == this.Parameter.Length)
                            {
                                for (int i = 0; i < this.Parameter.Length; i++)
                                {
                                    if (!e2.Parameter[i].Equals(this.Parameter[i]))
                                    {
                                        return false;
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes every entry the SerializationInfo constructor reads, under the same keys.
        /// ValueToWaitFor, ListViewItem, ReturnEventTimestamp and ReturnEventSender are not
        /// written, so they come back as defaults after a save and load. Nested SCEvent values are
        /// serialized through this same method.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Stored as int to match the read in the deserialization constructor.
            info.AddValue("type", (int)this.Type);
            info.AddValue("Connection", this.ConnectionIndex);
            info.AddValue("Name", this.Name);
            info.AddValue("Description", this.Description);
            info.AddValue("MinValue", this.MinValue);
            info.AddValue("MaxValue", this.MaxValue);
            info.AddValue("Value", this.Value);
            info.AddValue("Parameter", this.Parameter);
            info.AddValue("Trigger", this.Trigger);
            info.AddValue("AskIfSure", this.AskIfSure);
            info.AddValue("SpecialValueTrigger", this.SpecialValueTrigger); 
            info.AddValue("MakroEvents", this.MakroEvents);
            info.AddValue("DriverIcon", this.DriverIcon);
            info.AddValue("Enabled", this.Enabled);
            info.AddValue("AllowedPlatforms", this.AllowedPlatforms);
            info.AddValue("AllowedObjectTypes", this.AllowedObjectTypes);
            info.AddValue("AllowedTriggerTypes", this.AllowedTriggerTypes);
            info.AddValue("ReturnEvent", this.ReturnEventReceive);
            info.AddValue("ReceiveTimeout", this.ReturnEventTimeout);
            info.AddValue("ReturnValueToDisplay", this.ReturnEventRet);
            info.AddValue("ReturnEventExecute", this.ReturnEventExecute);
            info.AddValue("Notes", this.Notes);
        }

        #endregion

        public string Name="";
        public string Description="";
        /// <summary>
        /// Raw bytes for the action. Value[0] selects the DisplayName prefix, Equals compares it
        /// byte by byte, and Clone and copyTemplate share the same array.
        /// </summary>
        public byte[] Value;
        public byte[] ValueToWaitFor;
        public int MinValue=0;
        /// <summary>
        /// Default range 0..100, used when neither constructor nor stream supplies one.
        /// </summary>
        public int MaxValue=100;
        public int Trigger=0;
        /// <summary>
        /// Index into SCDesigner.Project.Connections, as used by DisplayName.
        /// </summary>
        public int ConnectionIndex=0;
        public int SpecialValueTrigger=0;
        public EventType Type;
        public SCParameter[] Parameter;
        public bool AskIfSure;
        public SCEvent[] MakroEvents;
        public int DriverIcon=0;
        /// <summary>
        /// Each event owns one item that the explicit conversion rewrites and returns, so repeated
        /// conversions yield the same object.
        /// </summary>
        public ListViewItem ListViewItem=new ListViewItem();
        public Platform[] AllowedPlatforms = new Platform[] { Platform.XP, Platform.CE };
        public ObjectType[] AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
        /// <summary>
        /// The default allows ten of the triggers String2Trigger recognizes.
        /// </summary>
        public EventTrigger[] AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnChange, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
        public bool Enabled = true;
        public int ReturnEventRet = 0;
        /// <summary>
        /// Nested events serialized under "ReturnEvent" and "ReturnEventExecute". copyTemplate
        /// deep-copies both, while Clone deep-copies only the receive event.
        /// </summary>
        public SCEvent ReturnEventReceive = null;
        public SCEvent ReturnEventExecute = null;
        /// <summary>
        /// These two are kept only in memory: they are neither serialized nor copied by Clone or
        /// copyTemplate.
        /// </summary>
        public long ReturnEventTimestamp = 0;
        public object ReturnEventSender = null;
        public int ReturnEventTimeout = 0;
        public string Notes = "";

		/// <summary>
		/// Convenience overload that fills a fresh event through the two-argument copyTemplate.
		/// </summary>
		static public SCEvent copyTemplate(SCEvent template)
		{
			SCEvent target=new SCEvent();
			SCEvent.copyTemplate(template, target);
			return target;
		}

        /// <summary>
        /// Copies one event to another
        /// </summary>
        /// <param name="template">the event which should be cloned</param>
        /// <param name="target">the new event</param>
		static public void copyTemplate(SCEvent template, SCEvent target)
		{
			target.Type=template.Type;
			target.Name=template.Name;
			target.Description=template.Description;
			target.MinValue=template.MinValue;
			target.MaxValue=template.MaxValue;
			// Value, MakroEvents and the three allowed arrays are assigned by reference, so target
			// and template share them afterwards.
			target.Value=template.Value;
			target.Trigger=template.Trigger;
			target.ConnectionIndex=template.ConnectionIndex;
			target.SpecialValueTrigger=template.SpecialValueTrigger;
			target.MakroEvents=template.MakroEvents;
			target.AskIfSure=template.AskIfSure;
            target.DriverIcon = template.DriverIcon;
            target.Enabled = template.Enabled;
            target.AllowedPlatforms = template.AllowedPlatforms;
            target.AllowedObjectTypes = template.AllowedObjectTypes;
            target.AllowedTriggerTypes = template.AllowedTriggerTypes;
            target.ReturnEventTimeout = template.ReturnEventTimeout;
            target.ReturnEventRet = template.ReturnEventRet;
            target.Notes = template.Notes;
            // The nested events are copied by recursion into new instances, so a chain of return
            // events is copied at every level. A null in the template also clears the target's
            // event.
            if (template.ReturnEventReceive != null)
			{
                target.ReturnEventReceive = new SCEvent();
                copyTemplate(template.ReturnEventReceive, target.ReturnEventReceive);
			}
            else
            {
                target.ReturnEventReceive = null;
            }
            if (template.ReturnEventExecute != null)
            {
                target.ReturnEventExecute = new SCEvent();
                copyTemplate(template.ReturnEventExecute, target.ReturnEventExecute);
            }
            else
            {
                target.ReturnEventExecute = null;
            }
			// Unlike Clone, each parameter is copied with SCParameter.Clone, so the target gets
			// its own parameter objects. A null element in the array throws here.
			if(template.Parameter!=null)
			{
				target.Parameter = new SCParameter[template.Parameter.Length];
				for(int i=0;i <template.Parameter.Length;i++)
				{
                    target.Parameter[i]=template.Parameter[i].Clone();
				}
			}
			else
			{
				target.Parameter=null;
			}
		}

        /// <summary>
        /// Converts an EventTrigger-Enum to a String for displaying as a ListItem
        /// </summary>
        /// <param name="trigger">The event trigger to convert</param>
        /// <returns>The converted event trigger as a string</returns>
		static public string Trigger2String(EventTrigger trigger)
		{
            // Returns the enum member name, which is the exact text String2Trigger matches back.
            return trigger.ToString();
		}

        /// <summary>
        /// Converts a String from the ListItem to the event trigger representation
        /// </summary>
        /// <param name="trigger_string">The display string to convert</param>
        /// <returns>The converted display string as an EventTrigger</returns>
		static public EventTrigger String2Trigger(string trigger_string)
		{
            // Compares with string.Equals, which is exact and case sensitive, against the names of
            // twenty EventTrigger members in turn. A null argument throws when Equals is called on
            // it.
            if (trigger_string.Equals(EventTrigger.OnClick.ToString()))
            {
                return EventTrigger.OnClick;
            }
            if (trigger_string.Equals(EventTrigger.OnLoad.ToString()))
            {
                return EventTrigger.OnLoad;
            }
            if (trigger_string.Equals(EventTrigger.OnExit.ToString()))
            {
                return EventTrigger.OnExit;
            }
            if (trigger_string.Equals(EventTrigger.OnChange.ToString()))
            {
                return EventTrigger.OnChange;
            }
            if (trigger_string.Equals(EventTrigger.OnDoubleClick.ToString()))
            {
                return EventTrigger.OnDoubleClick;
            }
            if (trigger_string.Equals(EventTrigger.OnSpecialValue.ToString()))
            {
                return EventTrigger.OnSpecialValue;
            }
            if (trigger_string.Equals(EventTrigger.OnButtonDown.ToString()))
            {
                return EventTrigger.OnButtonDown;
            }
            if (trigger_string.Equals(EventTrigger.OnButtonUp.ToString()))
            {
                return EventTrigger.OnButtonUp;
            }
            if (trigger_string.Equals(EventTrigger.OnHoldDown.ToString()))
            {
                return EventTrigger.OnHoldDown;
            }
            if (trigger_string.Equals(EventTrigger.OnTimer.ToString()))
            {
                return EventTrigger.OnTimer;
            }
            if (trigger_string.Equals(EventTrigger.OnIfClauseTrue.ToString()))
            {
                return EventTrigger.OnIfClauseTrue;
            }
            if (trigger_string.Equals(EventTrigger.OnIndicatorOff.ToString()))
            {
                return EventTrigger.OnIndicatorOff;
            }
            if (trigger_string.Equals(EventTrigger.OnIndicatorOn.ToString()))
            {
                return EventTrigger.OnIndicatorOn;
            }
            if (trigger_string.Equals(EventTrigger.AfterMediaPlayback.ToString()))
            {
                return EventTrigger.AfterMediaPlayback;
            }
            if (trigger_string.Equals(EventTrigger.OnShiftLeft.ToString()))
            {
                return EventTrigger.OnShiftLeft;
            }
            if (trigger_string.Equals(EventTrigger.OnShiftRight.ToString()))
            {
                return EventTrigger.OnShiftRight;
            }
            if (trigger_string.Equals(EventTrigger.OnLeftClick.ToString()))
            {
                return EventTrigger.OnLeftClick;
            }
            if (trigger_string.Equals(EventTrigger.OnLeftDown.ToString()))
            {
                return EventTrigger.OnLeftDown;
            }
            if (trigger_string.Equals(EventTrigger.OnRightClick.ToString()))
            {
                return EventTrigger.OnRightClick;
            }
            if (trigger_string.Equals(EventTrigger.OnRightDown.ToString()))
            {
                return EventTrigger.OnRightDown;
            }
            // Any unrecognized text, including names of members not listed above, falls back to
            // OnClick.
            return EventTrigger.OnClick;
		}

        /// <summary>
        /// Returns an event as a ListViewItem
        /// </summary>
        /// <param name="evt">The event to convert</param>
        /// <returns>The converted event</returns>
		static public explicit operator ListViewItem(SCEvent evt)
		{
            // A DriverIcon of 0 means "choose by type": Link uses 40, Get 41, Send 42, and any
            // other type -1, which shows no image. A nonzero DriverIcon is used as the image index
            // directly.
            if (evt.DriverIcon == 0)
            {
                switch (evt.Type)
                {
                    case EventType.Link:
                        evt.ListViewItem.ImageIndex = 40;
                        break;
                    case EventType.Get:
                        evt.ListViewItem.ImageIndex = 41;
                        break;
                    case EventType.Send:
                        evt.ListViewItem.ImageIndex = 42;
                        break;
                    default:
                        evt.ListViewItem.ImageIndex = -1;
                        break;
                }
            }
            else
            {
                evt.ListViewItem.ImageIndex = evt.DriverIcon;
            }
			// Clearing before setting Text and adding Description keeps the item at exactly two
			// columns, name and description, however often it is converted.
			evt.ListViewItem.SubItems.Clear();
			evt.ListViewItem.Text=evt.Name;
			evt.ListViewItem.SubItems.Add(evt.Description);
			return evt.ListViewItem;
		}

        /// <summary>
        /// Joins the platform names with commas and no spaces; the default list gives "XP,CE" and
        /// an empty array gives "". A null array throws.
        /// </summary>
        internal string GetAllowedPlatforms()
        {
            string ret = "";
            for (int e = 0; e < this.AllowedPlatforms.Length; e++)
            {
                ret += this.AllowedPlatforms[e].ToString();
                if (e < this.AllowedPlatforms.Length - 1)
                {
                    ret += ",";
                }
            }
            return ret;
        }

        /// <summary>
        /// The values of the given parameters as text, joined with ", " as the events list of the
        /// object properties shows them, e.g. "3, 1".
        /// </summary>
        public string ExportParameterValues(SCParameter[] parameter)
        {
            // A null array throws and an empty one gives "". A null Value turns into "" because of
            // the string concatenation, e.g. values 3, null, 1 give "3, , 1".
            string[] values = new string[parameter.Length];
            for (int i = 0; i < parameter.Length; i++)
            {
                values[i] = "" + parameter[i].Value;
            }
            return string.Join(", ", values);
        }
	}
}
