/*
 * Holds one configured device connection of the designer project: its socket and protocol type,
 * address, name and options. It saves and restores these through custom serialization, with
 * fallbacks for keys that older data may lack. Start builds a UDP, TCP client or server, or serial
 * connection object from the socket and protocol types, runs its Main on a new thread, and for TCP
 * arms a Windows Forms timer whose Tick stops and restarts the link; Stop tears all of this down.
 * Send forwards bytes at once or, when SendInterval is set, paces them through a ring buffer that
 * a threading timer drains under lock(this). Two ListViewItems show the configuration and the live
 * status, and the EIB helpers map group address strings to names.
 */
using ABB.i_bus.eibN146;
using SharedLibrary.Controls;
using SharedLibrary.Helper;
namespace scdesigner
{
    using System;
    using System.IO.Ports;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Serializable combined with ISerializable makes the runtime call GetObjectData to save and
    /// the (SerializationInfo, StreamingContext) constructor to restore, so both must use the same
    /// key names and value types.
    /// </summary>
    [Serializable]
    public class SCDeviceConnectionController : ISerializable
    {
     
        /// <summary>
        /// Seconds between forced reconnects; multiplied by 1000 for the timer's milliseconds, so
        /// the default 3600 gives 3,600,000 ms. Both constructors overwrite it.
        /// </summary>
        public int ReconnectInterval = 3600;
        public ListViewItem StatusListViewItem;
        public SCEvent[] AwaitedResponses = new SCEvent[0];
        public SCDeviceConnection Connection;
        /// <summary>
        /// Runs Connection.Main; created in Start, aborted and cleared in Stop.
        /// </summary>
        private Thread ConnectionThread;
        private DeviceSocketType innerSocketType;
        private DeviceProtocolType innerDeviceType;
        private string innerIP;
        private int innerPort;
        private string innerErrorMessage;
        /// <summary>
        /// The one instance the ListViewItem getter rebuilds and returns on every access, so
        /// callers holding it see later changes.
        /// </summary>
        private ListViewItem innerListViewItem = new ListViewItem();
        private string innerName;
        /// <summary>
        /// Set true just before the connection thread starts and false first thing in Stop; it
        /// gates Start, Send and the buffered sends. It differs from Connected, which also needs
        /// the connection object to report a live link.
        /// </summary>
        public bool Alive;
        /// <summary>
        /// Reset to zero by Stop.
        /// </summary>
        public int BytesOut;
        public int BytesIn;
        /// <summary>
        /// Protocol-specific settings. For Serial, index 0 is the port name, 1 and 2 are ints
        /// passed to SCSerialClient, 3 is a parity code and 4 a stop-bits code. For
        /// SCTouchControlRemote, index 0 is a bool server-mode flag. For OutlookCalendar, index 0
        /// fills the second list column.
        /// </summary>
        public object[] AdditionalInformation;
        public SCSerialDriver SerialDriver;
        public SCCustomEventList CustomEventList;
        public SCEvent[] TemporaryEventList = new SCEvent[0];
        public string LastReceivedString = "";
        public Delegate IncomingBytesProcessor;
        public SCDeviceConnectionLogger Logger;
        /// <summary>
        /// UI-thread timer; each Tick calls Stop then Start. Start only starts it for TCP
        /// connections.
        /// </summary>
        private System.Windows.Forms.Timer Reconnect;

        public bool DisconnectAfterEachEvent;
        public bool ReconnectBeforeEachEvent;
        public bool ReconnectOnDemand;
        public TreeNode EIBGroupAddresses;
        public string[] EIBGroupAddressesStrings;

