/*
 * Frames outgoing messages and decodes incoming ones, then dispatches each decoded message by its
 * 16-bit flag to UI actions, status updates or file-transfer handling. A decoded message reaches
 * FinalizeInputProcessing along one of three paths: a header-prefixed packet that may be stitched
 * together across calls in tmp_buffer, a short complete frame, or a byte-by-byte state machine for
 * escaped START/STOP frames. On UDP connections, two background threads send an alive message and
 * derive Connection.Connected from LastAliveTimestamp, which the input path keeps writing. To
 * upload a file, SendFile starts DoSendFile listening on Connection.Port + 10000 and then
 * announces name, path, port and size with a flag-130 message. DoSendFile streams the file once a
 * peer connects and clears FileSending when it ends.
 */
using System;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.IO;
using scdesigner;

namespace scdesigner
{
    /// <summary>
    /// Instances keep parser and transfer state in fields, so one instance serves one connection.
    /// Initialize must run after Connection is set, because it reads the connection's type.
    /// </summary>
    public class SCDeviceProtocolSCTouchControl : SCDeviceProtocol
    {
        // max size to handle is 100 Bytes
        public const int MAX_MESSAGE_BYTES = 100;

        // beginning of message
        public const byte START_BYTE = (byte)255;

        // end of message
        public const byte STOP_BYTE = (byte)254;

        // flag-byte, if data-bytes contain values which are used to mark ranges of the message
        public const byte SPECIAL_BYTE = (byte)253;
        
        /// <summary>
        /// Both threads loop forever and stop only when Shutdown aborts them.
        /// </summary>
        Thread ThreadAliveSend = null;
        Thread ThreadAliveCheck = null;
        /// <summary>
        /// Ticks value. The header input path sets it two seconds into the future, and an alive
        /// message (flag 40) sets it to now.
        /// </summary>
        long LastAliveTimestamp = 0;

        /// <summary>
        /// Set to "IDLE" or "BUSY" from the file count in a flag-132 message.
        /// </summary>
        public string Status = "";

        /// <summary>
        /// Two payload bytes that BitConverter reads back as flag 40, the alive case in
        /// FinalizeInputProcessing.
        /// </summary>
        byte[] MESSAGE_ALIVE = new byte[] {(byte)40, (byte)0};

        /// <summary>
        /// Parser state kept between ProcessInput calls, so a streamed frame can arrive split
        /// across several buffers.
        /// </summary>
        short msg_flag = 0;
        int msg_length = 0;
        byte[] msg_body = null;
        byte msg_ri_or_clear_flag = 0;
        byte msg_text_flag = 0;

        int body_bytes = 0;
        int msg_body_length = 0;
        bool msg_ok = false;
        string msg_filename;
        WingsReadMode msg_read_mode;

        /// <summary>
        /// Holds a header-format packet that was too short to parse. The next ProcessInput call
        /// prepends it to the new bytes.
        /// </summary>
        byte[] tmp_buffer = null;

        TcpListener Listener = null;
        Socket Client = null;
        Thread SendFileThread = null;

        /// <summary>
        /// Written by SendFile before the sender thread starts and read by DoSendFile.
        /// </summary>
        string SourcePath;
        int port;
        public bool FileSending = false;
        /// <summary>
        /// Bytes of the current upload still to be sent. DoSendFile counts it down and resets it to
        /// 0 when finished.
        /// </summary>
        long BytesToTransferCurrent = 0;
        public int FilesToTransferCurrent = 0;

        /// <summary>
        /// Totals reported by the peer in a flag-132 message.
        /// </summary>
        long BytesToTransferSum = 0;
        public int FilesToTransferSum = 0;
        long TotalBytes = 0;

        /// <summary>
        /// Values taken from an incoming flag-130 message by DownloadFile.
        /// </summary>
        string filename;
        string path;
        long length = 0;

        public bool FileReceiving = false;

