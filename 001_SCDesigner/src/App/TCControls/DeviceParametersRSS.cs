using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings of an RSS feed device: the feed address, its format and the proxy login.
    /// </summary>
    public class DeviceParametersRSS : DeviceParameterRows, IParameterControl
    {
        private DeviceRSSFeed properties;

        public DeviceParametersRSS(DeviceRSSFeed device)
        {
            // Each setter writes into this device, which Properties returns, so the device holds
            // the values as they are entered.
            properties = device;
            AddText("Feed address", device.WebAddress, true, s => properties.WebAddress = s);
            AddCheck("RDF format", device.RDFFormat, v => properties.RDFFormat = v);
            AddText("Proxy", device.Proxy, false, s => properties.Proxy = s);
            // 0 to 65535 is the full range of a port number.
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
