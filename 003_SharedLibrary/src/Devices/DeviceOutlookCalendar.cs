/*
 * Describes a calendar source as a configurable device: it holds the profile, subfolder, refresh
 * and filter settings, saves and restores them through .NET serialization, and exposes a fixed set
 * of read-only "next appointment" events for binding to screen objects. The serialization
 * constructor and GetObjectData must use the same key names. The constructor's fallbacks repeat
 * the field initializer defaults, so a changed default has to be edited in both places. Equality
 * and the configuration summary use the settings only, while Clone copies both the settings and
 * the base identity fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Drawing;

using SharedLibrary.Code.Properties;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
    [Serializable()]
    public class DeviceOutlookCalendar : IxvaraDevice, ISerializable
    {
        /// <summary>
        /// Parameterless constructor used when no name is known: it chains with an empty name, no
        /// icon and image index 0, so every field keeps its initializer value.
        /// </summary>
        public DeviceOutlookCalendar()
            : this("", null, 0)
        {
        }

        private string profile = "";
        private string password = "";


        private string subfolder = "";
        /// <summary>
        /// Signed and never validated, so zero or negative values are stored as given; the summary
        /// prints them verbatim, e.g. "every 0 minute(s)".
        /// </summary>
        private int refreshRateInMinutes = 1;

        private bool useMinutesFilter = false;
        /// <summary>
        /// Filter window in minutes before and after an appointment's start, used only when
        /// useMinutesFilter is true; 15 and 60 are the defaults also used when deserialization
        /// finds no value.
        /// </summary>
        private uint minutesFilterValue = 15;
        private uint minutesFilterValueAfterBegin = 60;
        /// <summary>
        /// Unsigned, so negative day counts cannot be stored; 10 is the default.
        /// </summary>
        private uint daysInFuture = 10;
        private bool saveAppointmentsLocally = true;

        public DeviceOutlookCalendar(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
            // Nothing really needed, really
        }

        /// <summary>
        /// Deserialization constructor. Each key is read in its own try block so that a stream
        /// missing one entry, or holding one of the wrong type, loses only that setting: it falls
        /// back to the same default as the field initializer and the other settings still load.
        /// </summary>
        protected DeviceOutlookCalendar(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try { Password = info.GetString("Password"); }
            catch { Password = ""; }
            try { Profile = info.GetString("Profile"); }
            catch { Profile = ""; }
            try { RefreshRateInMinutes = info.GetInt32("RefreshRateInMinutes"); }
            catch { RefreshRateInMinutes = 1; }
            try { Subfolder = info.GetString("Subfolder"); }
            catch { Subfolder = ""; }
            try { UseMinutesFilter = info.GetBoolean("UseMinutesFilter"); }
            catch { UseMinutesFilter = false; }
            try { MinutesFilterValue = info.GetUInt32("MinutesFilterValue"); }
            catch { MinutesFilterValue = 15; }
            try { DaysInFuture = info.GetUInt32("DaysInFuture"); }
            catch { DaysInFuture = 10; }
            try { MinutesFilterValueAfterBegin = info.GetUInt32("MinutesFilterValueAfterBegin"); }
            catch { MinutesFilterValueAfterBegin = 60; }
            try { SaveAppointmentsLocally = info.GetBoolean("SaveAppointmentsLocally"); }
            catch { SaveAppointmentsLocally = true; }
        }

        /// <summary>
        /// Writes the base device data first and then one entry per setting; each key string must
        /// match the one read in the deserialization constructor or that value silently reverts to
        /// its default on load.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("Password", Password);
            info.AddValue("Profile", Profile);
            info.AddValue("RefreshRateInMinutes", RefreshRateInMinutes);
            info.AddValue("Subfolder", Subfolder);
            info.AddValue("UseMinutesFilter", UseMinutesFilter);
            info.AddValue("MinutesFilterValue", MinutesFilterValue);
            info.AddValue("DaysInFuture", DaysInFuture);
            info.AddValue("MinutesFilterValueAfterBegin", MinutesFilterValueAfterBegin);
            info.AddValue("SaveAppointmentsLocally", SaveAppointmentsLocally);

        }

        /// <summary>
        /// Builds a new instance through the public constructor and then copies the base
        /// descriptive fields and every setting in the object initializer, which runs after the
        /// constructor, so the copied values override the constructor's defaults.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceOutlookCalendar(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,

                Profile = Profile,
                Password = Password,
                RefreshRateInMinutes = RefreshRateInMinutes,
                Subfolder = Subfolder,
                UseMinutesFilter = UseMinutesFilter,
                MinutesFilterValue = MinutesFilterValue,
                MinutesFilterValueAfterBegin = MinutesFilterValueAfterBegin,
                DaysInFuture = DaysInFuture,
                SaveAppointmentsLocally = SaveAppointmentsLocally
            };
        }

        /// <summary>
        /// Two calendars count as equal when Profile and Subfolder match, using ordinal string
        /// equality; password, refresh rate, filters and the base name are ignored. Any object that
        /// is not a DeviceOutlookCalendar, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is DeviceOutlookCalendar)
            {
                DeviceOutlookCalendar po = (DeviceOutlookCalendar)other;

                if (this.Profile == po.Profile &&
                    this.Subfolder == po.Subfolder)
                    return true;
            }

            return false;
        }

        public string Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string Subfolder
        {
            get { return subfolder; }
            set { subfolder = value; }
        }

        /// <summary>
        /// Refresh interval in minutes; the summary text in GetConfigurationInfo reports it
        /// directly.
        /// </summary>
        public int RefreshRateInMinutes
        {
            get { return refreshRateInMinutes; }
            set { refreshRateInMinutes = value; }
        }

        public bool UseMinutesFilter
        {
            get { return useMinutesFilter; }
            set { useMinutesFilter = value; }
        }

        public uint MinutesFilterValue
        {
            get { return minutesFilterValue; }
            set { minutesFilterValue = value; }
        }

        public uint DaysInFuture
        {
            get { return daysInFuture; }
            set { daysInFuture = value; }
        }


        /// <summary>
        /// Minutes after an appointment has begun that the minutes filter still covers; shown in
        /// the summary next to MinutesFilterValue.
        /// </summary>
        public uint MinutesFilterValueAfterBegin
        {
            get { return minutesFilterValueAfterBegin; }
            set { minutesFilterValueAfterBegin = value; }
        }


        public bool SaveAppointmentsLocally
        {
            get { return saveAppointmentsLocally; }
            set { saveAppointmentsLocally = value; }
        }

        /// <summary>
        /// Returns a fresh list on each call so that every event gets its own parameter objects and
        /// editing one event's parameters does not affect another. The first argument groups the
        /// parameters: Offset (a decimal starting at 0, shown with a MinMax control bounded by 0
        /// and 1000) and Location share one group, while the two Boolean switches and Categories
        /// share the other.
        /// </summary>
        private static List<IxvaraCommandParameter> CreateNextAppointmentParameters()
        {
            return new List<IxvaraCommandParameter>()
                {
                    new IxvaraCommandParameter(0x01, "Offset", 0, ParameterType.Decimal, 0, 1000, ControlType.MinMax),
                    new IxvaraCommandParameter(0x01, "Location", "", ParameterType.String),

                    new IxvaraCommandParameter(0x02, "IncludeAllDayEvent", false, ParameterType.Byte, ControlType.Boolean),
                    new IxvaraCommandParameter(0x02, "IncludeBlankLocations", false, ParameterType.Byte, ControlType.Boolean),
                    new IxvaraCommandParameter(0x02, "Categories", "", ParameterType.String)
                };
        }

        /// <summary>
        /// Builds the fourteen Get events, each keyed by its own two-byte list whose first byte
        /// differs and whose second is 0. All fire only on change; they differ in which object
        /// types may bind them.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> c = new List<IxvaraCommand>();

            IxvaraCommand ic;

            ic = new IxvaraEvent(this, "GetNextAppointmentActive", new List<byte>() { 0x07, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            // Active, Status and Text may also bind to an Indicator, besides Textfield and
            // SystemVariable.
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentAttendees", new List<byte>() { 0x06, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentDateEnd", new List<byte>() { 0x05, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentDateStart", new List<byte>() { 0x04, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentLocation", new List<byte>() { 0x0A, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentName", new List<byte>() { 0x00, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentImage", new List<byte>() { 0x02, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            // The image event is the only one bound to Media objects and to nothing else.
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Media };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentStatus", new List<byte>() { 0x01, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentText", new List<byte>() { 0x03, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentTimeEnd", new List<byte>() { 0x09, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentTimeStart", new List<byte>() { 0x08, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentTimeStartRelative", new List<byte>() { 0x0B, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentOrganizer", new List<byte>() { 0x0C, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            ic = new IxvaraEvent(this, "GetNextAppointmentCategories", new List<byte>() { 0x0D, 0x00 }, 0, CreateNextAppointmentParameters(), CommandType.Get);
            ic.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            ic.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            c.Add(ic);

            // Sorts by DisplayName with culture-aware CompareTo, so the returned order is
            // alphabetical by display name and not the creation order above.
            c.Sort(delegate(IxvaraCommand c1, IxvaraCommand c2)
            {
                return c1.DisplayName.CompareTo(c2.DisplayName);
            });

            return c;
        }



        /// <summary>
        /// Tags the device with the OutlookCalendar protocol type, which lets code that works on
        /// the base type tell this device apart.
        /// </summary>
        protected override void SetDeviceType()
        {
            this.deviceType = DeviceProtocolType.OutlookCalendar;
        }

        /// <summary>
        /// Returns a single element, the full type name
        /// "SharedLibrary.Devices.DeviceOutlookCalendar", without any setting values.
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            return new object[] { this.GetType().ToString() };
        }

        /// <summary>
        /// Produces a label-to-text summary for display. Dictionary.Add throws on a duplicate key,
        /// which the fixed labels here avoid. The password is not listed.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            var inf = new Dictionary<string, string>();

            inf.Add("Profile", this.profile);
            inf.Add("Subfolder", this.subfolder);
            inf.Add("Refresh rate", "every " + this.refreshRateInMinutes + " minute(s)");
            // The filter line appears only when the filter is on; with the defaults 15 and 60 it
            // reads "15 minute(s) before, 60 minute(s) after".
            if (this.useMinutesFilter)
            {
                inf.Add("Minutes filter", this.minutesFilterValue.ToString() + " minute(s) before, " + 
                                          this.minutesFilterValueAfterBegin.ToString() + " minute(s) after");
            }
            // Days in Future is always listed, e.g. "10 day(s)" with the default;
            // SaveAppointmentsLocally is not part of the summary.
            inf.Add("Days in Future", this.daysInFuture.ToString() + " day(s)");


            return inf;
        }

        /// <summary>
        /// Joins display name and profile with ": " and appends IsActiveString with no separator,
        /// so any spacing has to come from that string.
        /// </summary>
        public override string ToString()
        {
            return this.displayName + ": " + this.profile + this.IsActiveString;
        }
    }
}