        /// <summary>
        /// ResetFileTransfer runs first so any earlier listener, socket or sender thread is torn
        /// down. Alive threads start only for SCUdpClient connections, and the sending thread gets
        /// the highest priority so the 250 ms heartbeat keeps its pace.
        /// </summary>
        public override void Initialize()
        {
            ResetFileTransfer();

            if (this.Connection.GetType() == typeof(SCUdpClient)) //Control Client
            {
                this.ThreadAliveSend = new Thread(this.SendALiveMessage);
                ThreadAliveSend.Priority = ThreadPriority.Highest;
                this.ThreadAliveSend.Start();

                this.ThreadAliveCheck = new Thread(this.CheckForAliveMessage);
                ThreadAliveCheck.Priority = ThreadPriority.BelowNormal;
                this.ThreadAliveCheck.Start();
            }
        }

        /// <summary>
        /// Each teardown step has its own try block, so a null field (before any transfer has run)
        /// or an already closed socket does not stop the remaining steps.
        /// </summary>
        private void ResetFileTransfer()
        {
            this.FilesToTransferCurrent = 0;
            this.filename = "";
            this.path = "";
            this.length = 0;
            this.BytesToTransferCurrent = 0;
            this.FilesToTransferCurrent = 0;
            this.TotalBytes = 0;
            this.FileSending = false;
            this.FileReceiving = false;

            try
            {
                this.SendFileThread.Abort();
            }
            catch (Exception)
            { }

            try
            {
                this.Client.Disconnect(false);
            }
            catch (Exception)
            { }

            try
            {
                this.Listener.Stop();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sends the alive payload every 250 ms for as long as the thread lives.
        /// </summary>
        private void SendALiveMessage()
        {
            while (true)
            {
                this.Connection.Send(MESSAGE_ALIVE, true);
                Thread.Sleep(250);
            }

        }

        /// <summary>
        /// Marks the connection up while LastAliveTimestamp is no older than one second. For
        /// example, a header packet stamps now + 2 s, so Connected stays true until about 3 s after
        /// it arrives. Polling every 250 ms means a change can be noticed up to 250 ms late.
        /// </summary>
        private void CheckForAliveMessage()
        {
            while (true)
            {
                if (LastAliveTimestamp >= (DateTime.Now.Ticks - 1 * TimeSpan.TicksPerSecond))
                {
                    this.Connection.Connected = true;
                }
                else
                {
                    this.Connection.Connected = false;
                }
                Thread.Sleep(250);
            }
        }

        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            return write_message(bytes_out);
        }

        /// <summary>
        /// Frame layout: START_BYTE, one byte holding the unescaped data count, the escaped data,
        /// then STOP_BYTE. Only the j bytes actually written are copied from the fixed work buffer
        /// into the result.
        /// </summary>
        private byte[] write_message(byte[] data)
        {
            int bytes = data.Length;
            byte[] outbuf = new Byte[202];
            int sum = 0;
            byte k = 0;
            long  j = 0;
            long i = 0;

            outbuf[j++] = START_BYTE;
            // The count is taken before escaping. The receiver counts bytes after unescaping them,
            // so the two counts agree.
            outbuf[j++] = (byte)bytes;
            // send body
            for (sum = 0; sum < bytes; sum++)
            {
                k = data[i]; i++;
                switch (k)
                {
                    case START_BYTE:	                // gp restricted sequencing char
                    case STOP_BYTE:	                // gp restricted sequencing char
                    case SPECIAL_BYTE:	            // gp restricted sequencing char

                        // Any byte from 253 to 255 becomes SPECIAL_BYTE followed by the byte XOR
                        // 0x80. For example, data {40, 0xFF} is framed as {0xFF, 2, 40, 0xFD,
                        // 0x7F, 0xFE}.
                        outbuf[j++] = SPECIAL_BYTE; //0xFD;
                        outbuf[j++] = (byte)((k) ^ 0x80);
                        break;
                    default:
                        outbuf[j++] = k;
                        break;
                }
            }

            outbuf[j++] = STOP_BYTE;

            byte[] buffer = new byte[j];
            Array.Copy(outbuf, buffer, buffer.Length);

            return buffer;
        }



        /// <summary>
        /// offset marks where a following message starts in bytes_in. When it stays -1, no
        /// recursive call is made at the end.
        /// </summary>
        public override void ProcessInput(byte[] bytes_in)
        {
            int offset = -1;
            // The header branch runs when the 16-bit value at offset 2 is 0x4D, or when a partial
            // packet from an earlier call is waiting.
            if (BitConverter.ToInt16(bytes_in, 2) == 0x4D || tmp_buffer != null)
            {
                // Pushing the stamp two seconds ahead keeps the connection counted as alive during
                // long multi-buffer packets.
                LastAliveTimestamp = DateTime.Now.Ticks + 2 * TimeSpan.TicksPerSecond;

                if (tmp_buffer != null)
                {
                    // Places the buffered prefix first and the new bytes after it, rebuilding the
                    // packet in arrival order.
                    byte[] copy = new byte[bytes_in.Length + tmp_buffer.Length];

                    Array.Copy(tmp_buffer, copy, tmp_buffer.Length);
                    Array.Copy(bytes_in, 0, copy, tmp_buffer.Length, bytes_in.Length);

                    bytes_in = copy;
                }

                // The fixed header fills bytes 0 to 9, so shorter input is stashed until more
                // arrives.
                if (bytes_in.Length < 10)
                {
                    this.tmp_buffer = bytes_in;
                    return;
                }

                // Header layout: [1] name length + 8, [2..3] flag, [4] and [5] single-byte flags,
                // [6..9] Int32 body length, and from [10] the file name followed by the body.
                msg_length = bytes_in[1];
                msg_flag = BitConverter.ToInt16(bytes_in, 2);
                msg_ri_or_clear_flag = bytes_in[4];
                msg_text_flag = bytes_in[5];
                msg_body_length = BitConverter.ToInt32(bytes_in, 6);

                // Keeps collecting buffers while the declared body length exceeds everything
                // received so far.
                if (msg_body_length > bytes_in.Length)
                {
                    this.tmp_buffer = bytes_in;
                    return;
                }

                //1 MB filesize max
                if (msg_body_length < 1048576)
                {
                    // The name takes msg_length - 8 bytes. For example, msg_length 20 gives a
                    // 12-byte name at offsets 10 to 21.
                    msg_filename = System.Text.Encoding.Default.GetString(bytes_in, 10, msg_length - 8);
                    // With msg_body_length 50 and a 12-character name, msg_body has 37 elements
                    // and 36 bytes are copied from offset 22.
                    msg_body = new byte[msg_body_length - msg_filename.Length - 1];

                    if (msg_body.Length > 0)
                    {
                        Array.Copy(bytes_in, 10 + msg_filename.Length, msg_body, 0, msg_body.Length - 1);
                    }
                    msg_ok = true;

                    FinalizeInputProcessing();

                    // Another message may follow in the same buffer. Searching for START_BYTE from
                    // the end of this one lets the recursive call below handle it.
                    int tmp_stoppos = msg_body_length + 10;

                    if (tmp_stoppos <= bytes_in.Length)
                    {
                        offset = System.Array.IndexOf(bytes_in, START_BYTE, tmp_stoppos);
                    }

                }
            }
            else if (bytes_in.Length < 10 && bytes_in[0] == START_BYTE && bytes_in[bytes_in.Length - 1] == STOP_BYTE)
            {
                    // Short complete frames are parsed in place, without unescaping. The body
                    // starts at offset 2, so it begins with the two flag bytes. For example, {255,
                    // 2, 40, 0, 254} gives flag 40 and body {40, 0}.
                    msg_length = bytes_in[1];
                    msg_flag = BitConverter.ToInt16(bytes_in, 2);
                    msg_body = new byte[msg_length];
                    msg_ok = true;

                    if (msg_body.Length > 0)
                    {
                        Array.Copy(bytes_in, 2, msg_body, 0, msg_body.Length);
                    }

                    FinalizeInputProcessing();
            }
            else
            {
                // Set after a finished frame when another START_BYTE follows. The loop then stops,
                // and the recursive call parses the rest.
                bool getOut = false;
                for (int i = 0; i < bytes_in.Length; i++)
                {
                    if (getOut)
                    {
                        break;
                    }

                    switch (bytes_in[i])
                    {
                        // A START_BYTE anywhere restarts frame parsing and discards any half-read
                        // frame.
                        case START_BYTE:
                            msg_read_mode = WingsReadMode.MsgOpenExpectLength;
                            msg_ok = true;
                            break;

                        // gp stop byte
                        case STOP_BYTE:
                            msg_read_mode = WingsReadMode.Normal;

                            // A frame is dispatched only if nothing overflowed and the unescaped
                            // byte count equals the length byte. Otherwise it is silently ignored.
                            if (!msg_ok)
                                break;
                            if (msg_length != body_bytes)
                                break;

                            FinalizeInputProcessing();

                            // The byte at i is STOP_BYTE, so this finds the first START_BYTE after
                            // the frame just finished.
                            offset = System.Array.IndexOf(bytes_in, START_BYTE, i);

                            // With no further START_BYTE, scanning goes on, but in Normal mode the
                            // remaining bytes are ignored.
                            if (offset <= -1)
                                break;
                            else
                            {
                                getOut = true;
                                break;
                            }

                        default:
                            // gp sequencing char
                            // gp convert it, and move on to the next one
                            if (bytes_in[i] == SPECIAL_BYTE)
                            {
                                // Skips to the escaped byte and restores it in place, so the
                                // caller's array is modified. Processing continues with the
                                // restored value.
                                i++;
                                bytes_in[i] = (byte)((int)(bytes_in[i]) ^ 0x80);
                            }

                            switch (msg_read_mode)
                            {
                                // gp expecting the message flag byte next
                                case WingsReadMode.MsgOpenExpectLength:
                                    // The length byte counts body bytes including the two flag
                                    // bytes.
                                    msg_length = bytes_in[i];

                                    msg_body = new byte[msg_length];
                                    body_bytes = 0;
                                    msg_read_mode = WingsReadMode.MsgOpenExpectFlag;

                                    break;
                                case WingsReadMode.MsgOpenExpectFlag:
                                    // Both flag bytes are handled here: i is advanced over the
                                    // second one, and both become body bytes 0 and 1.
                                    msg_flag = BitConverter.ToInt16(bytes_in, i);
                                    msg_body[body_bytes++] = bytes_in[i++];
                                    msg_body[body_bytes++] = bytes_in[i];
                                    msg_read_mode = WingsReadMode.MsgOpenExpectBody;

                                    break;
                                case WingsReadMode.MsgOpenExpectBody:
                                    if (body_bytes < msg_length)
                                    {
                                        msg_body[body_bytes++] = bytes_in[i];
                                    }
                                    else
                                    {
                                        // More bytes than the length byte announced marks the
                                        // frame bad. Everything up to the next START_BYTE is then
                                        // ignored.
                                        msg_ok = false;
                                        msg_read_mode = WingsReadMode.Normal;
                                    }

                                    break;

                                case WingsReadMode.Normal:
                                default:
                                    break;
                            }

                            break;
                    }
                }
            }

            if (offset > -1)
            {
                // Copies everything from the next START_BYTE onward and parses it as a fresh
                // input.
                byte[] n = new byte[bytes_in.Length - offset];
                Array.Copy(bytes_in, offset, n, 0, n.Length);

                ProcessInput(n);
            }

            // Drops any stashed prefix once this call has run to its end, so later input is not
            // joined to it.
            tmp_buffer = null;
        }

        /// <summary>
        /// Streamed and short frames carry the flag bytes as msg_body[0] and msg_body[1], so
        /// payload fields are read from index 2. UI actions are handed to
        /// SCDesigner.App.BeginInvoke instead of being run on the calling thread.
        /// </summary>
        private void FinalizeInputProcessing()
        {
            if (msg_ok)
            {
                switch (msg_flag)
                {
                    case (short)40: // NxFF 0x28 - Alive package
                        LastAliveTimestamp = DateTime.Now.Ticks;
                        break;

                    case (short)81: // NxFF 0x51 - Button Event Data
                        if (msg_body.Length > 0)
                        {
                            // The button number is the single payload byte at index 2.
                            SCDesigner.App.BeginInvoke(SCDesigner.Project.ButtonClickDelegate, new object[] { (int)msg_body[2] });
                        }
                        break;

                    case (short)46: // NxFF 0x2e - Macro Function Event Data
                        if (msg_body.Length > 0)
                        {
                            SCDesigner.App.BeginInvoke(SCDesigner.Project.MacroFunctionDelegate, new object[] { (int)msg_body[2] });
                        }
                        break;

                    case (short)130: // NxFF 0x82 - Set Filetransfer Parameters
                        if (msg_body.Length > 0)
                        {
                            // Payload layout: [2..3] name length, the name, a 2-byte path length,
                            // the path, a 2-byte port, then an 8-byte length. Each offset is
                            // advanced by the length of the string decoded before it.
                            short filenamelength = BitConverter.ToInt16(msg_body, 2);
                            string filename = System.Text.Encoding.Default.GetString(msg_body, 4, filenamelength);

                            short pathlength = BitConverter.ToInt16(msg_body, 4 + filename.Length);
                            string path = System.Text.Encoding.Default.GetString(msg_body, 4 + filename.Length + 2, pathlength);

                            Int16 port = BitConverter.ToInt16(msg_body, 4 + filename.Length + 2 + path.Length);
                            Int64 length = BitConverter.ToInt64(msg_body, 4 + filename.Length + 2 + path.Length + 2);

                            this.DownloadFile(filename, path, port, length);
                        }
                        break;

                    case (short)131: // NxFF 0x83 - Request File
                        if (msg_body.Length > 0)
                        {
                            short pathlength = BitConverter.ToInt16(msg_body, 2);
                            // The requested relative path is joined to the content lists folder,
                            // and GetFullPath resolves any ".." segments before the folder check.
                            string filepath = Path.GetFullPath(Path.Combine(SCDesigner.PathContentLists, System.Text.Encoding.Default.GetString(msg_body, 4, pathlength)));

                            //check if the file really exists and lies in the content lists folder, the one files are served from
                            if (File.Exists(filepath) && filepath.StartsWith(Path.GetFullPath(SCDesigner.PathContentLists) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                            {
                                // The folder prefix includes a trailing separator, so a sibling
                                // folder whose name merely starts the same does not match. The
                                // file name is the full path minus its parent folder, and the
                                // parent folder is passed as the path.
                                this.SendFile(filepath.Replace(Directory.GetParent(filepath).FullName + "\\", ""), filepath, Directory.GetParent(filepath).FullName);
                            }
                        }
                        break;

                    case (short)132: // NxFF 0x84 - Filetransfer Info (number of files, bytes needed to transfer)
                        if (msg_body.Length > 0)
                        {
                            // Short file count at [2..3] and Int64 byte count at [4..11], the
                            // layout SendFileTransferInfo writes.
                            FilesToTransferSum = BitConverter.ToInt16(msg_body, 2);
                            BytesToTransferSum = BitConverter.ToInt64(msg_body, 4);

                            if (FilesToTransferSum == 0)
                            {
                                Status = "IDLE";
                            }
                            else
                            {
                                Status = "BUSY";
                            }
                        }
                        break;

                    case (short)133: // NxFF 0x85 - Request Filetree
                        this.SendFileTree();
                        break;

                    case (short)134: // NxFF 0x86 - Play File "filename" on tempImage i
                        if (msg_body.Length > 0)
                        {
                            byte Index = msg_body[2];
                            // The byte at index 2 picks the target, and every byte after it is the
                            // file name.
                            string Name = System.Text.Encoding.Default.GetString(msg_body, 3, msg_body.Length - 3);
                            object[] args = new object[] { (byte)Index, Name, true, true, null };
                            SCDesigner.App.BeginInvoke(SCDesigner.App.PlayMediaDelegate, args);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The request is skipped while another upload runs, since only one sender thread and
        /// listener exist. The tree file goes out with an empty path.
        /// </summary>
        private void SendFileTree()
        {
            if (!this.FileSending && File.Exists(SCDesigner.PathContentLists + "\\FileTree.tctree"))
            {
                this.SendFile("FileTree.tctree", SCDesigner.PathContentLists + "\\FileTree.tctree", "");
            }
        }

        /// <summary>
        /// Only records the announced values. Writing port here does not affect uploads, because
        /// SendFile sets port again before starting its thread.
        /// </summary>
        private void DownloadFile(string filename, string path, short port, long length)
        {
            this.filename = filename;
            this.path = path;
            this.port = port;
            this.length = length;
        }

        /// <summary>
        /// Sends the bare flag 133 with no payload. The receiving side of this class answers it
        /// with SendFileTree.
        /// </summary>
        internal void RequestFileTree()
        {
            byte[] msg = new byte[2];

            msg[0] = (byte)133;
            msg[1] = (byte)0;

            this.Connection.Send(msg, true);
        }

        /// <summary>
        /// Layout matches the flag-134 parsing above: flag, one index byte, then the name bytes.
        /// </summary>
        internal void PlayFile(int ri, string p)
        {
            byte[] msg = new byte[3 + p.Length];
            
            msg[0] = (byte)134;
            msg[1] = (byte)0;
            msg[2] = (byte)ri;

            byte[] bytes = System.Text.Encoding.Default.GetBytes(p);

            Array.Copy(bytes, 0, msg, 3, bytes.Length);

            this.Connection.Send(msg, true);
        }

        /// <summary>
        /// Layout matches the flag-131 parsing above: flag, a 16-bit length, then the relative path
        /// bytes.
        /// </summary>
        internal void AskForFile(string filename)
        {
            byte[] msg = new byte[4 + filename.Length];
            byte[] lng = BitConverter.GetBytes((short)filename.Length);
            byte[] name = System.Text.Encoding.Default.GetBytes(filename);

            msg[0] = (byte)131;
            msg[1] = (byte)0;
            msg[2] = lng[0];
            msg[3] = lng[1];

            Array.Copy(name, 0, msg, 4, name.Length);

            this.Connection.Send(msg, true);
        }

        /// <summary>
        /// Each Abort has its own try block, so a thread that never started (on non-UDP connections
        /// the alive threads stay null) does not stop the rest. ResetFileTransfer then stops the
        /// socket and listener.
        /// </summary>
        public override void Shutdown()
        {
            try
            {
                this.ThreadAliveCheck.Abort();
            }
            catch (Exception)
            { }
            try
            {
                this.ThreadAliveSend.Abort();
            }
            catch (Exception)
            { }

            try
            {
                this.SendFileThread.Abort();
            }
            catch (Exception)
            { }

            ResetFileTransfer();
        }

        //////////////////////////////////////////////////////////////////////
        ///////////////////////////////// FILE UPLOAD
        //////////////////////////////////////////////////////////////////////

        public double MBytesToTransferCurrent
        {
            // Converts bytes to MiB rounded to two decimals. For example, 1572864 bytes gives 1.5.
            get { return Math.Round((double)this.BytesToTransferCurrent / 1024.0 / 1024.0, 2); }
        }

        public double MBytesToTransferSum
        {
            get { return Math.Round((double)this.BytesToTransferSum / 1024.0 / 1024.0, 2); }
        }

        /// <summary>
        /// Only one upload at a time: FileSending is set before the thread starts, so a second call
        /// returns without doing anything.
        /// </summary>
        internal void SendFile(string filename, string source, string path)
        {
            try
            {
                if (this.Connection.Connected && !this.FileSending)
                {
                    this.FilesToTransferCurrent = 1;
                    this.FileSending = true;

                    this.SourcePath = source;
                    // The file port is the control port plus 10000; for example, 5000 gives 15000.
                    // The listener thread starts before the announcement so it is already waiting
                    // when the peer connects.
                    port = this.Connection.Port + 10000;
                    this.SendFileThread = new Thread(this.DoSendFile);
                    this.SendFileThread.Start();

                    // Size = 4 (flag and name length) + name + 2 (path length) + path + 2 (port) +
                    // 8 (file length).
                    byte[] msg = new byte[4 + filename.Length + 2 + path.Length + 2 + 8];
                    byte[] lngFilename = BitConverter.GetBytes((short)filename.Length);
                    byte[] lngPath = BitConverter.GetBytes((short)path.Length);
                    byte[] prt = BitConverter.GetBytes((short)port);
                    byte[] strFilename = System.Text.Encoding.Default.GetBytes(filename);
                    byte[] strPath = System.Text.Encoding.Default.GetBytes(path);

                    msg[0] = (byte)130;
                    msg[1] = (byte)0;
                    msg[2] = lngFilename[0];
                    msg[3] = lngFilename[1];

                    Array.Copy(strFilename, 0, msg, 4, strFilename.Length);
                    msg[4 + strFilename.Length] = lngPath[0];
                    msg[4 + strFilename.Length + 1] = lngPath[1];

                    Array.Copy(strPath, 0, msg, 4 + strFilename.Length + 2, strPath.Length);
                    msg[4 + strFilename.Length + 2 + strPath.Length] = prt[0];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 1] = prt[1];

                    byte[] length = new byte[8];
                    long l = new FileInfo(source).Length;
                    length = BitConverter.GetBytes(l);
                    // DoSendFile uses TotalBytes to compute how many bytes remain.
                    TotalBytes = l;

                    msg[4 + strFilename.Length + 2 + strPath.Length + 2] = length[0];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 3] = length[1];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 4] = length[2];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 5] = length[3];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 6] = length[4];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 7] = length[5];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 8] = length[6];
                    msg[4 + strFilename.Length + 2 + strPath.Length + 9] = length[7];
                    this.Connection.Send(msg, true);
                }
            }
            catch (Exception)
            {
                // Any exception clears the progress fields so a later SendFile is accepted.
                this.BytesToTransferCurrent = 0;
                this.FilesToTransferCurrent = 0;
                this.FileSending = false;
            }
        }