        /// <summary>
        /// Minimum milliseconds between sends; 0 turns pacing off. It is the period of
        /// SendBufferCallbackTimer and, scaled by SCSecond.Millisecond, is compared against
        /// DateTime ticks.
        /// </summary>
        public int SendInterval;
        /// <summary>
        /// Ring buffer of 0xff (255) slots. WritePointer is the next free slot and ReadPointer the
        /// next one to send. Equal pointers mean either empty or full, which the two flags below
        /// tell apart.
        /// </summary>
        private byte[][] SendBuffer = new byte[0xff][];
        private bool SendBufferEmpty = true;
        private bool SendBufferFull = false;
        private System.Threading.Timer SendBufferCallbackTimer = null;
        private int WritePointer;
        private int ReadPointer;
        /// <summary>
        /// DateTime ticks of the most recent immediate or buffered send.
        /// </summary>
        private long LastSendTime;
        // for storing the complete output objekt tree
        public string[][] OutputObjects;


        /*
         * Konstruktor
         */                                      
        public SCDeviceConnectionController( DeviceSocketType SocketType, DeviceProtocolType DeviceType, string IP, int Port, string Name, int ReconnectInterval)
        {                                      
            // Fields are set directly. The exception is Name, whose setter also renames
            // StatusListViewItem, which is still null at this point.
            this.innerSocketType = SocketType; 
            innerDeviceType = DeviceType;     
            innerPort = Port;                   
            innerIP = IP;                      
            this.Name = Name;                   
            this.ReconnectInterval=ReconnectInterval;

            Reconnect=new System.Windows.Forms.Timer();
            // The timer is created and wired here but not started; Start starts it.
            Reconnect.Interval = ReconnectInterval * 1000;
            Reconnect.Tick += new EventHandler(Reconnect_Tick);
            
            // UpdateStatusListViewItem creates StatusListViewItem here, because it is still null.
            UpdateListViewItem();
            UpdateStatusListViewItem();
        }

     
        /// <summary>
        /// Forces a full reconnect each interval. Stop stops this timer, and Start restarts it for
        /// TCP.
        /// </summary>
        private void Reconnect_Tick(object sender, EventArgs e)
        {
            Stop();
            Start();
        }
     

        /// <summary>
        /// Picks the configuration item's image index from the protocol type. Each assignment goes
        /// through the ListViewItem getter, which rebuilds the subitems. Protocol types not listed
        /// leave the image unchanged.
        /// </summary>
        public void UpdateListViewItem()
        {
            switch (innerDeviceType)
            {
                case DeviceProtocolType.Raw:
                    // Raw uses a different icon when a SerialDriver is attached, so this must run
                    // again after SerialDriver changes.
                    if (SerialDriver != null)
                    {
                        ListViewItem.ImageIndex = 79;
                    }
                    else
                    {
                        ListViewItem.ImageIndex = 21;
                    }
                    break;
                case DeviceProtocolType.SCMaster4:
                    ListViewItem.ImageIndex = 80;
                    break;
                case DeviceProtocolType.SCMaster16:
                    ListViewItem.ImageIndex = 34;
                    break;
                case DeviceProtocolType.SCMasterLite:
                    ListViewItem.ImageIndex = 81;
                    break;                
                case DeviceProtocolType.OwnDevice:
                    ListViewItem.ImageIndex = 44;
                    break;
                case DeviceProtocolType.WingsPlatinum:
                    ListViewItem.ImageIndex = 32;
                    break;
                case DeviceProtocolType.EIBN146:
                    ListViewItem.ImageIndex = 68;
                    break;
                case DeviceProtocolType.ABBIPGateway:
                    ListViewItem.ImageIndex = 69;
                    break;
                case DeviceProtocolType.MIX16x4:
                    ListViewItem.ImageIndex = 70;
                    break;
                case DeviceProtocolType.SCLanIR: //SC_LAN_IR
                    ListViewItem.ImageIndex = 71;
                    break;
                case DeviceProtocolType.WebResource:
                    ListViewItem.ImageIndex = 6;
                    break;
                case DeviceProtocolType.SCNetModule:
                    ListViewItem.ImageIndex = 82;
                    break;
                case DeviceProtocolType.SCPCControl:
                    ListViewItem.ImageIndex = 22;
                    break;
                case DeviceProtocolType.SCMediaEnginePlayer:
                    ListViewItem.ImageIndex = 88;
                    break;
                case DeviceProtocolType.Logic: //Logic
                    ListViewItem.ImageIndex = 87;
                    break;
                case DeviceProtocolType.OutlookCalendar: //Outlook Calendar
                    ListViewItem.ImageIndex = 92;
                    break;
                case DeviceProtocolType.SCTouchControlRemote: //SCLAN Touch Controller
                    ListViewItem.ImageIndex = 97;
                    break;
                case DeviceProtocolType.SCRemote: //SCRemote
                    ListViewItem.ImageIndex = 67;//this is the client
                    break;
                case DeviceProtocolType.SCLanRelayOut8: //SCLanRelayOut8.dll
                    ListViewItem.ImageIndex = 100;
                    break;
                case DeviceProtocolType.SCLanDMX512InOut: //SCLanDMX512Out.dll
                    ListViewItem.ImageIndex = 99;
                    break;
                case DeviceProtocolType.SCLanSwitchIn: //SCLanSwitchIn.dll
                    ListViewItem.ImageIndex = 101;
                    break;
                case DeviceProtocolType.UPnP:
                    ListViewItem.ImageIndex = 104;
                    break;
                case DeviceProtocolType.RSSFeed:
                    ListViewItem.ImageIndex = 105;
                    break;
                case DeviceProtocolType.EIBN148:
                    ListViewItem.ImageIndex = 106;
                    break;
                default:
                    break;
            }
        }
     

