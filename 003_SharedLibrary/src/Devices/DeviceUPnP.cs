using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// UPnP devices found on the network. It has no commands of its own.
    /// </summary>
    [Serializable]
    public class DeviceUPnP : IxvaraDevice, ISerializable
    {
        public DeviceUPnP()
            : this("", null, 0) { }

        public DeviceUPnP(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceUPnP(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Only the base fields are copied; this device has no network or serial settings.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceUPnP(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.UPnP;
        }

        /// <summary>
        /// Always an empty list; the device offers no commands.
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

        /// <summary>
        /// Nothing is listed, as the device keeps no connection settings.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Shows the display name followed by IsActiveString.
        /// </summary>
        public override string ToString()
        {
            return displayName + IsActiveString;
        }
    }
}
