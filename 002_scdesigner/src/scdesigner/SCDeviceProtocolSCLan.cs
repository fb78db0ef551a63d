/*
 * Speaks UDP to LAN nodes. Each device sends through its own connected socket and receives through
 * an SCLANListener shared by all devices on the same receive port. The listener routes each
 * datagram to the device whose Address equals the sender's IPv4 address. Initialize joins or
 * creates that listener, then starts either a DMX send thread (for DMX512 in/out controllers) or a
 * half-second poll timer. The device object is the lock shared by the send thread, ProcessOutput
 * and ProcessInput. Shutdown stops everything and closes the listener once no device uses it.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SharedLibrary.Helper;

namespace scdesigner
{
	// ==================================================================
	// These are protocol classes that are use to communicate with the
	// LAN nodes and other client devices.
	// ==================================================================

    public class SCDeviceProtocolSCLan : SCDeviceProtocol
    {
        public int PortReceiving;
        Socket Transmitter;
        public long Address;
        SCLANListener listener;
        System.Threading.Timer AutoPollTimer;
        /// <summary>
        /// Outgoing channel values, which DMXSend sends whole behind a 160 command byte.
        /// </summary>
        public byte[] SendValues = new byte[512];
        /// <summary>
        /// Last channel values received from the node, filled by ProcessInput.
        /// </summary>
        public byte[] ReturnValues = new byte[512];
        public bool AutoPoll = true;
        /// <summary>
        /// Ticks of the last full values message; AutoUpdate polls only when this is older than
        /// SCSecond.Second ticks.
        /// </summary>
        long LastValueUpdate;
        Thread DMXSendThread;
        /// <summary>
        /// Set elsewhere when SendValues change, and cleared by DMXSend once they have been sent.
        /// </summary>
        public bool DMXValueChanged;

        public override void Initialize()
        {
            // Only UDP connections get a socket and listener. Other connections still start the
            // thread or timer and are marked connected.
            if (Connection.GetType() == typeof(SCUdpClient))
            {
                // Find a listener object for this port or 
                // create one if there is not one for this
                // port already.
                listener = SCDesigner.Project.FindLanListener(PortReceiving);
                if (listener == null)
                {
                    listener = new SCLANListener(PortReceiving);
                    listener.Devices = SCDesigner.add(listener.Devices, this);
                    SCDesigner.Project.SCLanListeners =
                        SCDesigner.add(SCDesigner.Project.SCLanListeners, listener);
                    listener.Open();
                }
                else if (Array.IndexOf(listener.Devices, this) == -1)
                {
                    listener.Devices = SCDesigner.add(listener.Devices, this);
                    if (listener.Devices.Length == 1)
                    {
                        listener.Open();
                    }
                }

                Transmitter = new Socket(
                    AddressFamily.InterNetwork,
                    SocketType.Dgram,
                    ProtocolType.Udp);
                IPAddress address = IPAddress.Parse(Connection.IP);
                IPEndPoint destinationPoint = new IPEndPoint(address, Connection.Port);
                // The IPv4 bytes are read as an Int32 in machine byte order, the same conversion
                // SCLANListener.ProcessInput applies to the sender, so the two values compare
                // equal.
                Address = BitConverter.ToInt32(destinationPoint.Address.GetAddressBytes(), 0);
                ((SCUdpClient)Connection).SendPort = destinationPoint.Port;
                ((SCUdpClient)Connection).ReceivePort = PortReceiving;
                Transmitter.SetSocketOption(
                    SocketOptionLevel.Socket,
                    SocketOptionName.ReceiveBuffer,
                    32768);
                Transmitter.SetSocketOption(
                    SocketOptionLevel.Socket,
                    SocketOptionName.SendBuffer,
                    32768);
                // Connecting fixes the destination, so Transmitter.Send in ProcessOutput needs no
                // endpoint.
                Transmitter.Connect(destinationPoint);
            }

            if (Connection.Controller.DeviceType == DeviceProtocolType.SCLanDMX512InOut)
            {
                DMXSendThread = new Thread(new ThreadStart(DMXSend));
                DMXSendThread.Start();
            }
            else if (AutoPoll)
            {
                // Calls AutoUpdate first after 500 ms and then every 500 ms.
                AutoPollTimer = new System.Threading.Timer(AutoUpdate, null, 500, 500);
            }

            Connection.Connected = true;
        }

        // Sends DMX messages at a regular interval when operating in output mode
        private void DMXSend()
        {
            int tick = 0;
            while (true)
            {
                // tick runs 1,2,3,4,5,0, so with nothing new to send, byte 170 goes out once every
                // six loop passes.
                tick++;
                if (tick > 5)
                {
                    tick = 0;
                }
                // The sleep is outside the lock, so ProcessInput and ProcessOutput on other threads
                // can run while it waits.
                lock (this)
                {
                    if (DMXValueChanged)
                    {
                        // 1 command byte plus 512 values makes a 513-byte message.
                        byte[] outMessage = new byte[SendValues.Length + 1];
                        outMessage[0] = 160;
                        Array.Copy(SendValues, 0, outMessage, 1, SendValues.Length);
                        Connection.Send(outMessage, true);
                        DMXValueChanged = false;
                    }
                    else if (tick == 4)
                    {
                        Connection.Send(new byte[] { 170 }, true);
                    }
                }
                // Sleeping outside the lock lets other threads send and receive between passes;
                // the interval is the controller's SendInterval in milliseconds.
                Thread.Sleep(Connection.Controller.SendInterval);
            }
        }

        public void AutoUpdate(object o)
        {
            // Sends the {160, 0} poll only if no full values message has arrived within
            // SCSecond.Second ticks, so a node that is already streaming values is not polled.
            if (DateTime.Now.Ticks >= LastValueUpdate + SCSecond.Second)
            {
                Connection.Send(new byte[] { 160, 0 }, true);
            }
        }

        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            lock (this)
            {
                if (Transmitter != null)
                {
                    // Sending under the lock keeps this send from interleaving with DMXSend and
                    // ProcessInput.
                    Transmitter.Send(bytes_out);

                    //logging
                    try
                    {
                        if (Connection.Controller.Logger != null)
                        {
                            Connection.Controller.Logger.BeginInvoke(
                                Connection.Controller.Logger.SentDelegate,
                                new object[] { bytes_out });
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while posting the log entry drops the logger, so later
                        // messages are not logged.
                        Connection.Controller.Logger = null;
                    }
                }
                // The bytes are returned unchanged.
                return bytes_out;
            }
        }

        public override void ProcessInput(byte[] received)
        {
            lock (this)
            {
                // An empty message maps to -1 and matches no case, but it is still logged.
                switch (received.Length > 0 ? received[0] : -1)
                {
                    // DMX values message
                    case 161:
                    case 166:
                        // Values start at byte 1 while the send thread runs and at byte 2
                        // otherwise. For example, a 514-byte 161 message in poll mode copies 512
                        // values from index 2.
                        if (DMXSendThread != null) //In input mode we need to offset array
                        {
                            CopyReturnValues(received, 1);
                            LastValueUpdate = System.DateTime.Now.Ticks;
                        }
                        else
                        {
                            CopyReturnValues(received, 2);
                            LastValueUpdate = System.DateTime.Now.Ticks;
                        }
                        break;
                    // Single DMX value message
                    case 163:
                        // Expects {163, channel, value}. The channel is a single byte, so only
                        // channels 0 to 255 can be set, and messages shorter than three bytes are
                        // dropped.
                        if (received.Length >= 3 && received[1] < ReturnValues.Length)
                        {
                            ReturnValues[received[1]] = received[2];
                        }
                        break;
                }

                //logging
                try
                {
                    if (Connection.Controller.Logger != null)
                    {
                        Connection.Controller.Logger.BeginInvoke(
                            Connection.Controller.Logger.ReceivedDelegate,
                            new object[] { received });
                    }
                }
                catch (Exception)
                {
                    Connection.Controller.Logger = null;
                }
            }
        }

        private void CopyReturnValues(byte[] received, int offset)
        {
            // Copies at most 512 values, and copies nothing if the message is no longer than the
            // offset.
            int count = Math.Min(received.Length - offset, ReturnValues.Length);
            if (count > 0)
            {
                Array.Copy(received, offset, ReturnValues, 0, count);
            }
        }

        public override void Shutdown()
        {
            // Each step has its own try, so a thread, timer or socket that was never created in
            // this mode does not stop the remaining steps.
            try
            {
                DMXSendThread.Abort();
                DMXSendThread = null;
            }
            catch (Exception) { }
            try
            {
                AutoPollTimer.Dispose();
                AutoPollTimer = null;
            }
            catch (Exception) { }
            try
            {
                Transmitter.Close();
                Transmitter = null;
            }
            catch (Exception) { }
            try
            {
                // The listener is shared with every device on this port, so it is closed only
                // when the last device leaves.
                listener.Devices = Array.FindAll(listener.Devices,
                    delegate(SCDeviceProtocolSCLan d) { return d != this; });
                if (listener.Devices.Length == 0)
                {
                    listener.Close();
                }
                listener = null;
            }
            catch (Exception) { }
        }
    }//class

	// ==================================================================
	// Sort of a client class that monitors a port for 
	// messages that come back from a node.
	// ==================================================================

    public class SCLANListener
    {
	    public int Port;
	    Socket Receiver;
	    Thread ReceiveThread;
	    /// <summary>
	    /// The devices sharing this port; callers swap in a new array on every add or remove.
	    /// </summary>
	    public SCDeviceProtocolSCLan[] Devices = new SCDeviceProtocolSCLan[]{};

	    public SCLANListener(int port)
	    {
		    Port = port;
	    }//func

	    public void Open()
	    {
            Receiver = new Socket(
                AddressFamily.InterNetwork,
                SocketType.Dgram,
                ProtocolType.Udp
                );
		
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, Port);
            // ReuseAddress is set before Bind, since it only affects binding.
            Receiver.SetSocketOption(
                SocketOptionLevel.Socket,
                SocketOptionName.ReuseAddress,
                1
                );
            Receiver.SetSocketOption(
                SocketOptionLevel.Socket,
                SocketOptionName.ReceiveBuffer,
                32768
                );
            Receiver.SetSocketOption(
                SocketOptionLevel.Socket,
                SocketOptionName.SendBuffer,
                32768
                );
            Receiver.Bind(ep);
		
            ReceiveThread = new Thread(new ThreadStart(Receive));
            ReceiveThread.Start();
		
	    }//func

        /// <summary>
        /// Every 10 ms, reads all queued datagrams. Exceptions are swallowed so the loop keeps
        /// running; it ends only when Close aborts the thread.
        /// </summary>
        void Receive()
        {
            while (true)
            {
                try
                {
                    while (Receiver.Available > 0)
                    {
                        // The buffer is sized from Available, and the copy below trims it to the
                        // length actually received.
                        Byte[] Buffer = new Byte[Receiver.Available];
                        // Only a placeholder; ReceiveFrom overwrites it with the actual sender.
                        EndPoint SenderEP = new System.Net.IPEndPoint(System.Net.IPAddress.Any, Port);
                        int len = Receiver.ReceiveFrom(Buffer, ref SenderEP);
                        Byte[] Buffer2 = new Byte[len];
                        Array.Copy(Buffer, Buffer2, len);
                        ProcessInput(Buffer2, (IPEndPoint)SenderEP);
                    }
                }
                catch (Exception) { }
                Thread.Sleep(10);
            }
        }//func

        public void Close()
        {
            if (ReceiveThread != null)
            {
                ReceiveThread.Abort();
                ReceiveThread = null;
            }
            if (Receiver != null)
            {
                Receiver.Close();
                Receiver = null;
            }
        }//func

        public SCDeviceProtocolSCLan FindDevice(long address)
        {
            for (int i = 0; i < Devices.Length; i++)
            {
                // The first device with the matching address wins.
                if (Devices[i].Address == address)
                {
                    return Devices[i];
                }
            }
            return null;
        }//func


        public void ProcessInput(Byte[] received, IPEndPoint sender)
        {
            try
            {
                // An unknown sender makes FindDevice return null, and the resulting exception is
                // swallowed, so the datagram is dropped.
                FindDevice(BitConverter.ToInt32(sender.Address.GetAddressBytes(), 0)).ProcessInput(received);
            }
            catch (Exception) { }
        }//func
    }//class
}//namespace
