using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings of a web resource device: proxy and login for its requests.
    /// </summary>
    public class DeviceParametersWebResource : DeviceParameterRows, IParameterControl
    {
        private DeviceWebResource properties;

        public DeviceParametersWebResource(DeviceWebResource device)
        {
            // Each setter writes into this device, which Properties returns. The rows are the same
            // as the proxy and login rows of the RSS editor.
            properties = device;
            AddText("Proxy", device.Proxy, false, s => properties.Proxy = s);
            // 0 to 65535 covers every port number.
            AddNumber("Proxy port", 0, 65535, device.Port, v => properties.Port = (int)v);
            AddCheck("Login required", device.AuthentificationRequired, v => properties.AuthentificationRequired = v);
            AddText("User name", device.Username, false, s => properties.Username = s);
            AddPassword("Password", device.Password, s => properties.Password = s);
        }

        public IxvaraDevice Properties
        {
            get { return properties; }
        }
    }
}
