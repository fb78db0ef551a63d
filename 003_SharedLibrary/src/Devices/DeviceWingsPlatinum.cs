/*
 * Describes one network-attached device kind by filling in the hooks its base class leaves open: a
 * default send port of 5151, a device-type tag, a one-entry property row, and a catalogue of
 * commands that screen objects can bind to. The class declares no fields, so serialization,
 * cloning and every override work only on inherited members. CreateCommandsCollection builds all
 * commands against this instance and returns them sorted by display name, so the order of the Add
 * calls does not decide what callers see. Clone builds a fresh instance through the public
 * constructor and then copies configuration across.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using System.Drawing;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Being Serializable and ISerializable means the formatter calls GetObjectData to write and
    /// the protected (SerializationInfo, StreamingContext) constructor to read. Neither adds
    /// entries of its own, so the two stay in step. Any state this class starts storing would need
    /// a matching write in GetObjectData and a matching read in that constructor.
    /// </summary>
    [Serializable]
    public class DeviceWingsPlatinum : DeviceNetModule, ISerializable
    {
        /// <summary>
        /// Chains to the main constructor with an empty name, no icon and image index 0, so an
        /// instance made this way still gets the 5151 send port.
        /// </summary>
        public DeviceWingsPlatinum()
            : this("", null, 0)
        { }

        /// <summary>
        /// Hands name, icon and index to the base and only then assigns the send port. The base
        /// constructor runs first, so this assignment replaces any send port the base set. A value
        /// written afterwards by an object initializer, as Clone does, replaces it in turn.
        /// </summary>
        public DeviceWingsPlatinum(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
            // Default port for outgoing traffic to this device. It applies to every instance made
            // through the public constructors until something assigns SendPort again.
            SendPort = 5151;
        }

        /// <summary>
        /// Deserialization path. It does not chain to the public constructor, so the 5151
        /// assignment never runs here, and SendPort holds only what the base constructor sets from
        /// info.
        /// </summary>
        protected DeviceWingsPlatinum(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        /// <summary>
        /// Set ClassSerialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Only forwards to the base, so the stream holds exactly the base's entries. This
            // matches the deserialization constructor, which reads nothing extra either.
            base.GetObjectData(info, ctxt);
        }

        #region Clone()

        /// <summary>
        /// Makes a clone of this instance.
        /// </summary>
        /// <returns>A cloned instance of this DeviceWingsPlatinum.</returns>
        public override IxvaraDevice Clone()
        {
            // The new instance first runs the three-argument constructor, which sets SendPort to
            // 5151 and runs the base set-up. The object initializer then overwrites the listed
            // members with this instance's values, in the written order, so the clone ends with
            // this instance's SendPort rather than 5151. Members not listed here are not copied
            // and keep whatever construction gave them. A member added to the base must also be
            // added here, or clones will lose its value without any error.
            return new DeviceWingsPlatinum(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                // IxvaraDevice specifics
                Protocol = Protocol,
                // RS232 specifics
                BaudRate = BaudRate,
                DataBits = DataBits,
                IPAddress = IPAddress,
                Parity = Parity,
                PortName = PortName,
                ReceivePort = ReceivePort,
                SendInterval = SendInterval,
                SendPort = SendPort,
                StopBits = StopBits
            };
        }

        #endregion
        /// <summary>
        /// Create the collection with internal commands for this specific device.
        /// </summary>
        /// <returns>The collection for the device.</returns>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            // Each entry is an IxvaraEvent owned by this device and built from a display name, a
            // byte list, a zero, an optional parameter list and a CommandType. Two
            // object-initializer arrays then limit which screen object types and which triggers
            // may use it. There are 59 entries in three kinds: 48 Send commands, 9 Get commands
            // and 2 Link commands, AudioChannelLink and FaderLink. Both Link commands accept only
            // Fader objects on OnChange and pass two extra constructor arguments, 0 and 32767. A
            // new list with new command objects is built on every call.
            List<IxvaraCommand> commands = new List<IxvaraCommand>();

            // Commands
            commands.Add(new IxvaraEvent(this, "AudioChannelLink", new List<byte>() { 38, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "AudioChannel", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Link, 0, 32767) { AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Commands without parameters pass null rather than an empty list, and their byte
            // lists are two bytes long. The Send entries repeat the same eight triggers inline, so
            // changing that set means editing each line.
            commands.Add(new IxvaraEvent(this, "Continue", new List<byte>() { 7, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Carries one Byte parameter whose MinMax range is 0 through 250, with default 0. Its
            // byte list is four long, one longer than PortEnable's, though both carry a single
            // Byte parameter.
            commands.Add(new IxvaraEvent(this, "CPFieldExecute", new List<byte>() { 52, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "RemoteIndex", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // The Long parameter allows 0 through Int32.MaxValue, which is the whole non-negative
            // int range. CPSelectPage and LocateTimecode are the only Long-parameter commands, and
            // both use six-byte lists.
            commands.Add(new IxvaraEvent(this, "CPSelectPage", new List<byte>() { 51, 0, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "ControlPanelPageIndex", 0, ParameterType.Long, 0, Int32.MaxValue, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "End", new List<byte>() { 20, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Escape", new List<byte>() { 2, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // The parameter constructor here takes an extra -1 argument, and the nested
            // initializer Parameters = { [0] = { ModifyValue = -1 } } then sets ModifyValue on the
            // first parameter. That indexer form does not build a new list. It reads Parameters[0]
            // after the constructor has run and assigns to it, so it fails at run time if the
            // constructor leaves Parameters null or empty. The range here starts at 1, while
            // AudioChannelLink allows 0.
            commands.Add(new IxvaraEvent(this, "FaderLink", new List<byte>() { 37, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Fader", 1, ParameterType.Byte, 1, 250, -1, ControlType.MinMax) }, CommandType.Link, 0, 32767) { Parameters = { [0] = { ModifyValue = -1 } }, AllowedObjectTypes = new ObjectType[] { ObjectType.Fader }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Get commands use OnChange as their only trigger and have no parameters except the
            // three ComputerID lookups. This one may feed text fields and system variables, while
            // GetApplicationVersion, the next entry, allows text fields only.
            commands.Add(new IxvaraEvent(this, "GetApplicationStatus", new List<byte>() { 76, 0 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetApplicationVersion", new List<byte>() { 86, 0 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // This parameter is a Decimal whose first constructor argument is 1 rather than 2,
            // with a range of 0 through 999999 and default 0. GetSlaveIP and GetSlaveName repeat
            // the same definition. Indicator objects are accepted by this command alone.
            commands.Add(new IxvaraEvent(this, "GetComputerStatus", new List<byte>() { 92, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "ComputerID", 0, ParameterType.Decimal, 0, 999999, ControlType.MinMax) }, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            // Statusbar objects are accepted by this command alone in the whole list.
            commands.Add(new IxvaraEvent(this, "GetCurrentLocatorPosition", new List<byte>() { 88, 0 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Statusbar, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetCurrentTimeline", new List<byte>() { 89, 0 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetLastErrorOrWarning", new List<byte>() { 84, 0 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetLoopEnabled", new List<byte>() { 87, 0 }, 0, null, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetSlaveIP", new List<byte>() { 91, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "ComputerID", 0, ParameterType.Decimal, 0, 999999, ControlType.MinMax) }, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetSlaveName", new List<byte>() { 90, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(1, "ComputerID", 0, ParameterType.Decimal, 0, 999999, ControlType.MinMax) }, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "Home", new List<byte>() { 19, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Carries two Byte parameters, each 0 to 250 with default 0, with first constructor
            // arguments 2 and 3, and the byte list is five long. MultiModeStart, Play,
            // Presentation, PresentationPause and Scrub use the same pair, so a change to that
            // shape has to be made in all six.
            commands.Add(new IxvaraEvent(this, "Locate", new List<byte>() { 6, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TimelineRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(3, "MarkerRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "LocateTimecode", new List<byte>() { 59, 0, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Timecode", 0, ParameterType.Long, 0, Int32.MaxValue, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Uses the parameter overload without a range: the default is true, the control is
            // ControlType.Boolean and the type is ParameterType.Byte. Its byte list is only two
            // long, even though it carries a parameter.
            commands.Add(new IxvaraEvent(this, "LoopEnable", new List<byte>() { 85, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Loop", true, ParameterType.Byte, ControlType.Boolean) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Lists Button, Media and Label but not Textfield, so a text field can bind MarkerPrev
            // and MarkerToggle but not this command.
            commands.Add(new IxvaraEvent(this, "MarkerNext", new List<byte>() { 9, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "MarkerPrev", new List<byte>() { 10, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "MarkerToggle", new List<byte>() { 11, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "MultiModeStart", new List<byte>() { 4, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TimelineRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(3, "MarkerRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // NetworkConnect, NetworkDisconnect and NetworkReconnect take no parameters and use
            // the standard object set and the eight triggers.
            commands.Add(new IxvaraEvent(this, "NetworkConnect", new List<byte>() { 63, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "NetworkDisconnect", new List<byte>() { 64, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "NetworkReconnect", new List<byte>() { 65, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Pause", new List<byte>() { 3, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // The four PC commands and the five Platinum commands that follow them take no
            // parameters. Any of them can fire from OnLoad or OnTimer, since every Send trigger
            // list includes both.
            commands.Add(new IxvaraEvent(this, "PCLogOff", new List<byte>() { 30, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCReboot", new List<byte>() { 29, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCShutDown", new List<byte>() { 31, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PCSwitchOff", new List<byte>() { 32, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PlatinumMaximize", new List<byte>() { 69, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PlatinumMinimize", new List<byte>() { 68, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PlatinumRestart", new List<byte>() { 27, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PlatinumRestore", new List<byte>() { 70, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PlatinumTerminate", new List<byte>() { 28, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Play defaults both parameters to 0, the lowest value the range allows, so a newly
            // bound Play starts with both values at 0.
            commands.Add(new IxvaraEvent(this, "Play", new List<byte>() { 5, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TimelineRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(3, "MarkerRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // No AllowedTriggerTypes are set here, unlike the neighbouring commands, so this
            // command keeps whatever the IxvaraEvent constructor leaves there. It also allows
            // fewer object types than PortEnable, with no Textfield. Remote indices here run 1 to
            // 250 with default 1.
            commands.Add(new IxvaraEvent(this, "PortDisable", new List<byte>() { 44, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "RemoteIndex", 1, ParameterType.Byte, 1, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label } });
            // PortEnable and PortDisable both limit RemoteIndex to 1 through 250, with default 1,
            // and use three-byte lists. Only PortEnable sets AllowedTriggerTypes.
            commands.Add(new IxvaraEvent(this, "PortEnable", new List<byte>() { 43, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "RemoteIndex", 1, ParameterType.Byte, 1, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // PortsConnectAll, PortsDisconnectAll and PortsReconnectAll take no parameters and use
            // the standard object and trigger sets.
            commands.Add(new IxvaraEvent(this, "PortsConnectAll", new List<byte>() { 48, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PortsDisconnectAll", new List<byte>() { 49, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PortsReconnectAll", new List<byte>() { 50, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Presentation", new List<byte>() { 25, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TimelineRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(3, "MarkerRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "PresentationPause", new List<byte>() { 26, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TimelineRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(3, "MarkerRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Record", new List<byte>() { 18, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Reset", new List<byte>() { 1, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SchedulerStart", new List<byte>() { 34, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SchedulerStop", new List<byte>() { 35, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // Scrub shares the two-parameter TimelineRI and MarkerRI shape with the Play family.
            // Its byte list is five long, like theirs.
            commands.Add(new IxvaraEvent(this, "Scrub", new List<byte>() { 87, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TimelineRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax), new IxvaraCommandParameter(3, "MarkerRI", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "Stop", new List<byte>() { 60, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // SwitchLink is the only entry that passes the extra pair of constructor arguments
            // with CommandType.Send instead of Link, and here the pair is 0 and 1 rather than 0
            // and 32767. It accepts only Button objects. Like FaderLink, it passes an extra -1 to
            // the parameter constructor and then sets ModifyValue = -1 on its first parameter,
            // which needs that parameter to exist after construction.
            commands.Add(new IxvaraEvent(this, "SwitchLink", new List<byte>() { 74, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "Switch", 1, ParameterType.Byte, 1, 250, -1, ControlType.MinMax) }, CommandType.Send, 0, 1) { Parameters = { [0] = { ModifyValue = -1 } }, AllowedObjectTypes = new ObjectType[] { ObjectType.Button }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // TriggerDisable, TriggerEnable and TriggerExecute default RemoteIndex to 1 but set
            // the MinMax minimum to 0, unlike PortEnable, whose minimum is 1. All three use
            // five-byte lists with a single parameter.
            commands.Add(new IxvaraEvent(this, "TriggerDisable", new List<byte>() { 83, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "RemoteIndex", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "TriggerEnable", new List<byte>() { 82, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "RemoteIndex", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "TriggerExecute", new List<byte>() { 46, 0, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "RemoteIndex", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // TVChannel and VideoInput default to 1, with a range of 0 to 250 and four-byte lists.
            // TVChannelNext and TVChannelPrev need no parameter.
            commands.Add(new IxvaraEvent(this, "TVChannel", new List<byte>() { 39, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "TVChannel", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "TVChannelNext", new List<byte>() { 61, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "TVChannelPrev", new List<byte>() { 62, 0 }, 0, null, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });
            // This is the last entry. The list is sorted right after, so a new command can be
            // added anywhere in this block without changing the order callers receive.
            commands.Add(new IxvaraEvent(this, "VideoInput", new List<byte>() { 36, 0, 0, 0 }, 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter(2, "VideoInput", 1, ParameterType.Byte, 0, 250, ControlType.MinMax) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer } });

            // Orders the list by each command's DisplayName, through that value's CompareTo. The
            // key is whatever DisplayName reports, not the name string this method passes in.
            // List.Sort is not stable, so two commands whose display names compare equal may come
            // out in either order.
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));

            // Returns a new list of 59 commands on each call, already sorted. Later changes a
            // caller makes to it do not affect the next call.
            return commands;
        }

        /// <summary>
        /// Sets the device type.
        /// </summary>
        protected override void SetDeviceType()
        {
            // Writes the inherited deviceType field instead of returning a value, so the tag is
            // present only after this method has run.
            deviceType = DeviceProtocolType.WingsPlatinum;
        }

        /// <summary>
        /// Get ObjectArray for properties.
        /// </summary>
        /// <returns></returns>
        public override object[] Properties2ObjectArray()
        {
            // GetType() gives the runtime type, so for this class the single element is
            // "SharedLibrary.Devices.DeviceWingsPlatinum", and a subclass would report its own
            // full name. No configuration values, such as ports or addresses, go into the array.
            object[] cols = new object[] { GetType().ToString() };

            // The array always holds exactly one element, so code reading it as a table row sees a
            // single column.
            return cols;
        }
    }
}