        /*
         * Konstruktor durch deserialisierung
         */
        public SCDeviceConnectionController(SerializationInfo info, StreamingContext ctxt)
        {
            // These six keys have no try, so if any is missing deserialization fails. Type and
            // Protocol were stored as int and are cast back to their enums.
            innerIP = (string) info.GetValue("IP", typeof(string));
            innerPort = (int) info.GetValue("Port", typeof(int));
            innerSocketType = (DeviceSocketType) info.GetValue("Type", typeof(int));
            Name = (string) info.GetValue("Name", typeof(string));
            innerDeviceType = (DeviceProtocolType)info.GetValue("Protocol", typeof(int));
            AdditionalInformation=(Object[]) info.GetValue("AdditionalInformation", typeof(Object[]));
            try
            {
                // Optional key; when it is absent, SerialDriver stays null.
                SerialDriver = (SCSerialDriver)info.GetValue("SerialDriver", typeof(SCSerialDriver));
            }
            catch (Exception) { }
            
            try 
            {
                // If the primary key is missing, a second key is tried; if both fail,
                // CustomEventList stays null.
                CustomEventList = (SCCustomEventList) info.GetValue("CustomEventList", typeof(SCCustomEventList));
            }
            catch (Exception ) 
            {
                try
                {
                    CustomEventList = (SCCustomEventList)info.GetValue("ABBIPGateway", typeof(SCCustomEventList));
                }
                catch (Exception){}
            }

            try
            {
                // When the key is absent, the field initializer value of 3600 is kept.
                ReconnectInterval = (int)info.GetValue("ReconnectInterval", typeof(int));
            }catch(Exception){}

            
            Reconnect=new System.Windows.Forms.Timer();
            // The 1000L makes the product a long, so the check cannot overflow itself. For
            // example, 3,000,000 s gives 3,000,000,000 ms, which exceeds Int32.MaxValue
            // (2,147,483,647), so the else branch uses 86400 ms instead.
            if (ReconnectInterval*1000L < Int32.MaxValue)
            {
                Reconnect.Interval = ReconnectInterval*1000;
            }
            else
            {
                Reconnect.Interval = 86400; //no adjustement occured
            }
            Reconnect.Tick += new EventHandler(Reconnect_Tick);

            try
            {
                // Both flags are read in one try, so if only the second key is missing, both fall
                // back to false.
                ReconnectBeforeEachEvent = (bool)info.GetValue("ReconnectBeforeEachEvent", typeof(bool));
                DisconnectAfterEachEvent = (bool)info.GetValue("DisconnectAfterEachEvent", typeof(bool));
            }
            catch (Exception)
            {
                ReconnectBeforeEachEvent = false;
                DisconnectAfterEachEvent = false;
            }
            try
            {
                // The tree and the strings fall back together, to null and an empty array; code
                // that uses the strings checks them for null.
                EIBGroupAddresses = (TreeNode)info.GetValue("EIBGroupAddresses", typeof(TreeNode));
                EIBGroupAddressesStrings= (string[])info.GetValue("EIBGroupAddressesStrings", typeof(string[]));
            }
            catch (Exception)
            {
                EIBGroupAddresses = null;
                EIBGroupAddressesStrings = new string[0];
            }

            try
            {
                // A missing key gives 0, so older data sends without pacing.
                SendInterval = (int)info.GetValue("SendInterval", typeof(int));
            }
            catch (Exception)
            {
                SendInterval = 0;
            }

            try
            {
                OutputObjects = (string[][])info.GetValue("OutputObjects", typeof(string[][]));
            }
            catch (Exception) { OutputObjects = null; }

            // Runs after every field is restored, because the Raw icon depends on SerialDriver.
            UpdateListViewItem();
            UpdateStatusListViewItem();
        }     
     