        /// <summary>
        /// Accepts exactly one connection, streams the file in 640 KiB chunks and closes. Errors
        /// are swallowed, and the finally block always clears the sending state so the next upload
        /// can start.
        /// </summary>
        private void DoSendFile()
        {
            try
            {
                const int BYTE_BUFFER_SIZE = 640 * 1024;   //640kb
                byte[] bytes = new Byte[BYTE_BUFFER_SIZE];

                this.Listener = new TcpListener(IPAddress.Any, port);
                this.Listener.Start();

                this.Client = this.Listener.AcceptSocket();

                long bytesTransferred = 0;

                using (FileStream fs = File.Open(this.SourcePath, FileMode.Open, FileAccess.Read))
                {
                    // The loop ends when the bytes reported sent by Socket.Send reach the file
                    // length.
                    while (bytesTransferred < fs.Length)
                    {
                        int count = fs.Read(bytes, 0, bytes.Length);
                        if (count > 0)
                        {
                            bytesTransferred += this.Client.Send(bytes, count, SocketFlags.None);
                            // For example, with TotalBytes 1000000, after a first chunk of 655360
                            // bytes the remaining count is 344640.
                            this.BytesToTransferCurrent = (long)(this.TotalBytes - bytesTransferred);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                try
                {
                    this.Client.Close();
                    this.Listener.Stop();
                }
                catch (Exception)
                {
                    
                }

                this.Client = null;
                this.Listener = null;
                this.BytesToTransferCurrent = 0;
                this.FilesToTransferCurrent = 0;
                this.FileSending = false;
            }
        }

        /// <summary>
        /// Layout matches the flag-132 parsing above: flag, short file count, then an 8-byte value
        /// that the receiver stores as BytesToTransferSum.
        /// </summary>
        internal void SendFileTransferInfo(short NumberOfFilesNeeded, long KBytesNeeded)
        {
            byte[] msg = new byte[4+8];

            byte[] nof = BitConverter.GetBytes(NumberOfFilesNeeded);
            byte[] kbn = BitConverter.GetBytes(KBytesNeeded);

            msg[0] = (byte)132;
            msg[1] = (byte)0;
            msg[2] = nof[0];
            msg[3] = nof[1];

            msg[4] = kbn[0];
            msg[5] = kbn[1];
            msg[6] = kbn[2];
            msg[7] = kbn[3];
            msg[8] = kbn[4];
            msg[9] = kbn[5];
            msg[10] = kbn[6];
            msg[11] = kbn[7];

            this.Connection.Send(msg, true);
        }
    }
}
