using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// LAN module with DMX512 input and output, reached over TCP, UDP or a serial port.
    /// With AutomaticRequest the module is asked for its channel values on its own.
    /// </summary>
    [Serializable]
    public class DeviceLANDMX512InOut : IxvaraNetworkAndRS232Device, ISerializable
    {
        private bool automaticRequest;

        public DeviceLANDMX512InOut()
            : this("", null, 0) { }

        public DeviceLANDMX512InOut(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        /// <summary>
        /// A stream without "AutomaticRequest" makes GetBoolean throw, and the catch turns the
        /// option off, so saved devices without that entry load with automatic requests disabled.
        /// </summary>
        protected DeviceLANDMX512InOut(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                automaticRequest = info.GetBoolean("AutomaticRequest");
            }
            catch
            {
                automaticRequest = false;
            }
        }

        /// <summary>
        /// "AutomaticRequest" must match the key read in the serialization constructor, or the
        /// value is silently reset to false on load.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("AutomaticRequest", automaticRequest);
        }

        /// <summary>
        /// Only stored here; this class does not start any requests itself.
        /// </summary>
        public bool AutomaticRequest
        {
            get { return automaticRequest; }
            set { automaticRequest = value; }
        }

        /// <summary>
        /// Copies both the network and the serial settings, since Protocol can set the device to
        /// either. A setting missing from this list is not carried over to the clone.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceLANDMX512InOut(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                IPAddress = IPAddress,
                SendPort = SendPort,
                ReceivePort = ReceivePort,
                SendInterval = SendInterval,
                Protocol = Protocol,
                UseLocalEndPoint = UseLocalEndPoint,
                BaudRate = BaudRate,
                DataBits = DataBits,
                Parity = Parity,
                PortName = PortName,
                StopBits = StopBits,
                AutomaticRequest = AutomaticRequest
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.SCLanDMX512InOut;
        }

        /// <summary>
        /// All three commands take a Channel parameter with bounds 0 and 512. The list is sorted by
        /// DisplayName, so the Add order does not matter.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            commands.Add(new IxvaraEvent(this, "GetChannelValue", new List<byte>() { 254, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Channel", 0, ParameterType.Byte, 0, 512, -1, ControlType.MinMax) }, CommandType.Send, 0, 255));
            commands.Add(new IxvaraEvent(this, "SetChannelValue", new List<byte>() { 255, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Channel", 0, ParameterType.Byte, 0, 512, -1, ControlType.MinMax), new IxvaraCommandParameter(3, "Value", 0, ParameterType.Byte, 0, 255, ControlType.MinMax) }, CommandType.Send, 0, 255));
            commands.Add(new IxvaraEvent(this, "SetSingleChannelValue", new List<byte>() { 171, 0, 0, 0, 1, 1 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Channel", 0, ParameterType.Byte, 0, 512, ControlType.MinMax), new IxvaraCommandParameter(5, "Value", 0, ParameterType.Byte, 0, 255, ControlType.MinMax) }, CommandType.Send, 1, 255));
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> configurationInfo = new Dictionary<string, string>();
            // Serial connections list the line settings, all others the network settings.
            if (Protocol == DeviceSocketType.Serial)
            {
                configurationInfo.Add("Port number", PortName);
                configurationInfo.Add("Baud rate", BaudRate.ToString());
                configurationInfo.Add("Data bits", DataBits.ToString());
                configurationInfo.Add("Parity", Parity.ToString());
                configurationInfo.Add("Stop bits", StopBits.ToString());
            }
            else
            {
                configurationInfo.Add("Protocol", Protocol.ToString());
                configurationInfo.Add("IP", IPAddress);
                configurationInfo.Add("Port", SendPort.ToString());
                configurationInfo.Add("Send interval", SendInterval.ToString() + " ms");
            }
            return configurationInfo;
        }
    }
}
