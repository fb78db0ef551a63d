/*
 * An iLabel subclass with display settings (decimal places, unit, description, node-name flag), a
 * list of commands in FloatEvents with an accompanying FloatEventConnection list, and an optional
 * map from integer keys to display texts. It is stored through GetObjectData and read back by the
 * protected constructor. That constructor accepts either a single stored FloatEvent or a
 * FloatEvents list, and treats the connection list and the display-text settings as optional.
 * Clone builds a new instance through the public constructor and copies the commands, connections
 * and dictionary entries one by one.
 */
using System;
using System.Runtime.Serialization;
using SharedLibrary;
using SharedLibrary.Code;
using System.Collections.Generic;
using System.Collections;

namespace SCDesigner.IPhone
{
    [Serializable]
    public class iValueDisplay : iLabel, ISerializable
    {
        public int DecimalPlaces;
        public List<IxvaraCommand> FloatEvents = new List<IxvaraCommand>();
        public ArrayList FloatEventConnection = new ArrayList();
        public bool ShowNodeName = true;
        public String Description = "";
        public String Unit = "";
        public bool UseDisplayTexts;
        public Dictionary<int, String> DisplayTexts = new Dictionary<int, String>();

        public iValueDisplay(String name)
            : base(name)
        {
            ControlName = Components.RM.GetString("VALUEDISPLAY");
        }

        /// <summary>
        /// The first try reads a single FloatEvent value and adds it to the list. If that key is
        /// absent, the catch reads the FloatEvents list instead, and a failure there propagates to
        /// the caller.
        /// </summary>
        protected iValueDisplay(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                FloatEvents.Add((IxvaraCommand)info.GetValue("FloatEvent", typeof(IxvaraCommand)));
            }
            catch
            {
                FloatEvents = (List<IxvaraCommand>)info.GetValue("FloatEvents", typeof(List<IxvaraCommand>));
            }
            try
            {
                FloatEventConnection = (ArrayList)info.GetValue("FloatEventConnection", typeof(ArrayList));
            }
            catch
            {
                FloatEventConnection = new ArrayList();
            }

            // These four values have no fallback, so a missing entry makes deserialization fail.
            ShowNodeName = info.GetBoolean("ShowNodeName");
            Description = info.GetString("Description");
            Unit = info.GetString("Unit");
            DecimalPlaces = info.GetInt32("DecimalPlaces");
            // Assigned last from the resource string, as in the public constructor, so the loaded
            // value comes from the resource rather than from stored data.
            ControlName = Components.RM.GetString("VALUEDISPLAY");
            // Both settings share one try block. If either read fails, both revert to off and an
            // empty map, even when UseDisplayTexts itself was read successfully.
            try
            {
                UseDisplayTexts = info.GetBoolean("UseDisplayTexts");
                DisplayTexts = (Dictionary<int, String>)info.GetValue("DisplayTexts", typeof(Dictionary<int, String>));
            }
            catch
            {
                UseDisplayTexts = false;
                DisplayTexts = new Dictionary<int, String>();
            }
        }

        /// <summary>
        /// Only Name is passed on from the base class. The copy's ControlName comes from the
        /// resource through the constructor, and other iLabel fields are not copied here.
        /// </summary>
        public override iLabel Clone()
        {
            iValueDisplay cloned = new iValueDisplay(Name);
            foreach (IxvaraCommand command in FloatEvents)
                cloned.FloatEvents.Add((IxvaraCommand)command.Clone());

            // Only String and IxvaraCommand entries are carried over; entries of any other type
            // are dropped from the copy.
            for (int i = 0; i < FloatEventConnection.Count; i++)
            {
                if (FloatEventConnection[i] is String)
                    cloned.FloatEventConnection.Add(FloatEventConnection[i]);
                else if (FloatEventConnection[i] is IxvaraCommand)
                    cloned.FloatEventConnection.Add(((IxvaraCommand)FloatEventConnection[i]).Clone());
            }

            cloned.ShowNodeName = ShowNodeName;
            cloned.Description = Description;
            cloned.Unit = Unit;
            cloned.DecimalPlaces = DecimalPlaces;
            cloned.UseDisplayTexts = UseDisplayTexts;
            // A fresh dictionary is filled key by key, so the copy's map can change without
            // touching the original. The strings themselves are shared, since strings are
            // immutable.
            cloned.DisplayTexts = new Dictionary<int, String>();
            foreach (int key in DisplayTexts.Keys)
            {
                cloned.DisplayTexts.Add(key, DisplayTexts[key]);
            }
            return cloned;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The commands are always written as the FloatEvents list. The single FloatEvent key
            // is only read, never written.
            info.AddValue("FloatEvents", FloatEvents);
            info.AddValue("FloatEventConnection", FloatEventConnection);
            info.AddValue("ShowNodeName", ShowNodeName);
            info.AddValue("Description", Description);
            info.AddValue("Unit", Unit);
            info.AddValue("DecimalPlaces", DecimalPlaces);
            info.AddValue("UseDisplayTexts", UseDisplayTexts);
            info.AddValue("DisplayTexts", DisplayTexts);
        }
    }
}
