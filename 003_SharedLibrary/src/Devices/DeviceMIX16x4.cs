using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Audio matrix with 16 channels and 4 zones.
    /// </summary>
    [Serializable]
    public class DeviceMIX16x4 : IxvaraNetworkDevice, ISerializable
    {
        public DeviceMIX16x4()
            : this("", null, 0) { }

        public DeviceMIX16x4(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceMIX16x4(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Copies the base fields and the network settings member by member; a setting not listed
        /// here is not carried into the clone.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceMIX16x4(name, icon, imageIndex)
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
            deviceType = DeviceProtocolType.MIX16x4;
        }

        /// <summary>
        /// Every command uses a four-byte template. The parameters carry 0 (ZON, 0 to 3), 1 (CHA, 0
        /// to 15) and 3 (VAL) as their first argument, which leaves byte 2 to tell the commands
        /// apart: 0 SelectInput, 1 gain, 2 zone volume, 3 channel bass, 4 zone bass, 5 channel
        /// treble, 6 zone treble, 7 fader.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // SelectInput has no VAL; only zone and channel vary.
            commands.Add(new IxvaraEvent(this, "SelectInput", new List<byte>() { 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // Send variants take VAL from 0 to 255. They are offered to buttons, media and labels,
            // and may fire on presses, load, timer or OnSpecialValue.
            commands.Add(new IxvaraEvent(this, "SetChannelBass", new List<byte>() { 0, 0, 3, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // Each Link variant reuses the template of its Send variant but is CommandType.Link,
            // offered only to faders on OnChange. The [Value] bounds equal the two numbers after
            // CommandType.Link, here 3 and 11; change both together.
            commands.Add(new IxvaraEvent(this, "SetChannelBassLink", new List<byte>() { 0, 0, 3, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 3, 11, 0, ControlType.MinMax) }, CommandType.Link, 3, 11) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Fader Send takes the full VAL range of 0 to 255, while its Link variant is bounded
            // by 40 and 0.
            commands.Add(new IxvaraEvent(this, "SetChannelFader", new List<byte>() { 0, 0, 7, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // 0x28 is 40, so both the parameter and the arguments after CommandType.Link give 40
            // first and 0 second. The same pair appears in SetZoneVolumeLink, and each pair must
            // be edited together.
            commands.Add(new IxvaraEvent(this, "SetChannelFaderLink", new List<byte>() { 0, 0, 7, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 0x28, 0, 0, ControlType.MinMax) }, CommandType.Link, 40, 0) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "SetChannelGain", new List<byte>() { 0, 0, 1, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // Gain links over 0 to 15, stated both in [Value] and after CommandType.Link.
            commands.Add(new IxvaraEvent(this, "SetChannelGainLink", new List<byte>() { 0, 0, 1, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax) }, CommandType.Link, 0, 15) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "SetChannelTreble", new List<byte>() { 0, 0, 5, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SetChannelTrebleLink", new List<byte>() { 0, 0, 5, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 3, 11, 0, ControlType.MinMax) }, CommandType.Link, 3, 11) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "SetZoneBass", new List<byte>() { 0, 0, 4, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // The zone links span 0 to 6, narrower than the channel bass and treble links at 3 to
            // 11. Byte 2 is 4 here and 6 for zone treble.
            commands.Add(new IxvaraEvent(this, "SetZoneBassLink", new List<byte>() { 0, 0, 4, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 0, 6, 0, ControlType.MinMax) }, CommandType.Link, 0, 6) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "SetZoneTreble", new List<byte>() { 0, 0, 6, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(1, "CHA", 0, ParameterType.Byte, 0, 15, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SetZoneTrebleLink", new List<byte>() { 0, 0, 6, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 0, 6, 0, ControlType.MinMax) }, CommandType.Link, 0, 6) { AllowedObjectTypes = new ObjectType[] {  }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Zone volume addresses a zone only, so there is no CHA parameter.
            commands.Add(new IxvaraEvent(this, "SetZoneVolume", new List<byte>() { 0, 0, 2, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "VAL", 0, ParameterType.Byte, 0, 255, 0, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SetZoneVolumeLink", new List<byte>() { 0, 0, 2, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(0, "ZON", 0, ParameterType.Byte, 0, 3, 0, ControlType.MinMax), new IxvaraCommandParameter(3, "[Value]", 0, ParameterType.Byte, 0x28, 0, 0, ControlType.MinMax) }, CommandType.Link, 40, 0) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // The list is sorted by DisplayName, so the Add order here, grouped in Send and Link
            // pairs, is not the order returned.
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// Shows SendPort only; ReceivePort and UseLocalEndPoint are copied by Clone but not
        /// listed.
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
