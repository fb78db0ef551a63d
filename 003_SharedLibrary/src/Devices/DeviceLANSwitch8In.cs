using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// LAN module with eight switch inputs.
    /// </summary>
    [Serializable]
    public class DeviceLANSwitch8In : IxvaraNetworkDevice, ISerializable
    {
        public DeviceLANSwitch8In()
            : this("", null, 0) { }

        public DeviceLANSwitch8In(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceLANSwitch8In(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Clone must list every network setting; anything left out is not carried into the copy.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceLANSwitch8In(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                IPAddress = IPAddress,
                SendPort = SendPort,
                ReceivePort = ReceivePort,
                SendInterval = SendInterval,
                Protocol = Protocol,
                UseLocalEndPoint = UseLocalEndPoint
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.SCLanSwitchIn;
        }

        /// <summary>
        /// Inputs can only be read, so there is no SetChannelValue as on DeviceLANRelay8Out. The
        /// list is sorted by DisplayName.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // Input runs from 1 to 8. Only system variables and text fields may use this command,
            // and only on OnChange.
            commands.Add(new IxvaraEvent(this, "GetChannelValue", new List<byte>() { 162, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Input", 0, ParameterType.Byte, 1, 8, -1, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.SystemVariable, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // No parameters (null list). Offered to buttons, media and labels on press, click,
            // load, exit, hold or timer triggers.
            commands.Add(new IxvaraEvent(this, "UpdateAllChannels", new List<byte>() { 160, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// Shows SendPort only; ReceivePort is configured but not listed.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            return new Dictionary<string, string>() {
                { "Protocol", Protocol.ToString() },
                { "IP", IPAddress },
                { "Port", SendPort.ToString() },
                { "Send interval", SendInterval.ToString() + " ms" }
            };
        }
    }
}
