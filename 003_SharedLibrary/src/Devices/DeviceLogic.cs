using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Logic steps run by the panel: arithmetic, comparisons, substrings and zero padding.
    /// </summary>
    [Serializable]
    public class DeviceLogic : IxvaraDevice, ISerializable
    {
        public DeviceLogic()
            : this("", null, 0) { }

        public DeviceLogic(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceLogic(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Only base fields are copied, because this device has no connection settings of its own.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceLogic(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.Logic;
        }

        /// <summary>
        /// The first template byte differs for each command: 0x00 for PerformMathematicalOperation,
        /// 0x01 for IfClause, 0x02 for Substring and 0x03 for AddLeadingZero. A new command needs
        /// its own value. After sorting by DisplayName, the list order no longer follows these
        /// bytes.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // Length runs from 1 to 255 with a default of 1, so zero cannot be chosen. Input and
            // Output each take a system variable or a literal text. Unlike the network devices,
            // logic commands also allow faders, status bars, indicators and OnChange.
            commands.Add(new IxvaraEvent(this, "AddLeadingZero", new List<byte>() { 0x03, 0x00 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "Input", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText), new IxvaraCommandParameter(1, "Length", 1, ParameterType.Byte, 1, 255, ControlType.MinMax), new IxvaraCommandParameter(1, "Output", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Fader, ObjectType.Statusbar, ObjectType.Indicator }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer, CommandTrigger.OnChange } });
            // Operator is a number from 0 to 250, with a default of 0. Which comparison each
            // number selects is not fixed in this class.
            commands.Add(new IxvaraEvent(this, "IfClause", new List<byte>() { 0x01, 0x00 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "Operator", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(1, "Input 1", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText), new IxvaraCommandParameter(1, "Input 2", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Fader, ObjectType.Statusbar, ObjectType.Indicator }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer, CommandTrigger.OnChange } });
            // Same Operator range as IfClause, plus an Output parameter.
            commands.Add(new IxvaraEvent(this, "PerformMathematicalOperation", new List<byte>() { 0x00, 0x00 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "Operator", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(1, "Input 1", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText), new IxvaraCommandParameter(1, "Input 2", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText), new IxvaraCommandParameter(1, "Output", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Fader, ObjectType.Statusbar, ObjectType.Indicator }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer, CommandTrigger.OnChange } });
            // Position defaults to 0 and may be 0. Length must be at least 1. Both stop at 255.
            commands.Add(new IxvaraEvent(this, "Substring", new List<byte>() { 0x02, 0x00 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "Input", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText), new IxvaraCommandParameter(1, "Position", 0, ParameterType.Byte, 0, 255, ControlType.MinMax), new IxvaraCommandParameter(1, "Length", 1, ParameterType.Byte, 1, 255, ControlType.MinMax), new IxvaraCommandParameter(1, "Output", "", ParameterType.Byte, -255, -255, ControlType.ChooseSystemVariableOrText) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Fader, ObjectType.Statusbar, ObjectType.Indicator }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer, CommandTrigger.OnChange } });
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// Returns an empty dictionary, not null, since there are no settings to show.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// There is no port or address to show, so only the display name and the active marker
        /// appear.
        /// </summary>
        public override string ToString()
        {
            return displayName + IsActiveString;
        }
    }
}
