/*
 * Listens for device discovery beacons on a UDP multicast group and keeps an optional TCP
 * connection to one chosen device. StartListening joins the group and starts an asynchronous
 * receive chain in HandleBeaconData, which decodes each datagram, parses it with
 * GlobalCacheBeacon.Parse and passes valid beacons to OnBeaconReceived. OnBeaconReceived raises
 * BeaconReceived and, when the beacon's UUID equals PreferredDeviceUUID and no device socket is
 * open, calls ConnectToDevice. That opens TCP port 4998, keeps a writer for sending commands and
 * sends an initial command. Changing PreferredDeviceUUID drops the current socket so a beacon from
 * the new device can connect again.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Text;
using System.IO;
namespace SCDesigner.Helper {
    public class GlobalCacheAdaptor {
        /// <summary>
        /// The constructor is private, so this static field is the only instance callers can use.
        /// </summary>
        public static readonly GlobalCacheAdaptor Instance = new GlobalCacheAdaptor();
        Socket _multicastListener;
        string _preferredDeviceID;
        IPAddress _deviceAddress;

        Socket _deviceSocket;
        StreamWriter _deviceWriter;

        private GlobalCacheAdaptor() {
        }
        /// <summary>
        /// This turns true after the first StartListening call, which is the only shown code that
        /// assigns the listener.
        /// </summary>
        public bool IsListening => _multicastListener != null;

        void HandleData(IAsyncResult ar) {
            try {
                ar.ToString();
            } catch {
            }
        }

        public void StartListening() {
            // A repeated StartListening closes the previous socket first, so the new Bind to port
            // 9131 does not compete with it. Close errors are ignored.
            if (_multicastListener != null) {
                try {
                    _multicastListener.Close();
                } catch {
                }
            }
            _multicastListener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _multicastListener.Bind(new IPEndPoint(IPAddress.Any, 9131));
            // A multicast time-to-live of 1 keeps any multicast this socket sends on the local
            // subnet.
            _multicastListener.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 1);
            // IPAddress.Any as the local interface lets the system choose which interface joins
            // the group.
            MulticastOption multicastOption = new MulticastOption(IPAddress.Parse("239.255.250.250"), IPAddress.Any);
            _multicastListener.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, multicastOption);
            byte[] buffer = new byte[512];
            EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
            // This starts the receive chain. HandleBeaconData starts each later receive, so no
            // loop is needed here.
            _multicastListener.BeginReceiveFrom(buffer, 0, buffer.Length, SocketFlags.None, ref remoteEP, new AsyncCallback(HandleBeaconData), buffer);
        }

        /// <summary>
        /// The buffer travels as AsyncState so each follow-up receive reuses it. Each follow-up
        /// receive is handled by its callback, which also runs when it completes at once.
        /// </summary>
        void HandleBeaconData(IAsyncResult ar) {
            int size;
            try {
                byte[] buffer = (byte[])ar.AsyncState;
                EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                int input = _multicastListener.EndReceiveFrom(ar, ref remoteEP);
                size = input;
                // Only the bytes actually received are decoded. Parse returns null for datagrams
                // without the expected prefix, and those are skipped without raising an event.
                GlobalCacheBeacon beacon = GlobalCacheBeacon.Parse(Encoding.ASCII.GetString(buffer, 0, size));
                if (beacon != null) {
                    OnBeaconReceived(((IPEndPoint)remoteEP).Address, beacon);
                }
                _multicastListener.BeginReceiveFrom(buffer, 0, buffer.Length, SocketFlags.None, ref remoteEP, new AsyncCallback(HandleBeaconData), buffer);
            } catch {
                // After any failure in the receive or parse step, a new buffer and endpoint start
                // a new receive so listening continues. If that restart also throws, the chain
                // ends with no error reported.
                try {
                    byte[] numArray = new byte[512];
                    EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                    _multicastListener.BeginReceiveFrom(numArray, 0, numArray.Length, SocketFlags.None, ref remoteEP, new AsyncCallback(HandleBeaconData), numArray);
                } catch {
                }
            }
        }

        public event BeaconEventHandler BeaconReceived;
        protected virtual void OnBeaconReceived(IPAddress remoteIP, GlobalCacheBeacon beaconData) {
            // Both conditions are needed. For example, before PreferredDeviceUUID is set it is
            // null, and UUID returns "" when the field is missing, so no beacon matches. Once a
            // socket is open, repeated beacons from the same device do not reconnect.
            if (beaconData.UUID == _preferredDeviceID && _deviceSocket == null) {
                ConnectToDevice(remoteIP);
            }
            // The null check skips raising the event when there are no subscribers.
            if (BeaconReceived != null) {
                BeaconReceived(this, new BeaconEventArgs(remoteIP, beaconData));
            }
        }

        #region Device Communication
        /// <summary>
        /// Setting the current value again does nothing. A new value closes and clears the device
        /// socket, which lets the next matching beacon pass the check in OnBeaconReceived.
        /// </summary>
        public string PreferredDeviceUUID { get => _preferredDeviceID; set {
            if (value == _preferredDeviceID)
                return;
            _preferredDeviceID = value;
            if (_deviceSocket !=null)
            {
                try
                {
                    _deviceSocket.Close();
                } catch
                {
                }
                _deviceSocket = null;
            }
        }
        }

        public void ConnectToDevice(IPAddress address) {
            // Any existing connection is closed before the new one replaces it.
            if (_deviceSocket != null)
                _deviceSocket.Close();
            try
            {
                _deviceSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // This is a blocking connect, so it runs on the calling thread, which can be the
                // beacon receive callback.
                _deviceSocket.Connect(new IPEndPoint(address, 4998));
                _deviceAddress = address;
                NetworkStream networkStream = new NetworkStream(_deviceSocket);
                StreamReader reader = new StreamReader(networkStream);
                StreamWriter writer = new StreamWriter(networkStream);
                // Each command ends with a carriage return. AutoFlush sends each WriteLine at
                // once, without waiting for the buffer to fill.
                writer.NewLine = "\r";
                writer.AutoFlush = true;
                _deviceWriter = writer;
                writer.WriteLine("getdevices");
                // On success this return skips the cleanup below. Any exception falls through to
                // DisconnectFromDevice, which clears the socket, writer and address.
                return;
            } catch {
            }
            DisconnectFromDevice();
        }

        public void DisconnectFromDevice()
        {
            if (_deviceSocket != null) {
                try {
                    _deviceSocket.Close();
                } catch {
                }
                _deviceSocket = null;
            }
            _deviceWriter = null;
            _deviceAddress = null;
        }

        /// <summary>
        /// This reconnects to the last address that connected successfully. It does nothing when no
        /// address is stored and ignores errors.
        /// </summary>
        void ReconnectToDevice(object state) {
            try {
                if (_deviceAddress != null)
                    ConnectToDevice(_deviceAddress);
            } catch {
            }
        }

        #endregion
    }
}
