using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings of a mail device: mail server (host and port), login and sender address.
    /// </summary>
    public class DeviceParametersEMail : DeviceParameterRows, IParameterControl
    {
        private DeviceEMail properties;

        public DeviceParametersEMail(DeviceEMail device)
        {
            properties = device;
            AddText("Mail server", device.Host, true, s => properties.Host = s);
            // The port is kept and checked as text only: required, with no range.
            AddText("Port", device.Port, true, s => properties.Port = s);
            AddText("User name", device.Username, false, s => properties.Username = s);
            // The password is optional.
            AddPassword("Password", device.Password, s => properties.Password = s);
            AddText("Sender address", device.From, true, s => properties.From = s);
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
