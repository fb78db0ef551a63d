/*
 * Models a network device that uses TCP on port 4998 for both sending and receiving. Cloning
 * carries these settings over with the descriptive fields, and serialization is left entirely to
 * the base class. Equality, the display string and the configuration dictionary all rely on IP
 * address and send port.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using SharedLibrary.Code;
using System.Runtime.Serialization;

namespace SharedLibrary.Devices
{
    [Serializable()]
    public class DeviceITachBase : IxvaraNetworkDevice, ISerializable
    {
        /// <summary>
        /// Passes an empty name, no icon and image index zero, so this form still gets the TCP and
        /// port defaults.
        /// </summary>
        public DeviceITachBase()
            : this("", null, 0)
        {
        }
        
        public DeviceITachBase(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
            Protocol = DeviceSocketType.TCP;
            ReceivePort = SendPort = 4998;
        }

        // Method to be implemented by concrete subclasses:
        protected override void SetDeviceType() { }

        // Overrides of class methods:
        public override IxvaraDevice Clone()
        {
            // Protocol and ports are copied explicitly because the new instance's constructor
            // would otherwise reset them to TCP and 4998.
            return new DeviceITachBase(name, icon, imageIndex) { description = description, displayName = displayName, isActive = isActive, Protocol = Protocol, ReceivePort = ReceivePort, SendPort = SendPort };
        }

        // Support serialization through ISerializable interface:
        protected DeviceITachBase(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            return new List<IxvaraCommand>();
        }

        public override string ToString()
        {
            return this.DisplayName + ": " + this.IPAddress + ":" + this.SendPort + "(" + Protocol.ToString() + ")" + IsActiveString;
        }

        #region New methods

        public override object[] Properties2ObjectArray()
        {
            return new object[] { this.GetType().ToString() };
        }

        public override bool Equals(object obj)
        {
            if (obj is DeviceITachBase)
            {
                DeviceITachBase other = (DeviceITachBase)obj;

                // Devices are equal only when device type, IP address and send port all match, so
                // name, receive port and protocol are ignored.
                if (other.deviceType == this.deviceType)
                    if (other.IPAddress == this.IPAddress)
                        if (other.SendPort == this.SendPort)
                            return true;
            }

            return false;
        }

        public override Dictionary<string, string> GetConfigurationInfo()
        {
            // Protocol is always reported as the literal TCP rather than read from the Protocol
            // property.
            return new Dictionary<string, string>() { { "Protocol", "TCP" },
                                                      { "IP address", IPAddress },
                                                      { "Port", SendPort.ToString() }
            };
        }

        #endregion
    }
}
