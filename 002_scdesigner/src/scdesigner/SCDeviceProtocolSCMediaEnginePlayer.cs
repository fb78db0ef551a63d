/*
 * Frames outgoing data and parses incoming data for a device link, and keeps the connection's
 * Connected flag in step with a heartbeat. Outgoing frames are START_BYTE, a length byte, the data
 * with SPECIAL_BYTE escapes, and STOP_BYTE. ProcessInput picks one of three parsers by the shape
 * of the buffer, and frames whose flag is 0x28 reach FinalizeInputProcessing and refresh
 * LastAliveTimestamp. Initialize starts two background loops: one sends MESSAGE_ALIVE and the
 * other compares LastAliveTimestamp with the clock every 250 ms. Shutdown aborts both loops, so
 * Initialize has to run first.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;

namespace scdesigner
{	
	public class SCDeviceProtocolSCMediaEnginePlayer : SCDeviceProtocol
	{
		/// <summary>
		/// write_message sizes its output buffer from this value: 100 * 2 + 2 gives 202 bytes.
		/// </summary>
		public const int MAX_MESSAGE_BYTES = 100;
		/// <summary>
		/// 0xFF opens a frame and 0xFE closes it, and 0xFD marks that the next byte was XORed with
		/// 0x80, so none of the three appear raw inside data; for example, 0xFF in data goes out as
		/// 0xFD 0x7F.
		/// </summary>
		public const byte START_BYTE = 0xFF;
		public const byte STOP_BYTE = 0xFE;
		public const byte SPECIAL_BYTE = 0xFD;
        /// <summary>
        /// Clock time, in DateTime ticks, of the last sign of life; the input paths write it and
        /// CheckForAliveMessage reads it on its own thread.
        /// </summary>
        private long LastAliveTimestamp;
        /// <summary>
        /// Heartbeat payload sent every 250 ms; read as a little-endian 16-bit value it is 0x0028,
        /// the flag that FinalizeInputProcessing treats as an alive answer.
        /// </summary>
        private byte[] MESSAGE_ALIVE = new byte[2] { 0x28, 0x00 };
        /// <summary>
        /// Parser state that survives between ProcessInput calls, so the byte-wise parser can
        /// finish a frame that is split over several buffers.
        /// </summary>
        private short msg_flag;
        private int msg_length;
        private byte[] msg_body;
        private byte msg_remote_index;
        private byte msg_text_flag;
        private int body_bytes;
        private bool msg_ok;
        private string msg_filename;
        private MediaEnginePlayerReadMode msg_read_mode;
        /// <summary>
        /// Both loops are background threads, so they do not keep the process alive; they run until
        /// Shutdown aborts them.
        /// </summary>
        public override void Initialize()
        {
            ThreadAliveSend = new Thread(new ThreadStart(this.SendALiveMessage));
            ThreadAliveSend.Priority = ThreadPriority.BelowNormal;
            ThreadAliveSend.IsBackground = true;
            ThreadAliveSend.Start();
            ThreadAliveCheck = new Thread(new ThreadStart(this.CheckForAliveMessage));
            ThreadAliveCheck.Priority = ThreadPriority.BelowNormal;
            ThreadAliveCheck.IsBackground = true;
            ThreadAliveCheck.Start();
        }
        /// <summary>
        /// Scratch fields used only by write_message; the loop variable i in ProcessInput shadows
        /// the field i.
        /// </summary>
        private byte write_byte;
        private long bytes;
        private byte[] send_data;
        private long send_bytes;
        private long message_bytes;
        private long i;
        /// <summary>
        /// A buffer over 10 bytes whose little-endian 16-bit value at offset 2 is 0x4D goes to the
        /// text branch, and a buffer of 1 to 9 bytes that starts with 0xFF and ends with 0xFE is
        /// read as one unescaped frame. Anything else, including a buffer of exactly 10 bytes,
        /// feeds the byte-wise state machine.
        /// </summary>
        public override void ProcessInput(byte[] bytes_in)
        {
            if (bytes_in.Length > 10 && BitConverter.ToInt16(bytes_in, 2) == 0x4D)
            {
                // Sets the alive time 20,000,000 ticks (2 s) past now, so with the 1 s limit in
                // CheckForAliveMessage the link stays marked as connected for about 3 s after this
                // message.
                LastAliveTimestamp = DateTime.Now.Ticks + 20000000L;
                this.msg_length = bytes_in[1];
                // Rejects a length under 4 and a name that would run past the buffer; for example,
                // a 20-byte buffer allows msg_length up to 17, which is a 13-byte name starting at
                // offset 6.
                if (this.msg_length < 4 || this.msg_length - 4 > bytes_in.Length - 7)
                {
                    return;
                }
                this.msg_flag = BitConverter.ToInt16(bytes_in, 2);
                this.msg_remote_index = bytes_in[4];
                this.msg_text_flag = bytes_in[5];
                // The name spans msg_length - 4 bytes from offset 6, and the body is what lies
                // between the name and the final byte: with 20 bytes and msg_length 8, the name is
                // bytes 6 to 9 and the body is the 9 bytes from 10 to 18.
                this.msg_filename = System.Text.Encoding.ASCII.GetString(bytes_in, 6, this.msg_length - 4);
                this.msg_body = new byte[(bytes_in.Length - this.msg_filename.Length - 7)];
                // Frames with remote index 0 are parsed but not finalized; for the others,
                // FinalizeInputProcessing ignores flag 0x4D, so the alive update made above is the
                // only one on this path.
                if (this.msg_remote_index != 0x00)
                {
                    if (this.msg_body.Length > 0)
                    {
                        System.Array.Copy(bytes_in, 6 + this.msg_filename.Length, this.msg_body, 0, this.msg_body.Length);
                    }
                    this.msg_ok = true;
                    this.FinalizeInputProcessing();
                }
            }
            else if (bytes_in.Length < 10 && bytes_in.Length > 0 && bytes_in[0] == 255 && bytes_in[bytes_in.Length - 1] == 254)
            {
                    // Needs at least 4 bytes and a length byte no larger than Length - 2. For
                    // example, FF 02 28 00 FE has length 2, which fits within 3, so it yields flag
                    // 0x0028 and body 28 00 and refreshes the alive time. No unescaping is done on
                    // this path.
                    if (bytes_in.Length < 4 || bytes_in[1] > bytes_in.Length - 2)
                    {
                        return;
                    }
                    this.msg_length = bytes_in[1];
                    this.msg_flag = BitConverter.ToInt16(bytes_in, 2);
                    this.msg_body = new byte[this.msg_length];
                    this.msg_ok = true;
                    if (this.msg_body.Length > 0)
                    {
                        // The body starts at offset 2, so it includes the two flag bytes, as it
                        // does on the byte-wise path.
                        System.Array.Copy(bytes_in, 2, this.msg_body, 0, this.msg_body.Length);
                    }
                    this.FinalizeInputProcessing();
            }
            else
            {
                // The state lives in msg_read_mode and the msg fields, so a frame may arrive in
                // pieces. For example, FF 02 in one call and then 28 00 FE in the next sets length
                // 2, reads flag 0x0028 with body_bytes at 2, and finalizes at the stop byte. Bytes
                // read in Normal mode are dropped.
                for (int i = 0; i < bytes_in.Length; i++)
                {
                    switch (bytes_in[i])
                    {
                        case SCDeviceProtocolSCMediaEnginePlayer.START_BYTE:
                            this.msg_read_mode = MediaEnginePlayerReadMode.MsgOpenExpectLength;
                            this.msg_ok = true;
                            break;
                        case SCDeviceProtocolSCMediaEnginePlayer.STOP_BYTE:
                            this.msg_read_mode = MediaEnginePlayerReadMode.Normal;
                            // A frame counts only if nothing marked it bad and exactly msg_length
                            // bytes, flag included, were stored.
                            if (this.msg_ok && this.msg_length == this.body_bytes)
                            {
                                this.FinalizeInputProcessing();
                            }
                            break;
                        default:
                            if (bytes_in[i] == SCDeviceProtocolSCMediaEnginePlayer.SPECIAL_BYTE)
                            {
                                // An escape that is the last byte of a buffer has no successor to
                                // pair with, so the frame in progress is dropped.
                                if (i + 1 >= bytes_in.Length)
                                {
                                    this.msg_ok = false;
                                    this.msg_read_mode = MediaEnginePlayerReadMode.Normal;
                                    break;
                                }
                                i++;
                                // Unescapes in place, which changes the caller's array.
                                bytes_in[i] ^= 0x80;
                            }
                            switch (this.msg_read_mode)
                            {
                                case MediaEnginePlayerReadMode.MsgOpenExpectLength:
                                    // The length byte gives the body size including the two flag
                                    // bytes; each new frame allocates a fresh body and restarts
                                    // the count.
                                    this.msg_length = bytes_in[i];
                                    this.msg_body = new byte[this.msg_length];
                                    this.body_bytes = 0;
                                    this.msg_read_mode = MediaEnginePlayerReadMode.MsgOpenExpectFlag;
                                    break;
                                case MediaEnginePlayerReadMode.MsgOpenExpectFlag:
                                    // Both flag bytes must arrive in this same buffer, and the
                                    // length must leave room for them; otherwise the frame is
                                    // dropped.
                                    if (i + 1 < bytes_in.Length && this.msg_length >= 2)
                                    {
                                        this.msg_flag = BitConverter.ToInt16(bytes_in, i);
                                        this.msg_body[this.body_bytes++] = (byte)bytes_in[i++];
                                        this.msg_body[this.body_bytes++] = (byte)bytes_in[i];
                                        this.msg_read_mode = MediaEnginePlayerReadMode.MsgOpenExpectBody;
                                    }
                                    else
                                    {
                                        this.msg_ok = false;
                                        this.msg_read_mode = MediaEnginePlayerReadMode.Normal;
                                    }
                                    break;
                                case MediaEnginePlayerReadMode.MsgOpenExpectBody:
                                    // A byte beyond msg_length drops the frame, so the following
                                    // stop byte finalizes nothing.
                                    if (this.body_bytes < this.msg_length)
                                    {
                                        this.msg_body[this.body_bytes++] = (byte)bytes_in[i];
                                    }
                                    else
                                    {
                                        this.msg_ok = false;
                                        this.msg_read_mode = MediaEnginePlayerReadMode.Normal;
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Acts only on flag 0x28 and sets the alive time to now; any other flag is accepted and
        /// ignored.
        /// </summary>
        private void FinalizeInputProcessing()
        {
            if (this.msg_ok)
            {
                switch (this.msg_flag)
                {
                    case 0x28: //Alive answer
                        LastAliveTimestamp = DateTime.Now.Ticks;
                        break;
                }
            }
        }
        /// <summary>
        /// Writes START, the length, the escaped data and STOP into the scratch buffer, then
        /// returns a copy trimmed to the bytes used. The length byte is the unescaped count, so
        /// data 28 FF becomes FF 02 28 FD 7F FE.
        /// </summary>
        private byte[] write_message(byte[] data)
        {
            bytes = data.Length;
            send_data = new byte[MAX_MESSAGE_BYTES * 2 + 2];
            i = 0;
            send_bytes = 0L;
            message_bytes = 0L;
            send_data[send_bytes++] = START_BYTE;
            send_data[send_bytes++] = (byte)bytes;
            for (i = 0; i < bytes; i++)
            {
                write_byte = data[message_bytes];
                message_bytes++;
                switch (write_byte)
                {
                    case SPECIAL_BYTE:
                    case START_BYTE:
                    case STOP_BYTE:
                        send_data[send_bytes++] = SPECIAL_BYTE;
                        send_data[send_bytes++] = (byte)(write_byte ^ 0x80);
                        break;
                    default:
                        send_data[send_bytes++] = write_byte;
                        break;
                }
            }
            send_data[send_bytes++] = STOP_BYTE;
            byte[] message = new byte[send_bytes];
            System.Array.Copy(send_data, message, message.Length);
            return message;
        }

        private Thread ThreadAliveSend;
        /// <summary>
        /// Every outgoing payload is framed by write_message.
        /// </summary>
        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            return this.write_message(bytes_out);
        }
        /// <summary>
        /// Sends MESSAGE_ALIVE every 250 ms for as long as the thread lives.
        /// </summary>
        private void SendALiveMessage()
        {
            while (true)
            {
                Connection.Send(this.MESSAGE_ALIVE,true);
                System.Threading.Thread.Sleep(250);
            }
        }

        private Thread ThreadAliveCheck;
        /// <summary>
        /// Every 250 ms it marks the connection down if no alive answer came in the last 10,000,000
        /// ticks (1 s), and up otherwise, so one answer keeps the link up for about a second.
        /// </summary>
        private void CheckForAliveMessage()
        {
            while (true)
            {
                if (LastAliveTimestamp < DateTime.Now.Ticks - 10000000L)
                {
                    this.Connection.Connected = false;
                }
                else
                {
                    this.Connection.Connected = true;
                }
                System.Threading.Thread.Sleep(250);
            }
        }
        /// <summary>
        /// Aborts both heartbeat loops started by Initialize.
        /// </summary>
        public override void Shutdown()
        {
            ThreadAliveCheck.Abort();
            ThreadAliveSend.Abort();
        }
    }
}