        /*
         * Parameter serialisieren
         */
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Every key the constructor reads is written here, with the enums stored as int. The
            // constructor's fallbacks only matter for data saved without some of these keys.
            info.AddValue("IP", IP);
            info.AddValue("Port", Port);
            info.AddValue("Type", (int) innerSocketType);
            info.AddValue("Name", Name);
            info.AddValue("Protocol", (int) innerDeviceType);
            info.AddValue("AdditionalInformation", AdditionalInformation);            
            info.AddValue("SerialDriver", SerialDriver);
            info.AddValue("CustomEventList", CustomEventList);
            info.AddValue("ReconnectInterval", ReconnectInterval);
            info.AddValue("ReconnectBeforeEachEvent", ReconnectBeforeEachEvent);
            info.AddValue("DisconnectAfterEachEvent", DisconnectAfterEachEvent);
            info.AddValue("EIBGroupAddresses", EIBGroupAddresses);
            info.AddValue("EIBGroupAddressesStrings", EIBGroupAddressesStrings);
            info.AddValue("SendInterval", SendInterval);
            info.AddValue("OutputObjects", OutputObjects);
        }


        public string Name
        {
            get
            {
                return innerName;
            }
            set
            {
                innerName = value;
                // Keeps the status list row's text in step with the name.
                if (StatusListViewItem != null) StatusListViewItem.Text = value;                
            }
        }

