/*
 * Handles one connected device socket. Each Process call reads the bytes waiting on the socket,
 * cuts out any text messages framed by "[MSG(" and "MSG]", and dispatches them to update the
 * parent entity or drive a file transfer. It then writes any remaining bytes to the file currently
 * being received. A receive transfer runs as a chain: RequestCurrentFile opens the output for the
 * first entry in Filelist and asks the peer for it, Process counts the arriving bytes against the
 * file's size, and on completion the entry is removed and CheckFilelist requests the next one or
 * calls EndTransfer. A send failure, an Error message or a newer duplicate registration calls
 * Stop, which closes the socket and clears Alive so the polling service drops the handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using SCDesigner.App.AppCode;
using System.IO;
using System.Security.AccessControl;
using SharedLibrary.Network;
using SharedLibrary.Helper;
using System.Windows.Forms;
using System.Diagnostics;

namespace SCDesigner.Network
{
    public class ClientHandler
    {
        private bool continueProcess;
        /// <summary>
        /// Receive buffer. Process replaces it on each call with an array sized to the bytes
        /// available, and ProcessDataReceived replaces it again with only the bytes that belong to
        /// no message.
        /// </summary>
        private byte[] bytes = new byte[1024];
        private string data;
        private string data2;
        private NetworkMessage msg;
        private int bytesRead;
        /// <summary>
        /// Decoded text kept across Process calls, so a message split over several reads is
        /// dispatched once both of its markers have arrived.
        /// </summary>
        private string sb = "";
        /// <summary>
        /// Declared size and received count of the current file; BeginFileTransfer resets both.
        /// </summary>
        private double fBytesTotal;
        private double fBytesLoaded;
        /// <summary>
        /// A non-null value marks the binary stage, in which Process treats every non-message byte
        /// as data of this file.
        /// </summary>
        private IxvaraFileInfo currentFile;
        /// <summary>
        /// Output of the current file, opened by BeginFileTransfer and closed when the file
        /// completes or in EndTransfer.
        /// </summary>
        private Stream binaryOut;

        /// <summary>
        /// Percentages clamped to at most 100 in Process and reset to 0 by EndTransfer.
        /// </summary>
        private int progressAll;
        private int progressFile;

        public Socket ClientSocket;
        public IxvaraEntity parent;
        public List<IxvaraFileInfo> Filelist;

        /// <summary>
        /// Byte counts across the whole transfer. PBytesTotal is only read in this class, and
        /// PBytesLoaded only grows; EndTransfer resets neither.
        /// </summary>
        public double PBytesTotal = 0;
        public double PBytesLoaded = 0;

        /// <summary>
        /// ClientHandler di un segnale da associare ad un client connesso.
        /// </summary>
        /// <param name="ClientSocket">socket del segnale in questione</param>
        /// <param name="parent">entità del segnale in questione</param>
        public ClientHandler(Socket ClientSocket, IxvaraEntity parent)
        {
            this.parent = parent;
            this.ClientSocket = ClientSocket;
            // Alive reports this flag. Stop clears it, and ClientService then stops requeuing the
            // handler.
            continueProcess = true;
        }

        /// <summary>
        /// Stops every other entity in Program.IxvaraEntities with the same non-null Name and IP as
        /// the given one, so only the entity that just registered keeps its connection; Equals
        /// skips the given entity itself.
        /// </summary>
        public void CheckForInvalidTouchControls(IxvaraEntity entityToCheck)
        {
            for (int i = 0; i < Program.IxvaraEntities.Count; i++)
            {
                if (!entityToCheck.Equals(Program.IxvaraEntities[i]) &&
                    Program.IxvaraEntities[i].Name != null &&
                    Program.IxvaraEntities[i].Name.Equals(entityToCheck.Name) &&
                    Program.IxvaraEntities[i].IP != null && 
                    Program.IxvaraEntities[i].IP.Equals(entityToCheck.IP))
                {
                    //Chiudo la connessione
                    Program.IxvaraEntities[i].Handler.Stop();
                }
            }
        }

        /// <summary>
        /// Metodo di comunicazione inviato bidirezionalmente a questo tipo di handler
        /// </summary>
        public void Process()
        {
            // Nothing is read once the socket reports it is disconnected.
            if (ClientSocket.Connected)
            {
                // Socket errors and all other errors from this pass are swallowed and the handler
                // stays Alive, so the next Process call simply reads again.
                try
                {
                    // Sized to Socket.Available so that one call takes exactly what is already
                    // buffered.
                    bytes = new byte[ClientSocket.Available];
                    bytesRead = ClientSocket.Receive(bytes, 0, bytes.Length, SocketFlags.None);
                    if (bytesRead > 0)
                    {
                        // The UTF-8 text is used only to find message markers; the raw bytes in
                        // the buffer are what the binary stage writes.
                        sb += Encoding.UTF8.GetString(bytes, 0, bytesRead);
                        // Dispatch happens only when a start marker comes before an end marker;
                        // otherwise the text waits in sb. Example: a read of "[MSG(ab" dispatches
                        // nothing, and a following read of "c)MSG]" completes it.
                        if (sb.IndexOf("[MSG(") > -1 &&
                            sb.IndexOf("MSG]") > -1 &&
                            sb.IndexOf("[MSG(") < sb.IndexOf("MSG]") ){
                            // Afterwards bytes and bytesRead hold only the non-message bytes,
                            // possibly none, and only those reach the file below.
                            ProcessDataReceived();
                        }
                        
                        /* Fase di Ricezione Binaria */
                        if (bytes.Length > 0 && currentFile != null)
                        {
                            if (binaryOut != null)
                            {
                                binaryOut.Write(bytes, 0, bytesRead);
                            }
                            //increase bytes loaded
                            fBytesLoaded += bytesRead;
                            // fBytesLoaded counts toward the current file and PBytesLoaded toward
                            // the whole transfer.
                            PBytesLoaded += bytesRead;

                            //Calculate progress
                            int pAll = (int)Math.Round((PBytesLoaded / PBytesTotal) * 100);
                            // Example: 1500 of 2000 bytes gives 75. A last chunk that overshoots
                            // the total gives more than 100, which the checks below clamp.
                            int pFile = (int)Math.Round((fBytesLoaded / fBytesTotal) * 100);

                            if (pAll <= 100)
                                progressAll = pAll;
                            else
                                progressAll = 100;
                            if (pFile <= 100)
                                progressFile = pFile;
                            else
                                progressFile = 100;

                            //end of file transfer
                            if (fBytesLoaded >= fBytesTotal)
                            {
                                // The file counts as complete once at least its declared size has
                                // arrived, and any surplus bytes in the chunk were already written
                                // to it. The flag records whether an open stream was closed.
                                bool fineDirectoryTrovata = false;
                                if (binaryOut != null)
                                {
                                    binaryOut.Flush();
                                    binaryOut.Close();
                                    binaryOut = null;
                                    fineDirectoryTrovata = true;

                                    // Removing the finished entry makes the next one Filelist[0],
                                    // which CheckFilelist requests; when no entries remain, it
                                    // ends the transfer.
                                    Filelist.Remove(currentFile);
                                    CheckFilelist();
                                }
                                // With no open stream, the size was reached without any output, so
                                // the same file is requested again.
                                if (!fineDirectoryTrovata)
                                    RequestCurrentFile();
                            }
                            
                            /* (preso parecchie ore per capire perchè non truncava i msg ricevuti e applicava concatenazioni indesiderate per messaggi diversi..*/
                            sb = "";

                        }
                        /* Fine Fase di Ricezione Binaria */
                    }
                }
                catch (SocketException)
                {
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Continues a receive transfer after a file finishes: it requests the next file, or sends
        /// the completion message when the list is empty.
        /// </summary>
        public void CheckFilelist()
        {
            if (Filelist.Count > 0)
            {
                RequestCurrentFile();
            }
            else
            {
                EndTransfer();
            }
        }

        /// <summary>
        /// Makes Filelist[0] the current file, opens its output, and then sends a RequestFile
        /// message carrying its name. The output is already open when the reply bytes reach
        /// Process. An empty list does nothing.
        /// </summary>
        public void RequestCurrentFile()
        {
            try
            {
                if (Filelist.Count > 0)
                {
                    currentFile = Filelist[0];
                    BeginFileTransfer(currentFile);
                    List<string> filename = new List<string>();
                    filename.Add(Filelist[0].FileName);
                    NetworkMessage msg = new NetworkMessage(filename, NetworkMessageFlag.RequestFile);
                    Send(msg);
                    msg = null;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a name rejected by GetPathInside or a file that cannot be
                // opened, closes the connection.
                Stop();
            }
        }

        /// <summary>
        /// Resets the per-file counters to the new file's declared size, then opens its output.
        /// </summary>
        public void BeginFileTransfer(IxvaraFileInfo file)
        {
            fBytesLoaded = 0;
            fBytesTotal = file.FileSize;
            try
            {
                // The file's folder is created under parent.FileSaveToPath, where the file is
                // opened. Directory errors are ignored, and File.Open then throws if the folder
                // is missing.
                Directory.CreateDirectory(Directory.GetParent(GetPathInside(parent.FileSaveToPath, file.FileName)).FullName);
            }
            catch (Exception)
            {
            }
            // FileMode.Create overwrites a file already at that path.
            binaryOut = File.Open(GetPathInside(parent.FileSaveToPath, file.FileName), FileMode.Create);
        }

        /// <summary>
        /// Resolves name under baseFolder and throws IOException unless the result lies strictly
        /// inside that folder, compared case-insensitively. Example: base "C:\out" and name
        /// "..\x.txt" resolve to "C:\x.txt", which does not start with "C:\out\" and is rejected.
        /// An empty name resolves to the folder itself and fails the length check.
        /// </summary>
        private static string GetPathInside(string baseFolder, string name)
        {
            // The trailing separator keeps a sibling folder such as "C:\outer" from matching the
            // root "C:\out".
            string root = Path.GetFullPath(baseFolder + "\\");
            string full = Path.GetFullPath(baseFolder + "\\" + name);
            if (full.Length <= root.Length || !full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Invalid file name: " + name);
            }
            return full;
        }

        /// <summary>
        /// Finishes a receive transfer. It clears the file state and percentages and sends an
        /// empty-bodied SendFile message, which ProcessDataReceived on a receiving handler maps to
        /// EndProjectTransfer. If the save folder exists, it then opens that folder through the
        /// shell.
        /// </summary>
        public void EndTransfer()
        {
            fBytesLoaded = 0;
            fBytesTotal = 0;
            progressAll = 0;
            progressFile = 0;
            if (binaryOut != null)
            {
                binaryOut.Close();
            }
            binaryOut = null;
            currentFile = null;
            NetworkMessage msg = new NetworkMessage(new List<string>(), NetworkMessageFlag.SendFile);
            Send(msg);
            msg = null;
            if (Directory.Exists(parent.FileSaveToPath))
            {
                System.Diagnostics.Process.Start(parent.FileSaveToPath);
            }
        }

        /// <summary>
        /// Probes the connection by sending zero bytes in non-blocking mode, and on failure stops
        /// the handler and returns false. The original blocking mode is restored either way, and
        /// errors from that restore are ignored because the socket may already be closed.
        /// </summary>
        public bool Test()
        {
            bool originalBlockingState = ClientSocket.Blocking;
            try
            {
                byte[] tmp = new byte[1];
                ClientSocket.Blocking = false;
                // The count is 0, so nothing from the one-byte array is actually sent.
                ClientSocket.Send(tmp, 0, SocketFlags.None);
                return true;
            }
            catch (Exception)
            {
                Stop();
            }
            finally
            {
                try
                {
                    ClientSocket.Blocking = originalBlockingState;
                }
                catch (Exception) { }
            }

            return false;
        }

        /// <summary>
        /// Clears the global active entity if it has this handler's DeviceID, clears Alive and
        /// closes the socket. Every error is swallowed, so callers in catch blocks never see a new
        /// exception.
        /// </summary>
        public void Stop()
        {
            try
            {
                if(Program.ActiveIxvaraEntity != null && Program.ActiveIxvaraEntity.DeviceID.Equals(parent.DeviceID))
                {
                    //se sto chiudendo il target attivo lo rimuovo dalla variabile globale.
                    Program.ActiveIxvaraEntity = null;
                }
                continueProcess = false;
                if (ClientSocket != null)
                {
                    ClientSocket.Blocking = false;
                    ClientSocket.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads false and ignores writes when there is no socket.
        /// </summary>
        public bool Blocking
        {
            get
            {
                return ClientSocket != null && ClientSocket.Blocking;
            }
            set
            {
                if (ClientSocket != null)
                {
                    ClientSocket.Blocking = value;
                }
            }
        }

        /// <summary>
        /// Sends the whole array. A null socket or any send error stops the handler instead of
        /// throwing, so callers learn of a failure only through Alive.
        /// </summary>
        public void Send(byte[] byteData)
        {
            try
            {
                if (ClientSocket != null)
                {
                    ClientSocket.Send(byteData, 0, byteData.Length, SocketFlags.None);
                }
                else
                {
                    Stop();
                }
            }
            catch (Exception)
            {
                Stop();
            }
        }

        /// <summary>
        /// Same as the overload above, but sends length bytes of byteData starting at start.
        /// </summary>
        public void Send(byte[] byteData, int start, int length)
        {
            try
            {
                if (ClientSocket != null)
                {
                    ClientSocket.Send(byteData, start, length, SocketFlags.None);
                }
                else
                {
                    Stop();
                }
            }
            catch (Exception)
            {
                Stop();
            }
        }

        /// <summary>
        /// Serializes the message with GetBytes and sends it through the whole-array overload,
        /// which has the same stop-on-failure behaviour.
        /// </summary>
        public void Send(NetworkMessage msg)
        {
            Send(msg.GetBytes());
        }

        /// <summary>
        /// False after Stop; ClientService drops the handler from the pool once this turns false.
        /// </summary>
        public bool Alive
        {
            get
            {
                return continueProcess;
            }
        }

        /// <summary>
        /// Cuts each complete message out of sb and dispatches it by type, then leaves in bytes and
        /// bytesRead only the received bytes that belong to no message.
        /// </summary>
        private void ProcessDataReceived()
        {
            try {
                if (parent != null)
                {
                    // The received chunk with one character per byte: the messages are cut out of
                    // it as well, so the bytes left (file data) stay as they came.
                    Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
                    string rest = latin1.GetString(bytes, 0, bytesRead);
                    // Each pass removes one message's text from sb, and the loop ends when no
                    // start marker remains.
                    while (sb.Length > 0 && sb.IndexOf("[MSG(") > -1)
                    {
                        data = sb;

                        int startIndex = data.IndexOf("[MSG(");
                        // The end marker is searched for from the start marker onward, so an
                        // earlier stray "MSG]" is not matched.
                        int endIndex = data.IndexOf("MSG]", startIndex);
                        // Example: sb "x[MSG(a)MSG]y" gives startIndex 1 and endIndex 8, so the
                        // length is 8 + 4 - 1 = 11 and data2 is "[MSG(a)MSG]"; the 4 covers the
                        // end marker.
                        data2 = data.Substring(startIndex, endIndex + 4 - startIndex);
                        // Replace removes every occurrence of that exact message text, so
                        // identical copies within one read are dispatched once.
                        data = data.Replace(data2, "");
                        sb = data;
                        // The message is turned back into its UTF-8 bytes and those are read as
                        // Latin-1. That gives the exact byte pattern the message has in rest, so
                        // only those bytes are removed.
                        rest = rest.Replace(latin1.GetString(Encoding.UTF8.GetBytes(data2)), "");

                        msg = new NetworkMessage(data2);


                        switch (msg.Type)
                        {
                            case NetworkMessageFlag.Register:
                                // Register needs at least nine body fields, and shorter ones are
                                // ignored. Fields 0 to 8 are IP, name, port, status, display
                                // version, project list, project, device ID and unlock key; later
                                // fields are optional.
                                if (msg.Body.Count >= 9)
                                {
                                    parent.IP = msg.Body[0];
                                    parent.Name = msg.Body[1];
                                    // int.Parse throws on a non-numeric port. The outer catch then
                                    // abandons the rest of this chunk, including the byte reset at
                                    // the end.
                                    parent.Port = int.Parse(msg.Body[2]);
                                    try
                                    {
                                        // A status name that is not in ConnectionStatus falls back
                                        // to Unknown.
                                        parent.Status = (ConnectionStatus)Enum.Parse(typeof(ConnectionStatus), msg.Body[3]);
                                    }
                                    catch
                                    {
                                        parent.Status = ConnectionStatus.Unknown;
                                    }
                                    parent.DisplayVersion = msg.Body[4];

                                    // Counted before the update so the dialog refreshes only when
                                    // the number of projects changes.
                                    int projectCount = parent.AvailableProjects.Count;
                                    parent.UpdateProjectList(msg.Body[5]);

                                    parent.Project = msg.Body[6];
                                    parent.DeviceID = msg.Body[7];
                                    parent.UnlockKey = msg.Body[8];

                                    if (msg.Body.Count >= 10)
                                    {
                                        try{
                                            parent.Version = msg.Body[9].ToString();
                                        }catch{
                                            parent.Version = "2.0";
                                        }
                                    }
                                    // The eleventh field is optional; senders with fewer fields
                                    // get null.
                                    if (msg.Body.Count >= 11)
                                    {
                                        parent.StartupProject = msg.Body[10];
                                    }
                                    else
                                    {//Handle temporarily for backward compatibility
                                        parent.StartupProject = null;
                                    }

                                    #region Get the jukebox
                                    if(parent.StartupProject == "ixvara"
                                       && parent.Project == "ixvara"
                                       && parent.DeviceID == " "
                                       && parent.UnlockKey == " ")
                                    {
                                        parent.Type = MulticastDeviceType.OSJukebox;
                                    }
                                    #endregion



                                    #region Unlocking jukebox
                                    // The twelfth field is optional; when it is absent the value
                                    // is an empty string.
                                    if (msg.Body.Count >=12)
                                    {
                                        parent.UnlockKeyJukebox = msg.Body[11];
                                    }
                                    else
                                    {
                                        parent.UnlockKeyJukebox = "";
                                    }
                                    #endregion


                                    // The thirteenth field is a type code, and codes not listed
                                    // leave Type as already set. Without this field, Type is set
                                    // to OSStandard, replacing any value from the check above.
                                    if (msg.Body.Count >= 13)
                                    {
                                        string type = msg.Body[12];
                                        if (type == "4")
                                        {
                                            parent.Type = MulticastDeviceType.OSIxvaraWeb;
                                        }
                                        else if (type == "5")
                                        {
                                            parent.Type = MulticastDeviceType.OSIxvara;
                                        }
                                        else if (type == "8")
                                        {
                                            parent.Type = MulticastDeviceType.OSJukebox;
                                        }
                                        else if (type == "9")
                                        {
                                            parent.Type = MulticastDeviceType.OSMediaTool;
                                        }
                                        else if (type == "10")
                                        {
                                            parent.Type = MulticastDeviceType.OSStandardSV5;
                                        }
                                        else if (type == "11")
                                        {
                                            parent.Type = MulticastDeviceType.OSINFinity;
                                        }
                                    }
                                    else
                                    {
                                        parent.Type = MulticastDeviceType.OSStandard;
                                    }

                                    if (Program.DeviceDialog != null && parent.AvailableProjects.Count != projectCount)
                                    {
                                        Program.DeviceDialog.RefreshClientProjects();
                                    }

                                    // Run after Name and IP are set, so any older entity with the
                                    // same pair is disconnected.
                                    CheckForInvalidTouchControls(parent);

                                    // With a single known entity, that entity becomes the active
                                    // one.
                                    if (Program.IxvaraEntities.Count == 1)
                                    {
                                        Program.ActiveIxvaraEntity = Program.IxvaraEntities[0];
                                    }
                                }
                                break;

                            case NetworkMessageFlag.StartFileTransfer:
                                parent.ProjectTransfer();
                                break;

                            // A RequestFile message with exactly one body field is the peer asking
                            // for that file by name.
                            case NetworkMessageFlag.RequestFile:
                                if (msg.Body.Count == 1)
                                {
                                    parent.SendFile(msg.Body[0]);
                                }
                                break;

                            // SendFile marks the end of a transfer.
                            case NetworkMessageFlag.SendFile:
                                parent.EndProjectTransfer();
                                break;

                            // An Error message from the peer closes this connection.
                            case NetworkMessageFlag.Error:
                                Stop();
                                break;

                            case NetworkMessageFlag.CPUData:
                                break;

                            // A file listing from the device replaces parent.DeviceFiles; an empty
                            // body keeps the previous list.
                            case NetworkMessageFlag.FileData:
                                if (msg.Body.Count > 0)
                                {
                                    parent.DeviceFiles = IxvaraFileInfo.FromStringArray(msg.Body);
                                    if (Program.DeviceDialog != null)
                                    {
                                        Program.DeviceDialog.ShowClientFiles();
                                    }
                                }
                                break;

                            // These message types need no action here.
                            case NetworkMessageFlag.RequestFilesData:
                                break;
                            case NetworkMessageFlag.NotRegistered:
                                break;
                            case NetworkMessageFlag.RequestCPUData:
                                break;
                            case NetworkMessageFlag.Inserted:
                                break;
                            default:
                                break;
                        }
                    }

                    // The bytes left are put back into the byte fields, which the binary stage
                    // that follows writes.
                    bytes = latin1.GetBytes(rest);
                    bytesRead = bytes.Length;
                }
            }
            catch (Exception) { }
        }
    }
}
