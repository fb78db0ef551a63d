using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings of a network device: IP address, send and receive port and send interval.
    /// </summary>
    public class DeviceParametersIPPortInterval : DeviceParameterRows, IParameterControl
    {
        private IxvaraNetworkDevice properties;

        public DeviceParametersIPPortInterval(IxvaraNetworkDevice device)
        {
            properties = device;
            AddText("IP address", device.IPAddress, true, s => properties.IPAddress = s);
            // Ports are limited to 0..65535.
            AddNumber("Send port", 0, 65535, device.SendPort, v => properties.SendPort = (int)v);
            AddNumber("Receive port", 0, 65535, device.ReceivePort, v => properties.ReceivePort = (int)v);
            // Up to 600000 ms, that is 10 minutes.
            AddNumber("Send interval (ms)", 0, 600000, device.SendInterval, v => properties.SendInterval = (int)v);
        }

        /// <summary>
        /// The device that the fields write into.
        /// </summary>
        public IxvaraDevice Properties
        {
            get { return properties; }
        }
    }
}
