using System;
using System.Text;
using System.Windows.Forms;

namespace scdesigner
{
    public class SCDeviceProtocolSCPCControl : SCDeviceProtocol
    {
        private byte[] MESSAGE_ALIVE = new byte[] { 40, 0 };
        public const int MAX_MESSAGE_BYTES = 100; //should not be higher than 32768 because of short message_len. 100 should be more than suffcient.
        //byte start_flag, besides the start_flag, all input is transformed - no longer part of the message protocol.
        public const byte START_BYTE = 0xff;
        //byte stop_flag, besides the start_flag, all input is transformed.
        public const byte STOP_BYTE = 0xfe;
        //flag that a data item is equal to 253, 254, or 255 that reqires transformation, and is not interpreted as the start_flag or stop_flag byte.
        public const byte SPECIAL_BYTE = 0xfd;
        private long LastAliveTimestamp = 0;
        //***input messages processing var's

        //************** Send var's
        //var's for data to write output
        private byte write_byte;
        private long bytes;
        private byte[] send_data;
        private long i; //loop counter
        private long send_bytes;
        private long message_bytes;

        //************ input message vars
        private short msg_flag;
        private int msg_length;
        private byte[] msg_body;
        private byte msg_remote_index;
        private byte msg_text_flag;

        //this variable is incremented each time a callback is received to the number of bytes.
        private int body_bytes;
        private bool msg_ok;
        private string msg_filename;
        private PCControlReadMode msg_read_mode;
        //creates a start byte to indicate the start of a message and
        //stop byte to indicate the stop of a message
        //all special bytes should be processed byte leaving only the start and stop bytes to have special meaning.

        //this thread sends an alive message every 250 milliseconds.
        private System.Threading.Thread ThreadAliveSend;
        //this thread checks for an alive message every 250 milliseconds.
        private System.Threading.Thread ThreadAliveCheck;

        public override void Initialize() {

            ThreadAliveSend = new System.Threading.Thread(SendALiveMessage);
            ThreadAliveSend.Priority = System.Threading.ThreadPriority.BelowNormal;
            ThreadAliveSend.IsBackground = true;
            ThreadAliveSend.Start();

            ThreadAliveCheck = new System.Threading.Thread(CheckForAliveMessage);
            ThreadAliveCheck.Priority = System.Threading.ThreadPriority.BelowNormal;
            ThreadAliveCheck.IsBackground = true;
            ThreadAliveCheck.Start();
        }

        public override void ProcessInput(byte[] bytes_in) {
            if (bytes_in.Length > 10 && BitConverter.ToInt16(bytes_in, 2) == 77) {
                // Packets longer than 10 bytes whose bytes 2-3 read 77 as a little-endian short
                // are taken whole, not unescaped. The timestamp is pushed 2 s ahead (20,000,000
                // ticks), so the link stays marked connected for about 3 s after the last such
                // packet.
                LastAliveTimestamp = DateTime.Now.Ticks + 20000000L;
                msg_length = bytes_in[1];
                // The name takes msg_length - 4 bytes starting at offset 6 and 7 bytes are
                // reserved overall, so this rejects lengths that would read past the buffer.
                // Example: 20 bytes with msg_length 8 gives a 4-char name and a 9-byte body.
                if (msg_length < 4 || msg_length - 4 > bytes_in.Length - 7) {
                    return;
                }
                msg_flag = BitConverter.ToInt16(bytes_in, 2);
                msg_remote_index = bytes_in[4];
                msg_text_flag = bytes_in[5];
                msg_filename = System.Text.Encoding.ASCII.GetString(bytes_in, 6, msg_length - 4);
                // Body length is the total minus the name and the 7 fixed bytes. The body is
                // copied only when the remote index is non-zero; with index 0 nothing is
                // finalized.
                msg_body = new byte[bytes_in.Length - msg_filename.Length - 7];
                if (msg_remote_index != 0) {
                    if (msg_body.Length > 0) {
                        Array.Copy(bytes_in, 6 + msg_filename.Length, msg_body, 0, msg_body.Length);
                    }
                    msg_ok = true;
                    FinalizeInputProcessing();
                    return; //not an open message, return.
                }
            } else if (bytes_in.Length < 10
                   && bytes_in.Length >= 4
                   && bytes_in[0] == START_BYTE
                   && bytes_in[bytes_in.Length - 1] == STOP_BYTE) {
                msg_length = bytes_in[1];
                if (msg_length > bytes_in.Length - 2) {
                    return;
                }
                msg_flag = BitConverter.ToInt16(bytes_in, 2);
                msg_body = new byte[msg_length];
                msg_ok = true;
                if (msg_body.Length > 0) {
                    Array.Copy(bytes_in, 2, msg_body, 0, msg_body.Length);
                }
                FinalizeInputProcessing();
                return; // is an ack message
            } else {

                // Byte-by-byte state machine for escaped frames. State is kept in fields, so a
                // frame split across several calls continues where the last call stopped.
                for (int byte_loop = 0; byte_loop < bytes_in.Length; byte_loop++) {

                    switch (bytes_in[byte_loop]) {
                        case START_BYTE:
                            msg_read_mode = PCControlReadMode.MsgOpenExpectLength;
                            msg_ok = true;
                            break;
                        case STOP_BYTE:
                            msg_read_mode = PCControlReadMode.Normal;

                            // Only finalize when no error was flagged and the body received
                            // exactly the announced length. A short or overlong frame is dropped
                            // silently.
                            if (msg_ok && (msg_length == body_bytes)) {//still in OpenMessage mode            
                                FinalizeInputProcessing();
                            }
                            break;
                        default:
                            if (bytes_in[byte_loop] == SPECIAL_BYTE) {
                                // An escape byte as the last byte of a buffer has no partner to
                                // decode, so the frame in progress is abandoned.
                                if (byte_loop + 1 >= bytes_in.Length) {
                                    msg_ok = false;
                                    msg_read_mode = PCControlReadMode.Normal;
                                    break;
                                }
                                byte_loop++;
                                // Undoes the sender's XOR with 0x80, e.g. 0x7f becomes 0xff. The
                                // input array is modified in place.
                                bytes_in[byte_loop] = (byte)(bytes_in[byte_loop] ^ 0x80);
                            }
                            switch (msg_read_mode) {

                                case PCControlReadMode.MsgOpenExpectLength:
                                    msg_length = bytes_in[byte_loop];
                                    msg_body = new byte[msg_length];
                                    body_bytes = 0;
                                    msg_read_mode = PCControlReadMode.MsgOpenExpectFlag;
                                    break;

                                case PCControlReadMode.MsgOpenExpectFlag:
                                    // The flag is two body bytes read in one step, so both must be
                                    // in this buffer and fit in the length. A flag escaped or
                                    // split across buffers fails here.
                                    if (byte_loop + 1 < bytes_in.Length && body_bytes + 2 <= msg_length) {
                                        msg_flag = BitConverter.ToInt16(bytes_in, byte_loop);
                                        // The flag bytes also count as body, so msg_length
                                        // includes them.
                                        msg_body[body_bytes++] = bytes_in[byte_loop++];
                                        msg_body[body_bytes++] = bytes_in[byte_loop];
                                        msg_read_mode = PCControlReadMode.MsgOpenExpectBody;
                                    } else {
                                        msg_ok = false;
                                        msg_read_mode = PCControlReadMode.Normal;
                                    }
                                    break;

                                case PCControlReadMode.MsgOpenExpectBody:
                                    if (body_bytes < msg_length) {
                                        msg_body[body_bytes++] = bytes_in[byte_loop];
                                    } else {
                                        msg_ok = false;
                                        msg_read_mode = PCControlReadMode.Normal;
                                    }
                                    break;
                            }
                            break;
                    } //end switch-case analyze data
                } //end for loop
            }
        }

