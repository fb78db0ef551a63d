using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Net module reached over the network or a serial port; it sets DMX output channels.
    /// </summary>
    [Serializable]
    public class DeviceNetModule : IxvaraNetworkAndRS232Device, ISerializable
    {
        public DeviceNetModule()
            : this("", null, 0) { }

        public DeviceNetModule(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceNetModule(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Builds a new instance from name, icon and imageIndex, then copies every setting. A
        /// setting added to the class must also be added here, or clones lose it.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceNetModule(name, icon, imageIndex)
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
                StopBits = StopBits
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.SCNetModule;
        }

        /// <summary>
        /// Each command's parameter names (ccc, xxx, ttt) match the placeholders in its byte
        /// template. Channel is bounded to 1-512 and value to 0-255.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            commands.Add(new IxvaraEvent(this, "OutputChannelDecrement", new List<byte>(Encoding.ASCII.GetBytes("aN0.ccc-xxx#")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512, 0), new IxvaraCommandParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // ttt counts tenths of a second, so 50 fades over 5 s and the maximum 999 over 99.9 s.
            commands.Add(new IxvaraEvent(this, "OutputChannelFade", new List<byte>(Encoding.ASCII.GetBytes("aN0.ccc<xxx.ttt#")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512, 0), new IxvaraCommandParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255, 0), new IxvaraCommandParameter("ttt", "Time x 0.1s (0-999)", 0, ParameterType.String, 0, 999, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "OutputChannelIncrement", new List<byte>(Encoding.ASCII.GetBytes("aN0.ccc+xxx#")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512, 0), new IxvaraCommandParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // Link sends the same text as OutputChannelSet, but it is allowed only on faders and
            // fires on OnChange. The value comes from the fader within 0-255, while the Send
            // commands exclude faders.
            commands.Add(new IxvaraEvent(this, "OutputChannelLink", new List<byte>(Encoding.ASCII.GetBytes("aN0.ccc:xxx#")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512, 0), new IxvaraCommandParameter("xxx", "[Value]", 0, ParameterType.String, 0, 255, 0) }, CommandType.Link, 0, 255) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "OutputChannelSet", new List<byte>(Encoding.ASCII.GetBytes("aN0.ccc:xxx#")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512, 0), new IxvaraCommandParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // The list is ordered by DisplayName, so the order of the Add calls above does not
            // matter.
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        /// <summary>
        /// Only the type name is returned; no settings go into the array.
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// Same listing as the master controllers: serial line settings for Serial, otherwise the
        /// network settings.
        /// </summary>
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
