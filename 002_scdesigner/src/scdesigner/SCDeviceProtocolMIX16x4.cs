/*
 * Talks to a MIX16x4 unit over an existing connection. Initialize marks the connection as
 * connected, asks the unit for the parameters of each configured zone and its channels, and then
 * starts a thread that sends a one-byte keep-alive every five seconds while the connection stays
 * connected. Outgoing four-byte payloads are wrapped in a seven-byte frame with a trailing
 * checksum. Incoming frames carrying command 8 are decoded as channel or zone parameter replies,
 * chosen by frame length, and posted to the UI thread through the project's MIX16x4 delegate.
 * Shutdown stops the keep-alive thread.
 */
using System.Threading;
using System;


namespace scdesigner
{
    public class SCDeviceProtocolMIX16x4 : SCDeviceProtocol
    {
        /// <summary>
        /// Start byte at index 0 of every frame; ProcessInput also tests index 0 against it.
        /// </summary>
        const byte BYTE_STX = (byte)2;
        /// <summary>
        /// Device byte placed at index 1 of every outgoing frame.
        /// </summary>
        const byte BYTE_DEV = (byte)1;
        /// <summary>
        /// Tick count of the most recent frame built by write_message.
        /// </summary>
        long LastSend;
        Thread ThreadAliveSend;

        public override void Initialize() 
        {
            Connection.Connected = true;
            if (SCDesigner.Project != null)
            {
                // Each entry ZonChas[i] lists the channel numbers of zone i; the index i itself is
                // sent as the zone byte, so Convert.ToByte throws once a zone index or channel
                // number exceeds 255.
                int[][] ZonChas = SCDesigner.Project.MIX16x4ZonChas;
                if (ZonChas != null)
                {
                    for (int i = 0; i < ZonChas.Length; i++)
                    {
                        // Channel byte 16 is requested once per zone before the zone's listed
                        // channels; it lies outside the 0 to 15 channel range SCMIX16x4 declares.
                        InvokeReadParameters(Convert.ToByte(i), (byte)16);
                        // Requests are spaced 50 ms apart, so a project with 4 zones of 16
                        // channels each spends about 68 × 50 ms = 3.4 s here before the keep-alive
                        // thread starts.
                        Thread.Sleep(50);
                        for (int j = 0; j < ZonChas[i].Length; j++)
                        {
                            InvokeReadParameters(Convert.ToByte(i),Convert.ToByte(ZonChas[i][j]));
                            Thread.Sleep(50);
                        }
                    }
                }
            }

            ThreadAliveSend = new Thread(new ThreadStart(SendALiveMessage));
            ThreadAliveSend.Priority = ThreadPriority.BelowNormal;
            ThreadAliveSend.Start();
        }
        /// <summary>
        /// Loop runs until Connection.Connected turns false, which it checks only after each
        /// five-second sleep.
        /// </summary>
        void SendALiveMessage()
        {
            while (Connection.Connected)
            {
                    // A single zero byte; as a one-byte array it would pass through write_message
                    // unchanged.
                    Connection.Send(new byte[] { 0 }, false);

                Thread.Sleep(5000);
            }
        }
        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            return write_message(bytes_out);
        }
        /// <summary>
        /// Wraps only four-byte payloads; any other length is returned as is. Example: {0, 3, 8, 0}
        /// gives checksum 3 + 0 + 3 + 8 + 0 = 14 and the frame {2, 1, 0, 3, 8, 0, 14}. The sum is
        /// an int, and the byte cast keeps its low eight bits, so a sum of 300 becomes 44.
        /// </summary>
        byte[] write_message(byte[] bytes_out)
        {
            if (bytes_out.Length == 4)
            {
                byte[] bytes_return = new byte[7];
                int checksum = 0x03 + bytes_out[0] + bytes_out[1] + bytes_out[2] + bytes_out[3];
                bytes_return[0] = BYTE_STX;
                bytes_return[1] = BYTE_DEV;
                bytes_return[2] = bytes_out[0];
                bytes_return[3] = bytes_out[1];
                bytes_return[4] = bytes_out[2];
                bytes_return[5] = bytes_out[3];
                bytes_return[6] = (byte)checksum;

                LastSend = DateTime.Now.Ticks;
                return bytes_return;
            }
            return bytes_out;
        }
        public override void ProcessInput(byte[] bytes_out)
        {
            // Frames need at least seven bytes and the start byte first; the command is read from
            // index 4, and other commands fall through the switch.
            if (bytes_out.Length > 6 &&
            bytes_out[0] == BYTE_STX)
            {
                byte Command = bytes_out[4];
                switch (Command)
                {
                    case 8:
                        // A 10-byte reply is a channel reply: zone at index 2, channel at index 3,
                        // then gain, fader, bass and treble at indexes 5 to 8.
                        if (bytes_out.Length == 10)
                        {
                            ProcessReadParametersChannel(bytes_out[2], bytes_out[3], bytes_out[5], bytes_out[6], bytes_out[7], bytes_out[8]);
                        }
                        // A 14-byte reply is a zone reply: zone at index 2, five values at indexes
                        // 5 to 9, and the last value at index 12; indexes 3, 10 and 11 are not
                        // passed on.
                        if (bytes_out.Length == 14)
                        {
                            ProcessReadParametersZone(bytes_out[2], bytes_out[5], bytes_out[6], bytes_out[7], bytes_out[8], bytes_out[9], bytes_out[12]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Posts to the UI thread with BeginInvoke, passing the index of this connection's
        /// controller in Project.Connections (-1 if absent) and a six-byte array; the zone reply
        /// sends seven bytes, and that length is the only difference between the two payloads.
        /// </summary>
        void ProcessReadParametersChannel(byte ZON, byte CHA, byte GAIN, byte FADER, byte BASS, byte TREBLE)
        {
            try
            {
                if (SCDesigner.Project != null)
                {
                    SCDesigner.App.BeginInvoke(SCDesigner.Project.ProcessMIX16x4ParameterDelegate, new object[] { Array.IndexOf(SCDesigner.Project.Connections, Connection.Controller),
                        new byte[] { ZON, CHA, GAIN, FADER, BASS, TREBLE } });
                }
            }
            catch (Exception)
            { }
        }

        void ProcessReadParametersZone(byte ZON, byte VOL, byte ZBASS, byte ZTREBLE, byte LINCS, byte BALCS, byte EXPCS)
        {
            try
            {
                if (SCDesigner.Project != null)
                {
                    SCDesigner.App.BeginInvoke(SCDesigner.Project.ProcessMIX16x4ParameterDelegate, new object[] { Array.IndexOf(SCDesigner.Project.Connections, Connection.Controller),
                        new byte[] { ZON, VOL, ZBASS, ZTREBLE, LINCS, BALCS, EXPCS } });
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Aborts the keep-alive thread without clearing Connection.Connected; if Initialize never
        /// ran, the null reference is caught and ignored.
        /// </summary>
        public override void Shutdown()
        {
            try
            {
                ThreadAliveSend.Abort();
                ThreadAliveSend = null;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Command byte 8 is the one ProcessInput handles, so replies to this request come back
        /// through case 8.
        /// </summary>
        void InvokeReadParameters(byte ZON, byte CHA)
        {
            Connection.Send(write_message(new byte[] { ZON, CHA, 8, 0 }), false);
        }

    }
}
