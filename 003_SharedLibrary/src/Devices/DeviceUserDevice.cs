using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Device of the user, reached over TCP, UDP or a serial port. Its commands are ASCIIOut and the
    /// functions of its driver file (.ptd). The Reconnect settings tell how a TCP connection is
    /// renewed.
    /// </summary>
    [Serializable]
    public class DeviceUserDevice : IxvaraNetworkAndRS232Device, ISerializable
    {
        private string driverFilename = "";

        private string driverName = "";

        /// <summary>
        /// DriverEdited is never written in GetObjectData, so it is false after loading. Clone
        /// copies it, though.
        /// </summary>
        private bool driverEdited;

        private int reconnectInterval;

        private bool reconnectBeforeUsage;

        /// <summary>
        /// 500 is also the fallback when a saved device lacks this value; keep both in step.
        /// </summary>
        private int reconnectBeforeUsageWaitTime = 500;

        private bool reconnectAfterUsage;

        public DeviceUserDevice()
            : this("", null, 0) { }

        public DeviceUserDevice(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        /// <summary>
        /// Each value is read in its own try, so a device saved without one of these keys still
        /// loads. The missing values fall back to the same defaults as the field initializers.
        /// </summary>
        protected DeviceUserDevice(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                driverFilename = info.GetString("DriverFilename");
            }
            catch
            {
                driverFilename = "";
            }
            try
            {
                driverName = info.GetString("DriverName");
            }
            catch
            {
                driverName = "";
            }
            try
            {
                reconnectInterval = info.GetInt32("ReconnectInterval");
            }
            catch
            {
                reconnectInterval = 0;
            }
            try
            {
                reconnectBeforeUsage = info.GetBoolean("ReconnectBeforeUsage");
            }
            catch
            {
                reconnectBeforeUsage = false;
            }
            try
            {
                reconnectBeforeUsageWaitTime = info.GetInt32("ReconnectBeforeUsageWaitTime");
            }
            catch
            {
                reconnectBeforeUsageWaitTime = 500;
            }
            try
            {
                reconnectAfterUsage = info.GetBoolean("ReconnectAfterUsage");
            }
            catch
            {
                reconnectAfterUsage = false;
            }
        }

        /// <summary>
        /// These keys must match the ones read in the deserialization constructor, or the values
        /// are lost on the next load.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("DriverFilename", driverFilename);
            info.AddValue("DriverName", driverName);
            info.AddValue("ReconnectInterval", reconnectInterval);
            info.AddValue("ReconnectBeforeUsage", reconnectBeforeUsage);
            info.AddValue("ReconnectBeforeUsageWaitTime", reconnectBeforeUsageWaitTime);
            info.AddValue("ReconnectAfterUsage", reconnectAfterUsage);
        }

        public string DriverFilename
        {
            get { return driverFilename; }
            set { driverFilename = value; }
        }

        public string DriverName
        {
            get { return driverName; }
            set { driverName = value; }
        }

        /// <summary>
        /// Set when the driver file was changed, so that the commands in use are updated from it.
        /// </summary>
        public bool DriverEdited
        {
            get { return driverEdited; }
            set { driverEdited = value; }
        }

        public int ReconnectInterval
        {
            get { return reconnectInterval; }
            set { reconnectInterval = value; }
        }

        public bool ReconnectBeforeUsage
        {
            get { return reconnectBeforeUsage; }
            set { reconnectBeforeUsage = value; }
        }

        public int ReconnectBeforeUsageWaitTime
        {
            get { return reconnectBeforeUsageWaitTime; }
            set { reconnectBeforeUsageWaitTime = value; }
        }

        public bool ReconnectAfterUsage
        {
            get { return reconnectAfterUsage; }
            set { reconnectAfterUsage = value; }
        }

        public override IxvaraDevice Clone()
        {
            return new DeviceUserDevice(name, icon, imageIndex)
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
                StopBits = StopBits,
                DriverFilename = DriverFilename,
                DriverName = DriverName,
                DriverEdited = DriverEdited,
                ReconnectInterval = ReconnectInterval,
                ReconnectBeforeUsage = ReconnectBeforeUsage,
                ReconnectBeforeUsageWaitTime = ReconnectBeforeUsageWaitTime,
                ReconnectAfterUsage = ReconnectAfterUsage
            };
        }

        protected override void SetDeviceType()
        {
            // User devices are stored as Raw (0).
            deviceType = DeviceProtocolType.Raw;
        }

        /// <summary>
        /// ASCIIOut is always present. The driver file's functions are added only when a filename
        /// is set and LoadFromFile returns a driver; otherwise ASCIIOut stands alone. The file is
        /// read again on every call.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // The whole template is the single placeholder xxx, so the text given by the user is
            // what is sent.
            commands.Add(new IxvaraEvent(this, "ASCIIOut", new List<byte>(Encoding.ASCII.GetBytes("xxx")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("xxx", "Zeichenkette", "", ParameterType.String, -255, -255, 0) }, CommandType.Send) { Description = "Gibt eine Zeichenkette an das Gerät aus" });
            // The functions of the driver file become further commands.
            if (driverFilename != null && driverFilename != "")
            {
                SerialDriver driver = SerialDriver.LoadFromFile(driverFilename);
                if (driver != null)
                {
                    commands.AddRange(driver.GenerateEvents());
                }
            }
            // Sorting by DisplayName mixes the driver commands and ASCIIOut into one alphabetical
            // list.
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// A UserDevice can also use SerialOverUDP, which falls to the network branch because only
        /// Serial counts as serial here.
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
