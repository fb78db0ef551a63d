using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using SharedLibrary.Devices;
using SCDesigner.Helper;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings of a Global Caché iTach device: its address, typed or picked from the devices
    /// whose discovery beacons arrive while the control is shown, and its port.
    /// </summary>
    public class DeviceParametersiTach : DeviceParameterRows, IParameterControl
    {
        private DeviceITachBase properties;
        private TextBox txtIP;
        private ListBox listFound;

        public DeviceParametersiTach(DeviceITachBase device, bool enableCheckboxes)
        {
            properties = device;
            txtIP = AddText("IP address", device.IPAddress, true, s => properties.IPAddress = s);
            AddNumber("Port", 0, 65535, device.SendPort, v => properties.SendPort = (int)v);
            listFound = new ListBox();
            listFound.Size = new Size(200, 80);
            // When enableCheckboxes is false, the list still collects beacons but no device can be
            // picked from it.
            listFound.Enabled = enableCheckboxes;
            listFound.SelectedIndexChanged += delegate
            {
                if (listFound.SelectedItem != null)
                    txtIP.Text = ((Found)listFound.SelectedItem).Address.ToString();
            };
            AddRow("Devices found", listFound);
        }

        /// <summary>
        /// ListBox shows ToString, so Text is the visible line and Address is what goes into the IP
        /// box.
        /// </summary>
        private class Found
        {
            public IPAddress Address;
            public string Text;
            public override string ToString() { return Text; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Subscribing here and unsubscribing in OnHandleDestroyed keeps the two paired, even
            // when the handle is recreated.
            GlobalCacheAdaptor.Instance.BeaconReceived += Beacon_Received;
            try
            {
                // The adaptor is shared, so it is started only if it is not listening yet.
                if (!GlobalCacheAdaptor.Instance.IsListening)
                    GlobalCacheAdaptor.Instance.StartListening();
            }
            catch (Exception)
            {
                // discovery needs the beacon port; the address can still be typed
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Without this, the adaptor would keep calling into a control whose window is gone.
            GlobalCacheAdaptor.Instance.BeaconReceived -= Beacon_Received;
            base.OnHandleDestroyed(e);
        }

        private void Beacon_Received(object sender, BeaconEventArgs e)
        {
            // BeginInvoke needs a window handle, so beacons that arrive without one are dropped.
            if (!IsHandleCreated)
                return;
            // Beacons may arrive off the UI thread, so the list is changed only on the UI thread.
            BeginInvoke(new MethodInvoker(delegate
            {
                // A device sends beacons again and again, so each address is listed only once.
                foreach (Found f in listFound.Items)
                    if (f.Address.Equals(e.RemoteIP))
                        return;
                listFound.Items.Add(new Found() { Address = e.RemoteIP, Text = e.RemoteIP + " " + e.BeaconData.Model });
            }));
        }

        public IxvaraDevice Properties
        {
            get { return properties; }
        }
    }
}
