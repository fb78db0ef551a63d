using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Keypad with 4, 12 or 16 keys on a serial port. Assignments holds the name of the macro
    /// function each key runs, by key index.
    /// </summary>
    [Serializable]
    public class DeviceKeyboard : IxvaraDevice, ISerializable
    {
        private string portNumber = "COM1";

        private int numberOfKeys = 16;

        /// <summary>
        /// Sixteen empty entries, matching the default NumberOfKeys of 16.
        /// </summary>
        private string[] assignments = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        public DeviceKeyboard()
            : this("", null, 0) { }

        public DeviceKeyboard(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        /// <summary>
        /// Each value is read in its own try block. When a stream lacks an entry, the getter
        /// throws, so only that value falls back to its default and the others still load.
        /// </summary>
        protected DeviceKeyboard(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                portNumber = info.GetString("PortNumber");
            }
            catch
            {
                portNumber = "COM1";
            }
            try
            {
                numberOfKeys = info.GetInt32("NumberOfKeys");
            }
            catch
            {
                numberOfKeys = 16;
            }
            try
            {
                assignments = (string[])info.GetValue("Assignments", typeof(string[]));
            }
            catch
            {
                assignments = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            }
        }

        /// <summary>
        /// These key names must equal those read in the serialization constructor. A mismatch is
        /// not reported, because the constructor catches the failure and quietly uses the default.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("PortNumber", portNumber);
            info.AddValue("NumberOfKeys", numberOfKeys);
            info.AddValue("Assignments", assignments);
        }

        public string PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        public int NumberOfKeys
        {
            get { return numberOfKeys; }
            // Does not resize Assignments; a count of 4 or 12 keeps the 16-entry array.
            set { numberOfKeys = value; }
        }

        public string[] Assignments
        {
            get { return assignments; }
            set { assignments = value; }
        }

        /// <summary>
        /// Assignments is copied so the clone and the original do not share one array. The strings
        /// in it are immutable, so a shallow copy keeps the two independent.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceKeyboard(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                PortNumber = PortNumber,
                NumberOfKeys = NumberOfKeys,
                Assignments = (string[])assignments.Clone()
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.Keyboard;
        }

        /// <summary>
        /// Returns an empty list; this device offers no commands.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        public override Dictionary<string, string> GetConfigurationInfo()
        {
            return new Dictionary<string, string>() {
                { "Port number", portNumber },
                { "Number of keys", numberOfKeys.ToString() }
            };
        }

        public override string ToString()
        {
            return displayName + ": " + portNumber + IsActiveString;
        }
    }
}
