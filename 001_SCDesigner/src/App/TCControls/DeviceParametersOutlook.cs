using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings of an Outlook calendar device: profile, folder, refresh rate and which
    /// appointments are read.
    /// </summary>
    public class DeviceParametersOutlook : DeviceParameterRows, IParameterControl
    {
        private DeviceOutlookCalendar properties;

        public DeviceParametersOutlook(DeviceOutlookCalendar device)
        {
            // Every setter below writes into this device, which Properties returns.
            properties = device;
            AddText("Profile", device.Profile, false, s => properties.Profile = s);
            AddPassword("Password", device.Password, s => properties.Password = s);
            AddText("Subfolder", device.Subfolder, false, s => properties.Subfolder = s);
            // 1 to 1440 minutes allows at most one refresh a day (24 × 60).
            AddNumber("Refresh (minutes)", 1, 1440, device.RefreshRateInMinutes, v => properties.RefreshRateInMinutes = (int)v);
            // The minimum of 0 keeps this and the later uint casts from getting a negative value.
            // 3650 days is about ten years.
            AddNumber("Days ahead", 0, 3650, device.DaysInFuture, v => properties.DaysInFuture = (uint)v);
            AddCheck("Filter by minutes", device.UseMinutesFilter, v => properties.UseMinutesFilter = v);
            // 100000 minutes is a little over 69 days.
            AddNumber("Minutes before begin", 0, 100000, device.MinutesFilterValue, v => properties.MinutesFilterValue = (uint)v);
            AddNumber("Minutes after begin", 0, 100000, device.MinutesFilterValueAfterBegin, v => properties.MinutesFilterValueAfterBegin = (uint)v);
            AddCheck("Save appointments locally", device.SaveAppointmentsLocally, v => properties.SaveAppointmentsLocally = v);
        }

        public IxvaraDevice Properties
        {
            get { return properties; }
        }
    }
}