        /*
         * gibt ein ListViewItem Array zurück, dass sich zur Anzeige in
         * einer ListView eignet.
         */
        public ListViewItem ListViewItem
        {
            // Rebuilt on every access, with four columns: the name; the IP, or for Serial the port
            // name; the port or a blank; and the serial driver's name or "-". Text is set after
            // Clear so the first column holds Name.
            get
            {
                innerListViewItem.SubItems.Clear();
                innerListViewItem.Text = Name;

                if (SocketType != DeviceSocketType.Serial)
                {
                    // A null IP shows as an empty string.
                    innerListViewItem.SubItems.Add(IP ?? "");
                }
                else
                {
                    // For Serial with null AdditionalInformation, no column is added here, so the
                    // later columns each move one place left.
                    if (AdditionalInformation!=null)
                        innerListViewItem.SubItems.Add((string)AdditionalInformation[0]);
                }

                try
                {                   
                    // The port column is blank for the first connection in the project's list and
                    // for web, RSS, logic, UPnP and serial entries. If reading the project's
                    // connections throws, it is also blank.
                    if ((Array.IndexOf(SCDesigner.Project.Connections, this) == 0 ||
                       DeviceType == DeviceProtocolType.WebResource ||
                       DeviceType == DeviceProtocolType.RSSFeed ||
                       DeviceType == DeviceProtocolType.Logic || 
                       SocketType == DeviceSocketType.Serial || 
                       DeviceType == DeviceProtocolType.UPnP)) 
                        innerListViewItem.SubItems.Add(""); 
                    else
                        innerListViewItem.SubItems.Add(Port.ToString());                    
                }
                catch (Exception)
                {
                    innerListViewItem.SubItems.Add("");
                }                                                 

                // Outlook Calendar
                if (DeviceType == DeviceProtocolType.OutlookCalendar)
                {
                    try
                    {
                        // The calendar type shows AdditionalInformation[0] where the IP would go
                        // and blanks the port. If that read throws, for example on a null
                        // AdditionalInformation, both columns are blanked.
                        innerListViewItem.SubItems[1].Text = (string)AdditionalInformation[0];
                        innerListViewItem.SubItems[2].Text = "";
                    }
                    catch (Exception)
                    {
                        innerListViewItem.SubItems[1].Text = "";
                        innerListViewItem.SubItems[2].Text = "";
                    }
                }

                if (SerialDriver != null)
                {
                    innerListViewItem.SubItems.Add(SerialDriver.Name);
                }
                else
                {
                    innerListViewItem.SubItems.Add("-");
                }

                return innerListViewItem;
            }
        }

        /// <summary>
        /// Event-handler signature, so the status refresh can be attached to events.
        /// </summary>
        public void UpdateStatusListViewItem(object o, EventArgs e)
        {
            UpdateStatusListViewItem();
        }

        /// <summary>
        /// Keeps the status row at exactly two subitems: name and status text. Image index 21 means
        /// connected and 23 means not. Any exception during the refresh is swallowed.
        /// </summary>
        public void UpdateStatusListViewItem()
        {
            try
            {
                if (StatusListViewItem == null)
                   StatusListViewItem = new ListViewItem(new string[] { Name, "" });
                // A row with the wrong subitem count is reset to two blanks, which the lines below
                // then fill.
                if (StatusListViewItem.SubItems.Count != 2)
                {
                    StatusListViewItem.SubItems.Clear();
                    StatusListViewItem.SubItems.Add("");
                    StatusListViewItem.SubItems.Add("");
                }
                if (Connected)
                    StatusListViewItem.ImageIndex = 21;
                else
                    StatusListViewItem.ImageIndex = 23;
                
                StatusListViewItem.SubItems[0].Text = Name;
                StatusListViewItem.SubItems[1].Text = StatusMessage;
                StatusListViewItem.ToolTipText = StatusMessage;
            }
            catch (Exception)
            {
            }
        }

        /*
         * gibt die eingestellte IP-Adresse als String zurück
         */
        public string IP
        {
            get { return innerIP; }
        }

        /*
         * gibt den eingestellten Port als Integer zurück
         */
        public int Port
        {
            get { return innerPort; }
        }

        public bool Connected
        {
            get
            {
                // Needs both a connection object and its own Connected flag, so it is false after
                // Stop clears Connection.
                return Connection != null && Connection.Connected;
            }
        }

        public DeviceSocketType SocketType
        {
            get { return innerSocketType; }
        }

        public DeviceProtocolType DeviceType
        {
            get { return innerDeviceType; }
        }
        

