using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Base of the three master controller models (Lite, 4 and 16), reached over the network or a
    /// serial port.
    /// </summary>
    [Serializable]
    public abstract class DeviceMasterBase : IxvaraNetworkAndRS232Device, ISerializable
    {
        public DeviceMasterBase()
            : this("", null, 0) { }

        public DeviceMasterBase(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceMasterBase(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// The serial branch applies only to Serial (and its RS232 alias). SerialOverUDP is a
        /// different value, so it gets the network branch. Each branch adds distinct keys, so Add
        /// never meets a duplicate.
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
                // Protocol.ToString() may give an alias name such as Tcp or LANTCP, since aliases
                // share one value.
                configurationInfo.Add("Protocol", Protocol.ToString());
                configurationInfo.Add("IP", IPAddress);
                configurationInfo.Add("Port", SendPort.ToString());
                // SendInterval is shown in milliseconds, e.g. 100 becomes "100 ms".
                configurationInfo.Add("Send interval", SendInterval.ToString() + " ms");
            }
            return configurationInfo;
        }
    }
}
