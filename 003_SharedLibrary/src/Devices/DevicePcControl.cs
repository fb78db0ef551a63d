/*
 * Defines a device that sends one trigger command over UDP to a PC-control target. By default it
 * sends to port 6161, uses receive port 0 and sends every 50 ms. Serialization and deserialization
 * add no fields of their own and leave all state to the base class. The overrides give the base
 * class the command list, the device type tag and a configuration summary for display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Properties;

namespace SharedLibrary.Devices
{
    [Serializable]
    public class DevicePCControl : IxvaraNetworkDevice, ISerializable
    {
        #region Constructor
        /// <summary>
        /// Chains to the main constructor with an empty name, a null icon and image index 0, so the
        /// same defaults apply.
        /// </summary>
        public DevicePCControl()
            : this("", null, 0) { }

        public DevicePCControl(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
            Protocol = DeviceSocketType.UDP;
            SendPort = 6161;
            ReceivePort = 0;
            // DEFAULT SEND INTERVAL
            SendInterval = 50;
        }
        #endregion
        /// <summary>
        /// Restores nothing of its own, matching GetObjectData, which writes only the base class
        /// data.
        /// </summary>
        protected DevicePCControl(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        public override IxvaraDevice Clone()
        {
            // Copies address, send port, interval and base fields; Protocol and ReceivePort come
            // from the constructor defaults instead of from this instance.
            return new DevicePCControl(name, icon, imageIndex)
            {
                description = this.description,
                displayName = this.displayName,
                isActive = this.isActive,
                IPAddress = this.IPAddress,
                SendPort = this.SendPort,
                SendInterval = this.SendInterval
            };
        }

        /// <summary>
        /// Identity is the IP address and send port only, so two devices with different names but
        /// the same address and port compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is DevicePCControl)
            {
                DevicePCControl castOther = (DevicePCControl)other;
                if (this.IPAddress == castOther.IPAddress &&
                    this.SendPort == castOther.SendPort)
                {
                    return true;
                }
            }
            return false;
        }
        #region Command
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            // Builds one send event whose byte payload begins 46,0,0,0,0, with a single Byte
            // parameter named Index limited to 0..250 by a min/max control.
            List<IxvaraCommand> toReturn = new List<IxvaraCommand>();
            // 46 00 00 00 00 
            IxvaraCommand command = new IxvaraEvent(this, "PcTriggerExecute",
                new List<byte>() {46, 0, 0, 0, 0 },
                0,
                new List<IxvaraCommandParameter>() {
                    new IxvaraCommandParameter(2, "Index", 0, ParameterType.Byte, 0, 250, ControlType.MinMax) },
                CommandType.Send);
            // Restricts where the command can be attached: only buttons, labels and media objects.
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Media };
            command.AllowedTriggerTypes = new CommandTrigger[] {
                CommandTrigger.OnButtonDown,
                CommandTrigger.OnButtonUp,
                CommandTrigger.OnClick,
                CommandTrigger.OnDoubleClick,
                CommandTrigger.OnExit,
                CommandTrigger.OnHoldDown,
                CommandTrigger.OnLoad,
                CommandTrigger.OnSpecialValue,     
                CommandTrigger.OnTimer    
            };

            // With only this one command in the list, the display-name sort leaves the order as it
            // is.
            toReturn.Add(command);
            // sort them based on display name
            toReturn.Sort(delegate(IxvaraCommand c1, IxvaraCommand c2) { return c1.DisplayName.CompareTo(c2.DisplayName); });
            return toReturn;
        }
        #endregion
        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.SCPCControl;
        }

        #region Interface
        /// <summary>
        /// Exports only the runtime type name, e.g. "SharedLibrary.Devices.DevicePCControl".
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            return new object[] {
                this.GetType().ToString()
            };
        }

        /// <summary>
        /// Protocol is reported as the literal "UDP" whatever the Protocol property holds; an
        /// interval of 50 appears as "50 ms".
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            return new Dictionary<string, string>() { 
                { "Protocol", "UDP" },
                { "IP", IPAddress },
                { "Port", this.SendPort.ToString() },
                { "Send interval", this.SendInterval.ToString() + " ms" }
            };
        }
        #endregion
    }
}