        private void FinalizeInputProcessing() {
            if (msg_ok) {
                switch (msg_flag) {
                    case 40:
                        // Flag 40 is the keep-alive reply. It counts as live for 1 s under the
                        // check in CheckForAliveMessage.
                        LastAliveTimestamp = DateTime.Now.Ticks;
                        break;
                }
            }
        }

        private byte[] write_message(byte[] data) {
            bytes = data.Length;
            //the maximum data size including the start byte, stop byte, and special bytes are half the size expected message
            //if expected data is 100, the size of allocation is 202, which is sufficient for the data.
            send_data = new byte[202];
            i = 0;
            send_bytes = 0;    //number of bytes to send.
            message_bytes = 0; //location in data

            send_data[send_bytes++] = START_BYTE;
            // The length is the unescaped data count, matching how ProcessInput counts body_bytes.
            send_data[send_bytes++] = (byte)bytes;
            for (i = 0; i < bytes; i++) {
                write_byte = data[message_bytes++];
                switch (write_byte) {
                    case SPECIAL_BYTE:
                    case STOP_BYTE:
                    case START_BYTE:
                        send_data[send_bytes++] = SPECIAL_BYTE;
                        // Any data byte equal to a marker or the escape byte is sent as
                        // SPECIAL_BYTE followed by the byte XOR 0x80. 0xfd..0xff become
                        // 0x7d..0x7f, so no marker value shows up inside a frame.
                        send_data[send_bytes++] = (byte)(write_byte ^ 0x80);
                        break;
                    default:
                        send_data[send_bytes++] = write_byte;
                        break;
                }
            }
            send_data[send_bytes++] = STOP_BYTE;
            // Trims the scratch buffer to the bytes actually written.
            byte[] ans = new byte[send_bytes];
            Array.Copy(send_data, ans, ans.Length);
            return ans;
        }

        //This function writes the message, if the device is supported. 
        public override byte[] ProcessOutput(byte[] bytes_out) {
            return write_message(bytes_out);
        }

        //sends the alive message every 250 milliseconds, that message is required.
        private void SendALiveMessage() {
            while (true) {
                // Sends the same two-byte array every time. The loop only ends with the thread,
                // through Shutdown or process exit, since it is a background thread.
                Connection.Send(MESSAGE_ALIVE, true);
                System.Threading.Thread.Sleep(250);
            }
        }

        //checks for the last time an alive message was received, and sets the connection status.
        private void CheckForAliveMessage() {
            while (true) {
                // 10,000,000 ticks is 1 s. LastAliveTimestamp is read and written across threads
                // with no lock.
                if (LastAliveTimestamp >= (DateTime.Now.Ticks - 10000000L)) {
                    Connection.Connected = true;
                } else {
                    Connection.Connected = false;
                }
                System.Threading.Thread.Sleep(250);
            }
        }
        public override void Shutdown() {
            // Thread.Abort ends both loops. Calling this before Initialize throws because the
            // threads are still null.
            ThreadAliveCheck.Abort();
            ThreadAliveSend.Abort();
        }

    } //end class

} //end namespace
