/*
 * Defines an iTach relay device that talks TCP with both ports set to 4998 and offers one send
 * command for setting a relay output. Serialization passes straight through to the base class,
 * Clone rebuilds the device from selected fields, and CreateCommandsCollection supplies the
 * device's single command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using System.Runtime.Serialization;

namespace SharedLibrary.Devices
{
    [Serializable()]
    public class DeviceITachRelay : DeviceITachBase, ISerializable
    {
        public DeviceITachRelay() : this("", null, 0) { }

        public DeviceITachRelay(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
            Protocol = DeviceSocketType.TCP;
            ReceivePort = SendPort = 4998;
        }

        /// <summary>
        /// Restores only what the base constructor reads, so the TCP and 4998 defaults of the main
        /// constructor are not applied on this path.
        /// </summary>
        protected DeviceITachRelay(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Writes no fields of its own, which matches the deserialization constructor reading
            // none.
            base.GetObjectData(info, ctxt);
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.iTachRelay;
        }

        public override IxvaraDevice Clone()
        {
            // ReceivePort and Protocol are not copied, so the clone gets TCP and 4998 from the
            // constructor whatever the source holds.
            return new DeviceITachRelay(name, icon, imageIndex) { description = description, displayName = displayName, isActive = isActive, IPAddress = IPAddress, SendPort = SendPort };
        }

        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            var collection = new List<IxvaraCommand>();

            IxvaraCommand c;
            // OutputRelay is limited to 1–3 and Value to 0–1 through MinMax controls.
            c = new IxvaraEvent(this, "SetChannelValue", new List<byte> { 1, 0, 0 }, 0, new List<IxvaraCommandParameter> { new IxvaraCommandParameter(1, "OutputRelay", 1, ParameterType.Byte, 1, 3, ControlType.MinMax), new IxvaraCommandParameter(2, "Value", 0, ParameterType.Byte, 0, 1, ControlType.MinMax) }, CommandType.Send);
            ((IxvaraEvent)c).AllowedObjectTypes = new ObjectType[]{ ObjectType.Button, ObjectType.Media, ObjectType.Label };
            ((IxvaraEvent)c).AllowedTriggerTypes = new CommandTrigger[]{ CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnTimer, CommandTrigger.OnChange };
            // The list always holds exactly this one command.
            collection.Add(c);
            return collection;
        }
    }
}
