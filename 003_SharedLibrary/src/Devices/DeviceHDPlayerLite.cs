using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// HD media player controlled over the network.
    /// </summary>
    [Serializable]
    public class DeviceHDPlayerLite : IxvaraNetworkDevice, ISerializable
    {
        /// <summary>
        /// The parameterless form gives an empty name, no icon and image index 0.
        /// </summary>
        public DeviceHDPlayerLite()
            : this("", null, 0) { }

        public DeviceHDPlayerLite(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        /// <summary>
        /// This class adds no fields, so the base restores all state. The constructor must stay,
        /// because ISerializable deserialization looks for it on this exact type.
        /// </summary>
        protected DeviceHDPlayerLite(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Only the members listed here are copied. A setting added to the base class is lost on
        /// cloning unless it is also added here. The icon object is shared with the original, not
        /// copied.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceHDPlayerLite(name, icon, imageIndex)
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
            deviceType = DeviceProtocolType.SCMediaEnginePlayer;
        }

        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            // A new list is built on each call, so callers never share command objects.
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // The range in the title text and the bounds 0 and 250 are separate arguments and must
            // be changed together. 250 fits in the Byte type.
            commands.Add(new IxvaraEvent(this, "ContentSelect", new List<byte>() { 0x3E, 0x00, 0x00 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Remote Index (0-250)", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // ContentSourceSet and ContentTextSet take the same index parameter as ContentSelect.
            // Each adds a string parameter, titled URL and Text respectively.
            commands.Add(new IxvaraEvent(this, "ContentSourceSet", new List<byte>() { 0x5E, 0x00, 0x00, 0x61 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Remote Index (0-250)", 1, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter("a", "URL", "", ParameterType.String, -255, -255, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "ContentTextSet", new List<byte>() { 0x4E, 0x00, 0x00, 0x61 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Remote Index (0-250)", 1, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter("a", "Text", "", ParameterType.String, -255, -255, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Get commands bind only to elements that show a value and fire only on OnChange. The
            // Send commands accept eight triggers.
            commands.Add(new IxvaraEvent(this, "GetApplicationStatus", new List<byte>() { 0x4C, 0x00 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Unlike GetApplicationStatus, this one cannot be bound to a SystemVariable.
            commands.Add(new IxvaraEvent(this, "GetApplicationVersion", new List<byte>() { 0x56, 0x00 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Each Send line builds its own copies of the same four object types and eight
            // triggers. Changing what Send commands accept means editing every line.
            commands.Add(new IxvaraEvent(this, "Pause", new List<byte>() { 0x03, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCLogOff", new List<byte>() { 0x1E, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCReboot", new List<byte>() { 0x1D, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCShutDown", new List<byte>() { 0x1F, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCSwitchOff", new List<byte>() { 0x20, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Play", new List<byte>() { 0x05, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Reset", new List<byte>() { 0x01, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SchedulerStart", new List<byte>() { 0x22, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SchedulerStop", new List<byte>() { 0x23, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SoftwareMaximize", new List<byte>() { 0x45, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SoftwareMinimize", new List<byte>() { 0x44, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SoftwareRestart", new List<byte>() { 0x1B, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SoftwareRestore", new List<byte>() { 0x46, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SoftwareTerminate", new List<byte>() { 0x1C, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Stop", new List<byte>() { 0x3C, 0x00 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // The order of the lines above does not matter. The list is sorted by DisplayName with
            // the current culture's string comparison.
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            // Only the full type name is returned. None of the network settings are part of this
            // array.
            return new object[] { GetType().ToString() };
        }

        public override Dictionary<string, string> GetConfigurationInfo()
        {
            // Values are preformatted text, so a SendInterval of 100 becomes "100 ms". ReceivePort
            // and UseLocalEndPoint are not listed.
            return new Dictionary<string, string>() {
                { "Protocol", Protocol.ToString() },
                { "IP", IPAddress },
                { "Port", SendPort.ToString() },
                { "Send interval", SendInterval.ToString() + " ms" }
            };
        }
    }
}