        /*
         * öffnet die Verbindung
         */
        public void Start()
        {
            // Start does nothing unless the application's start or stop toolbar button is enabled,
            // which ties connecting to the UI state.
            if (!(SCDesigner.App.tb_button_connection_start.Enabled
               || SCDesigner.App.tb_button_connection_stop.Enabled))
            {
                return;
            }
            // Calling Start on a running connection only refreshes the status.
            if (!Alive)
            {
                // These hold only 0 or 1 and are passed only to the SCUdpClient constructor.
                int tcpServerBufferSize = 0;
                int tcpClientBufferSize = 0;
                
                try
                {
                    // is TCP server mode?
                    switch (DeviceType)
                    {
                        case DeviceProtocolType.WingsPlatinum:
                        case DeviceProtocolType.SCPCControl:
                            tcpServerBufferSize= 1;
                            break;
                        case DeviceProtocolType.SCTouchControlRemote:
                            // SCTouchControlRemote requires index 0 to be a bool. A null or wrong
                            // type throws into the catch below, which records the message.
                            bool ServerMode = (bool) AdditionalInformation[0];
                            if (ServerMode)
                                tcpServerBufferSize = 1;
                            else
                                tcpClientBufferSize = 1;
                            break;
                    }

                    switch (SocketType)
                    {
                       case DeviceSocketType.UDP:
                            Connection = new SCUdpClient(this, DeviceType, IP, Port, tcpClientBufferSize, tcpServerBufferSize);
                            break;

                       case DeviceSocketType.TCP:

                            // Wings Platinum Server
                            if (DeviceType == DeviceProtocolType.WingsPlatinum )
                            {
                                // For TCP, WingsPlatinum listens on Port as a server with no IP.
                                // SCTouchControlRemote picks server or client by its flag. Every
                                // other type connects as a client to IP:Port.
                                Connection = new SCTcpServer(this, DeviceType, Port);
                            }
                            else
                            if (DeviceType == DeviceProtocolType.SCTouchControlRemote)
                            {
                                bool ServerMode=(bool) AdditionalInformation[0];
                                if (ServerMode)
                                    Connection = new SCTcpServer(this, DeviceType, Port);
                                else
                                    Connection = new SCTcpClient(this, DeviceType, IP, Port);
                            }
                            else
                            {
                                Connection = new SCTcpClient(this, DeviceType, IP, Port);
                            }
                            break;

                       case DeviceSocketType.Serial:
                            // Fill Port Settings from AdditionalInformation
                            Parity ParitySetting = Parity.None;
                            StopBits StopBitsSetting = StopBits.One;
                            // Parity codes 0/1/2 map to None/Odd/Even and stop-bit codes 0/1 map
                            // to One/Two; other codes keep None and One. Example: [3]=2 and [4]=1
                            // give Even parity with two stop bits.
                            switch ((int) AdditionalInformation[3])
                            {
                                case 0: ParitySetting = Parity.None; break;
                                case 1: ParitySetting = Parity.Odd; break;
                                case 2: ParitySetting = Parity.Even; break;
                                default:
                                    break;
                            }
                            switch ((int)AdditionalInformation[4])
                            {
                                case 0: StopBitsSetting = StopBits.One; break;
                                case 1: StopBitsSetting = StopBits.Two; break;
                                default:
                                    break;
                            }
                            // Argument order is the port name, then int [1], the parity, int [2]
                            // and the stop bits.
                            Connection = new SCSerialClient(this,
                                                            DeviceType,
                                                            (string) AdditionalInformation[0],
                                                            (int) AdditionalInformation[1],
                                                            ParitySetting,
                                                            (int)AdditionalInformation[2],
                                                            StopBitsSetting);
                            break;
                    }

                    if (Connection != null)
                    {
                        // The thread copies the UI culture, so culture-dependent lookups on it
                        // match the caller's thread.
                        ConnectionThread = new Thread(Connection.Main);
                        ConnectionThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                        ConnectionThread.Priority = ThreadPriority.Normal;
                    }

                    if (ConnectionThread != null)
                    {
                        // Alive is set before the thread starts, so code on the thread already
                        // sees it as true.
                        Alive = true;
                        ConnectionThread.Start();
                    }

                    if (SocketType == DeviceSocketType.TCP)
                    {
                        // Start autoreconnect if TCP
                        if (Reconnect.Interval > 5000)
                        {
                            Reconnect.Interval = ReconnectInterval * 1000;
                            Reconnect.Start();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any setup failure lands in ErrorMessage: in Connection's message if a
                    // connection was already assigned, otherwise in innerErrorMessage.
                    ErrorMessage = ex.Message;
                }
            }
            UpdateStatusListViewItem();
        }


        /// <summary>
        /// Event-handler signature; it only restarts a connection that has a thread and is Alive.
        /// </summary>
        public void KillAndRestart(object o, EventArgs e)
        {
            if ((ConnectionThread != null) && (this.Alive))
            {
                Stop();
                Start();
            }
        }

        /**
         * Sendet die angegebenen Bytes zu dem Ger?t
         */
        public void Send(byte[] toSend)
        {           
            // Shares lock(this) with SendBufferCallbackMethod, so buffer pointers and flags never
            // change on two threads at once.
            lock(this)
            {
                if (Alive)
                {
                    // UDP sends without a Connected state because it needs no established link.
                    if (Connected || (SocketType == DeviceSocketType.UDP))
                    {
                        if (SendInterval == 0)
                        {
                            Connection.Send(toSend, true);
                            LastSendTime = DateTime.Now.Ticks;
                        }
                        else
                        {
                            // If more than SendInterval has passed since the last send, the bytes
                            // go now; otherwise they are queued. Example: SendInterval 100 with
                            // the last send 40 ms ago queues the message, and the timer sends one
                            // message per 100 ms tick.
                            if (DateTime.Now.Ticks > (LastSendTime + SendInterval * SCSecond.Millisecond))
                            {
                                Connection.Send(toSend, true);
                                LastSendTime = DateTime.Now.Ticks;
                            }
                            else
                            {
                                // When the buffer is full, toSend is discarded.
                                if (!SendBufferFull)
                                {
                                    // buffer Send-Event
                                    SendBuffer[WritePointer] = toSend;
                                    WritePointer++;
                                    // Wraps after slot 254. The buffer is full when the writer
                                    // catches up with the reader.
                                    if (WritePointer >= SendBuffer.Length) WritePointer = 0;
                                    if (WritePointer == ReadPointer) SendBufferFull = true;
                                    SendBufferEmpty = false;

                                    // Start SendBuffer-Callback-Timer
                                    if (SendBufferCallbackTimer == null)
                                        SendBufferCallbackTimer = new System.Threading.Timer(new TimerCallback(SendBufferCallbackMethod), null, SendInterval, SendInterval);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs on a thread-pool thread and sends one buffered message per tick. If the connection
        /// is down, the message is still consumed without being sent. Once the buffer is empty, the
        /// timer is disposed so the next queued Send creates a new one.
        /// </summary>
        private void SendBufferCallbackMethod(Object state)
        {
            lock (this)
            {
                if (!SendBufferEmpty)
                {
                    if (Alive)
                    {
                        if (Connected || (SocketType == DeviceSocketType.UDP))
                        {
                            Connection.Send(SendBuffer[ReadPointer], true);
                            LastSendTime = DateTime.Now.Ticks;
                        }
                    }
                    ReadPointer++;
                    if (ReadPointer >= SendBuffer.Length) ReadPointer = 0;
                    if (WritePointer == ReadPointer) SendBufferEmpty = true;
                    // Taking a message frees a slot, so the buffer cannot be full anymore.
                    SendBufferFull = false;
                }

                if (SendBufferEmpty)
                {
                    try { SendBufferCallbackTimer.Dispose(); }
                    catch (Exception) { }
                    SendBufferCallbackTimer = null;
                }
            }
        }

        /// <summary>
        /// Only acts while Alive. It disposes the send timer (the try also covers a null timer),
        /// stops reconnecting, and clears Alive before closing the connection so Send and the
        /// callback stop using it. Queued entries and the pointers stay in the buffer.
        /// </summary>
        public void Stop()
        {
            if (Alive)
            {
                try { SendBufferCallbackTimer.Dispose(); }
                catch (Exception) { }
                SendBufferCallbackTimer = null;
                Reconnect.Stop();
               
                Alive = false;

                if (Connection != null)
                {
                    Connection.Close();
                    Connection = null;
                }
                if (ConnectionThread != null)
                {
                    ConnectionThread.Abort();
                    ConnectionThread = null;
                }

                BytesOut = 0;
                BytesIn = 0;

                UpdateStatusListViewItem();               
            }
        }


        /// <summary>
        /// Prefers the connection's own message while a connection exists, otherwise the stored
        /// one, and never returns null. The setter sends the message to the connection and drops
        /// the stored copy.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (Connection != null) return Connection.ErrorMessage;
                if (innerErrorMessage != null) return innerErrorMessage;
                return "";
            }
            set
            {
                if (Connection != null) 
                {
                    Connection.ErrorMessage = value;
                    innerErrorMessage = null; 
                }
                else innerErrorMessage = value;
            }
        }


        /// <summary>
        /// Precedence is any error text, then Active/Connected, Active or Inactive, looked up
        /// through SCDesigner.RM.
        /// </summary>
        public string StatusMessage
        {
            get
            {               
                if (ErrorMessage.Length > 0)
                   return ErrorMessage;                

                if (Alive)
                {
                    if (Connection != null && Connection.Connected )
                        return SCDesigner.RM.GetString("ACTIVE") + "/" + SCDesigner.RM.GetString("CONNECTED");
                    else
                       return SCDesigner.RM.GetString("ACTIVE");
                }                
                return SCDesigner.RM.GetString("INACTIVE");
            }
        }

        /// <summary>
        /// Wraps each stored group address string in an ImageComboItem with image 95, appending
        /// through SCDesigner.add. Null strings give an empty array.
        /// </summary>
        internal object[] getAllEIBGroupAddressItems()
        {
            ImageComboItem[] ads=new ImageComboItem[0];
            if (this.EIBGroupAddressesStrings != null)
            {
                foreach (string EIBGroupAddress in this.EIBGroupAddressesStrings)
                {
                    ads = SCDesigner.add(ads, new ImageComboItem(EIBGroupAddress, 95));
                }
            }
            return ads;
        }

        /// <summary>
        /// Looks for an GroupAddress that equals a specific group address.
        /// Returns the name of the device corresponding to the group address requested.
        /// The subgroup-format can be 8 bit ( xxx/xxx/xxxx ) or 16bit ( xxx/xxx/xxx.xxxxxxx )
        /// </summary>
        public string GetGroupAddressName(string group_address, byte[] bytes)
        {
            
            // Entries look like "address:name", and the text after the first ':' is returned. Each
            // entry is first compared by prefix and then by parsed form; null is returned if none
            // match. Example: entries {"1/2/3:Lamp"} and group_address "1/2/3" return "Lamp".
            if (this.EIBGroupAddressesStrings != null)
            {

                for (Int32 i = 0; i < this.EIBGroupAddressesStrings.Length; i++)
                {
                    // check for external group addresses under CELAN
                    if (this.EIBGroupAddressesStrings[i].StartsWith(group_address + ":"))
                    {
                        return this.EIBGroupAddressesStrings[i].Substring(this.EIBGroupAddressesStrings[i].IndexOf(":") + 1);
                    }

                    // check in format of 8-bit subgroups & 7-bit maingroups  (16 bit)
                    // Now, with Calimero & eibXpert Devices, we need to handle them correctly
                    EIB_Address gr_ad_input=new EIB_Address(this.EIBGroupAddressesStrings[i].Substring(0, this.EIBGroupAddressesStrings[i].IndexOf(":")));
                    gr_ad_input.isGroup = true;
                    // Reformats the stored address as main/middle/8-bit subgroup, so an entry
                    // written in another notation can still equal the requested string.
                    string ss = gr_ad_input.getMainGroup() + "/" + gr_ad_input.getMiddleGroup() + "/" + gr_ad_input.getSubGroup8();
                    if (ss.Equals(group_address))
                    {
                        return this.EIBGroupAddressesStrings[i].Substring(this.EIBGroupAddressesStrings[i].IndexOf(":") + 1);
                    }
                }
            }
            return null;
        }

    }

}
