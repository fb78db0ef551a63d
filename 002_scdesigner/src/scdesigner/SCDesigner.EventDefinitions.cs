/*
 * Keeps the designer's shared state in public static fields of the SCDesigner form class: license
 * and key objects, version values, name validation text, network status, default project data,
 * game engine values and a long table of SCEvent definitions. Each SCEvent receives a name, a
 * second text (empty for all but WakeOnLan), a byte pattern, a 0, an SCParameter array or null,
 * and an EventType of Get, Send or Link. AssignSystemVariableToken and MacroFunctionExecuteToken
 * pass one definition to their base constructor and read its Parameter array back by index on
 * import. That makes the parameter order inside a definition significant.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Threading;


namespace scdesigner
{   
    public partial class SCDesigner : Form, IMessageFilter
    {
        //Sentinel Keys
        public static string CurrentPassword = "";
        /// <summary>
        /// Created when SCDesigner's static fields are first initialized. That single instance is
        /// then shared by every user of the class for the life of the process.
        /// </summary>
        public static SentinelKey  oSentinelKey         = new SentinelKey();
        /// <summary>
        /// Built at the same moment as the key object above and shared the same way. Because the
        /// field is public and not readonly, any code can replace it for everyone.
        /// </summary>
        public static SentinelKeysLicense  oSentinelKeysLicense = new SentinelKeysLicense();
        /// <summary>
        /// Starts at 0 and holds one value for the whole process, whichever form or method last
        /// wrote it.
        /// </summary>
        public static int HandleInt = 0;
        /// <summary>
        /// Starts false. Flags in this group are plain shared fields, so a value set by one part of
        /// the program is seen by every other part.
        /// </summary>
        static public bool OutlookLoading = false;
        /// <summary>
        /// Starts at 0 and keeps whatever index was last written to it for the rest of the process.
        /// </summary>
        static public int LastPageIndex = 0;
        /// <summary>
        /// Independent of the page index above and also starting at 0. Nothing here keeps the two
        /// in step.
        /// </summary>
        static public int LastDeviceIndex = 0;
        /// <summary>
        /// Starts false and stays so until some code sets it.
        /// </summary>
        static public bool SoftwareUpdate = false;


        //Designer Version Properties
        public static String innerDesignerVersionString = "1.54";
        /// <summary>
        /// Built from fixed year, month and day values, so it carries no time of day and reads as
        /// midnight. It changes only when edited here.
        /// </summary>
        public static DateTime DesignerVersionDate = new DateTime(2009, 5, 25);
        /// <summary>
        /// Program.Main passes this number to MainForm.SetDesignerVersion before running the form.
        /// A change here therefore reaches the main window on the next start.
        /// </summary>
        public static int DesignerVersionNumber = 1530;
        /// <summary>
        /// An integer held separately from the designer number above. No relation between the two
        /// is enforced here.
        /// </summary>
        public static int EngineVersionNumber = 9;
        /// <summary>
        /// Plain display text, not derived from the version fields above, so it changes only when
        /// edited here.
        /// </summary>
        public static string CopyrightText = "Copyright © 2005-2009 AV Daldetor GmbH";

        //Validity Properties
        public static string InvalidChars = "|!\"§$%&/()=?´`*',;:.µ><²³{[]}\\°^'~+*'öäü@€#";
        /// <summary>
        /// Holds two upper-case words in one space-separated string rather than in an array.
        /// </summary>
        public static string ReservedWords = "DEFAULT QUIT";

        //Network Interface Properties
        public static bool WirelessStatus = false;
        /// <summary>
        /// Starts false, like the wireless flag above, so both network flags read false until
        /// updated.
        /// </summary>
        public static bool LANStatus = false;
        /// <summary>
        /// An empty string rather than null, so it can be shown or concatenated without a null
        /// check before any status text is assigned.
        /// </summary>
        public static string LANStatusText = "";

        //Default Project Properties
        public static string[] DefaultDesignNames = new string[0];
        /// <summary>
        /// Like the name array above, starts empty rather than null. Length is 0, so loops over
        /// either array do nothing until the field is replaced.
        /// </summary>
        public static SCObjectTemplate[] DefaultTemplates = new SCObjectTemplate[0];

        //License Properties
        public static SCLicenseModel License = null;
        /// <summary>
        /// Both license fields start null, so code reading License or LicenseJukebox before
        /// assignment has to check for null.
        /// </summary>
        public static SCLicenseModel LicenseJukebox = null;

        //================================================================================================================
        // Event Definitions
        //================================================================================================================

        //General Events
        public static SCEvent GetBatteryState = new SCEvent("GetBatteryState", "", new byte[3] { 0xaa, 0, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// Parameterless queries such as this one and the battery query above pass null instead of
        /// an SCParameter array and use a three-byte pattern.
        /// </summary>
        public static SCEvent GetWiFiStrength = new SCEvent("GetWiFiStrength", "", new byte[3] { 0xa0, 0, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// State's trailing bounds, 0 and 2, match the three values named in its label. LED ID may
        /// span a whole byte, 0 to 255.
        /// </summary>
        public static SCEvent SetLEDState = new SCEvent("SetLEDState",
                                                        "",
                                                        new byte[7] { 0xa1, 0, 0, 0, 0, 0, 0 }, 0,
                                                        new SCParameter[] {
                                                            new SCParameter(1, "LED ID", 0, ParameterType.Byte, 0, 255),
                                                            new SCParameter(3, "State (0=off,1=on,2=blink)", 0, ParameterType.Byte, 0, 2)
                                                        },
                                                        EventType.Send);
        /// <summary>
        /// One of three definitions here with a seven-byte pattern, alongside SetLEDState and
        /// SetObjectProperty. Its only parameter is a time in milliseconds.
        /// </summary>
        public static SCEvent Vibrate = new SCEvent("Vibrate",
                                                    "",
                                                    new byte[7] { 0xa2, 0, 0, 0, 0, 0, 0 }, 0,
                                                    new SCParameter[] {
                                                        new SCParameter(3, "Time (ms)", 0, ParameterType.Byte, 0, 32768)
                                                    },
                                                    EventType.Send);
        /// <summary>
        /// Connect, disconnect and reconnect for all connections take no parameters. The
        /// per-connection forms further down each take a Connection ID from 0 to 255.
        /// </summary>
        public static SCEvent ConnectAll = new SCEvent("ConnectAll", "", new byte[2] { 0xa3, 0 }, 0, null, EventType.Send);
        public static SCEvent DisconnectAll = new SCEvent("DisconnectAll", "", new byte[2] { 0xa4, 0 }, 0, null, EventType.Send);
        public static SCEvent ReconnectAll = new SCEvent("ReconnectAll", "", new byte[2] { 0xa5, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// Takes three parameters. Object ID is bounded 0 to 5000 and Property 0 to 255, while
        /// Value is declared with a default but no bounds.
        /// </summary>
        public static SCEvent SetObjectProperty = new SCEvent("SetObjectProperty",
                                                               "",
                                                               new byte[7] { 0x97, 0, 0, 0, 0, 0, 0 }, 0,
                                                               new SCParameter[] {
                                                                new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                                new SCParameter(3, "Property", 0, ParameterType.Byte, 0, 255),
                                                                new SCParameter(5, "Value", 0, ParameterType.Byte)
                                                               },
                                                               EventType.Send);
        /// <summary>
        /// Page ID is Decimal with bounds 0 to 255, so every allowed page number fits in one byte.
        /// </summary>
        public static SCEvent PageJump = new SCEvent("PageJump",
                                                        "",
                                                        new byte[3] { 0x98, 0, 0 }, 0,
                                                        new SCParameter[] {
                                                             new SCParameter(1, "Page ID", 0, ParameterType.Decimal, 0, 255)
                                                        },
                                                        EventType.Send);
        /// <summary>
        /// Takes no parameters. Like most parameterless Send events here, it uses a two-byte
        /// pattern.
        /// </summary>
        public static SCEvent ProgramClose = new SCEvent("ProgramClose", "", new byte[2] { 0x99, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// A Get event that, unlike the simpler queries, takes a parameter: a Connection ID bounded
        /// 0 to 255, like every other Connection ID in this file.
        /// </summary>
        public static  SCEvent GetConnectionState  = new SCEvent("GetConnectionState",
                                                                 "",
                                                                 new byte[3] { 0x96, 0, 0 }, 0,
                                                                 new SCParameter[] {
                                                                     new SCParameter(1, "Connection ID", 0, ParameterType.Decimal, 0, 255)
                                                                 },
                                                                 EventType.Get);
        /// <summary>
        /// The only definition with a non-empty second text. Its MAC Address parameter is a String
        /// whose default uses the colon-separated notation of six hexadecimal pairs.
        /// </summary>
        public static  SCEvent WakeOnLan = new SCEvent("WakeOnLan",
                                                        "Wake On LAN",
                                                        new byte[3] { 0x95, 0, 0 }, 0,
                                                        new SCParameter[] {
                                                             new SCParameter(1, "MAC Address", "00:00:00:00:00:00", ParameterType.String)
                                                        },
                                                        EventType.Send);

        /// <summary>
        /// From here on, the simple parameterless queries use two-byte patterns and a null
        /// parameter array.
        /// </summary>
        public static SCEvent GetMemoryUsage = new SCEvent("GetMemoryUsage", "", new byte[2] { 0xa6, 0 }, 0, null, EventType.Get);
        public static SCEvent GetMacAddress = new SCEvent("GetMacAddress", "", new byte[2] { 0xa7, 0 }, 0, null, EventType.Get);
        public static SCEvent GetWlanAdapterStatus = new SCEvent("GetWlanAdapterStatus", "", new byte[2] { 0xa8, 0 }, 0, null, EventType.Get);
        public static SCEvent GetWatchdogStatus = new SCEvent("GetWatchdogStatus", "", new byte[2] { 0xa9, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// Level runs from 0 to 10, the same scale SetVolume uses below.
        /// </summary>
        public static SCEvent SetDisplayBacklight = new SCEvent("SetDisplayBacklight",
                                                                "",
                                                                new byte[2] { 0xab, 0 }, 0,
                                                                new SCParameter[] {
                                                                  new SCParameter(1, "Level", 0, ParameterType.Decimal, 0, 10)  
                                                                },
                                                                EventType.Send);
        /// <summary>
        /// Status is bounded 0 to 4. Unlike SetLEDState, its label does not say what each value
        /// means.
        /// </summary>
        public static SCEvent SetDisplayStatus = new SCEvent("SetDisplayStatus",
                                                                "",
                                                                new byte[2] { 0xb6, 0 }, 0,
                                                                new SCParameter[] {
                                                                  new SCParameter(1, "Status", 0, ParameterType.Decimal, 0, 4)  
                                                                },
                                                                EventType.Send);
        /// <summary>
        /// Shares the 0 to 10 Level scale with SetDisplayBacklight. VolumeIncrease and
        /// VolumeDecrease near the end also work within 0 to 10.
        /// </summary>
        public static SCEvent SetVolume = new SCEvent("SetVolume",
                                                           "",
                                                           new byte[2] { 0xac, 0 }, 0,
                                                           new SCParameter[] {
                                                               new SCParameter(1, "Level", 0, ParameterType.Decimal, 0, 10)
                                                           },
                                                           EventType.Send);
        /// <summary>
        /// Control server status, IP and name are three separate Get events, and none of them takes
        /// parameters.
        /// </summary>
        public static SCEvent GetControlServerStatus = new SCEvent("GetControlServerStatus", "", new byte[2] { 0xad, 0 }, 0, null, EventType.Get);
        public static SCEvent GetLocalIP = new SCEvent("GetLocalIP", "", new byte[2] { 0xae, 0 }, 0, null, EventType.Get);
        public static SCEvent GetControlServerIP = new SCEvent("GetControlServerIP", "", new byte[2] { 0xaf, 0 }, 0, null, EventType.Get);
        public static SCEvent GetControlServerName = new SCEvent("GetControlServerName", "", new byte[2] { 0xb0, 0 }, 0, null, EventType.Get); 
        /// <summary>
        /// Degrees is a Decimal bounded 0 to 270 with a default of 0.
        /// </summary>
        public static SCEvent SetScreenOrientation = new SCEvent("SetScreenOrientation",
                                                                    "",
                                                                    new byte[2] { 0xb1, 0 }, 0,
                                                                    new SCParameter[] {
                                                                        new SCParameter(0, "Degrees", 0, ParameterType.Decimal, 0, 270)
                                                                    },
                                                                    EventType.Send);
        /// <summary>
        /// Mode accepts only 0 or 1, as its label states.
        /// </summary>
        public static SCEvent SetFullscreen = new SCEvent("SetFullscreen",
                                                                "",
                                                                new byte[2] { 0xb2, 0 }, 0,
                                                                new SCParameter[] {
                                                                    new SCParameter(0, "Mode (0=Off,1=On)", 0, ParameterType.Decimal, 0, 1)
                                                                },
                                                                EventType.Send);
        /// <summary>
        /// Suspend, Idle and RebindNetworkAdapter are parameterless Send events that differ only in
        /// name and pattern.
        /// </summary>
        public static SCEvent Suspend = new SCEvent("Suspend", "", new byte[2] { 0xb3, 0 }, 0, null, EventType.Send);
        public static SCEvent Idle = new SCEvent("Idle", "", new byte[2] { 0xb4, 0 }, 0, null, EventType.Send);
        public static SCEvent RebindNetworkAdapter = new SCEvent("RebindNetworkAdapter", "", new byte[2] { 0xb5, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// Profile is a String whose default is the text Default.
        /// </summary>
        public static SCEvent LoadNetworkProfile = new SCEvent("LoadNetworkProfile",
                                                              "",
                                                              new byte[2] { 0xb7, 0 }, 0,
                                                              new SCParameter[] {
                                                                  new SCParameter(0, "Profile", "Default", ParameterType.String)
                                                              },
                                                              EventType.Send);
        /// <summary>
        /// Parameterless Get event, listed right after LoadNetworkProfile.
        /// </summary>
        public static SCEvent GetCurrentNetworkProfile = new SCEvent("GetCurrentNetworkProfile", "", new byte[2] { 0xb8, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// The only definition whose EventType is Link; every other one is Get or Send.
        /// </summary>
        public static SCEvent SetDisplayBacklightLink = new SCEvent("SetDisplayBacklightLink", "", new byte[2] { 0xb9, 0 }, 0, null, EventType.Link);
        /// <summary>
        /// Multicast address and status are parameterless queries. GetMulticastDevices further down
        /// is a third such query.
        /// </summary>
        public static SCEvent GetMulticastAddress = new SCEvent("GetMulticastAddress", "", new byte[2] { 0xba, 0 }, 0, null, EventType.Get);
        public static SCEvent GetMulticastStatus = new SCEvent("GetMulticastStatus", "", new byte[2] { 0xbb, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// Step defaults to 1 with bounds 1 to 32768, so 0 lies outside its range. FaderDecrement
        /// below declares an identical parameter list.
        /// </summary>
        public static SCEvent FaderIncrement = new SCEvent("FaderIncrement",
                                                           "",
                                                           new byte[2] { 0xbc, 0 }, 0,
                                                           new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                               new SCParameter(3, "Step", 1, ParameterType.Decimal, 1, 32768)
                                                           },
                                                           EventType.Send);
        /// <summary>
        /// Repeats FaderIncrement's parameters in its own array instance, so editing one list does
        /// not change the other.
        /// </summary>
        public static SCEvent FaderDecrement = new SCEvent("FaderDecrement",
                                                          "",
                                                          new byte[2] { 0xbd, 0 }, 0,
                                                          new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                               new SCParameter(3, "Step", 1, ParameterType.Decimal, 1, 32768)
                                                          },
                                                          EventType.Send);
        /// <summary>
        /// Time has an upper bound of 2147483647, which equals int.MaxValue. The range therefore
        /// covers every non-negative 32-bit integer number of milliseconds.
        /// </summary>
        public static SCEvent Wait = new SCEvent("Wait",
                                                          "",
                                                          new byte[2] { 0xbe, 0 }, 0,
                                                          new SCParameter[] {
                                                               new SCParameter(1, "Time (ms)", 0, ParameterType.Decimal, 0, 2147483647)
                                                          },
                                                          EventType.Send);
        /// <summary>
        /// Audio File Index is Decimal with a default of 0 and no bounds given.
        /// </summary>
        public static SCEvent PlayAudio = new SCEvent("PlayAudio",
                                                      "",
                                                      new byte[2] { 0xbf, 0 }, 0,
                                                      new SCParameter[] {
                                                          new SCParameter(1, "Audio File Index", 0, ParameterType.Decimal)
                                                      },
                                                      EventType.Send);
        /// <summary>
        /// Soft and hard reset are parameterless Send events with distinct patterns.
        /// </summary>
        public static SCEvent SoftReset = new SCEvent("SoftReset", "", new byte[2] { 0xc0, 0 }, 0, null, EventType.Send);
        public static SCEvent HardReset = new SCEvent("HardReset", "", new byte[2] { 0xc1, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// Although a Get event, it takes a parameter. Format String defaults to percent-letter
        /// placeholders giving hour, minute and second, then day, month and year.
        /// </summary>
        public static SCEvent GetDateTime = new SCEvent("GetDateTime",
                                                        "",
                                                        new byte[2] { 0xc2, 0 }, 0,
                                                        new SCParameter[] {
                                                            new SCParameter(0, "Format String", "%H:%M:%S %d.%m.%Y", ParameterType.String)
                                                        },
                                                        EventType.Get);
        /// <summary>
        /// Directory / Filename is a String with an empty default and no bounds.
        /// </summary>
        public static SCEvent RunLocalFile = new SCEvent("RunLocalFile",
                                                          "",
                                                          new byte[2] { 0xc3, 0 }, 0,
                                                          new SCParameter[] {
                                                               new SCParameter(0, "Directory / Filename", "", ParameterType.String)
                                                          },
                                                          EventType.Send);
        /// <summary>
        /// Timer is bounded 0 to 250. TimerDisable below declares the same parameter.
        /// </summary>
        public static SCEvent TimerEnable = new SCEvent("TimerEnable",
                                                        "",
                                                        new byte[2] { 0xc4, 0 }, 0,
                                                        new SCParameter[] {
                                                            new SCParameter(0, "Timer", "", ParameterType.Decimal, 0, 250)
                                                      },
                                                        EventType.Send);
        /// <summary>
        /// Declares the same Timer parameter as TimerEnable, but in its own array instance.
        /// </summary>
        public static SCEvent TimerDisable = new SCEvent("TimerDisable",
                                                         "",
                                                         new byte[2] { 0xc5, 0 }, 0,
                                                         new SCParameter[] {
                                                            new SCParameter(0, "Timer", "", ParameterType.Decimal, 0, 250)
                                                     },
                                                         EventType.Send);
        /// <summary>
        /// Message is a free String with an empty default.
        /// </summary>
        public static SCEvent MessageBoxShow = new SCEvent("MessageBoxShow",
                                                           "",
                                                           new byte[2] { 0xc6, 0 }, 0,
                                                           new SCParameter[] {
                                                               new SCParameter(0, "Message", "", ParameterType.String)
                                                          },
                                                           EventType.Send);
        /// <summary>
        /// Object ID uses the 0 to 5000 bounds shared by every Object ID parameter in this file.
        /// </summary>
        public static SCEvent ButtonExecute = new SCEvent("ButtonExecute",
                                                          "",
                                                          new byte[2] { 0xc7, 0 }, 0,
                                                          new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                          EventType.Send);
        /// <summary>
        /// Takes two String parameters, Path first and Arguments second, both defaulting to empty.
        /// </summary>
        public static SCEvent ExecuteLocalCommand = new SCEvent("ExecuteLocalCommand",
                                                               "",
                                                               new byte[2] { 0xc8, 0 }, 0,
                                                               new SCParameter[] {
                                                                   new SCParameter(0, "Path", "", ParameterType.String),
                                                                   new SCParameter(0, "Arguments", "", ParameterType.String)
                                                              },
                                                               EventType.Send);
        /// <summary>
        /// ObjectEnable and ObjectDisable below differ only in name and pattern; each takes one
        /// Object ID.
        /// </summary>
        public static SCEvent ObjectEnable = new SCEvent("ObjectEnable",
                                                          "",
                                                          new byte[2] { 0xc9, 0 }, 0,
                                                          new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                          EventType.Send);
        public static SCEvent ObjectDisable = new SCEvent("ObjectDisable",
                                                          "",
                                                          new byte[2] { 0xd0, 0 }, 0,
                                                          new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                          EventType.Send);
        /// <summary>
        /// AssignSystemVariableToken reads Parameter[0] and Parameter[1] of this definition when
        /// importing, so swapping these entries swaps the type and bounds it applies.
        /// SystemVariable is a Byte without bounds, and Value is a String.
        /// </summary>
        public static SCEvent AssignSystemVariable = new SCEvent("AssignSystemVariable",
                                                                 "",
                                                                 new byte[2] { 0xd1, 0 }, 0,
                                                                 new SCParameter[] {
                                                                     new SCParameter(1, "SystemVariable", 0, ParameterType.Byte),
                                                                     new SCParameter(1, "Value", 0, ParameterType.String)
                                                                 },
                                                                 EventType.Send);
        /// <summary>
        /// A parameterless query, unlike GetSystemVariable just below.
        /// </summary>
        public static SCEvent GetMulticastDevices = new SCEvent("GetMulticastDevices", "", new byte[2] { 0xd2, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// Takes only the SystemVariable byte, declared the same way as the first parameter of
        /// AssignSystemVariable.
        /// </summary>
        public static SCEvent GetSystemVariable = new SCEvent("GetSystemVariable",
                                                              "",
                                                              new byte[2] { 0xd3, 0 }, 0,
                                                              new SCParameter[] {
                                                                   new SCParameter(1, "SystemVariable", 0, ParameterType.Byte),
                                                              },
                                                              EventType.Get);
        /// <summary>
        /// The comma after the last SCParameter is legal in a C# array initializer and adds no
        /// element, so this array has exactly one entry.
        /// </summary>
        public static SCEvent GetObjectValue = new SCEvent("GetObjectValue",
                                                           "",
                                                           new byte[2] { 0xd4, 0 }, 0,
                                                           new SCParameter[] {
                                                                   new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                           },
                                                           EventType.Get);
        /// <summary>
        /// Parameterless, yet given a three-byte pattern like PageJump.
        /// </summary>
        public static SCEvent PageJumpBack = new SCEvent("PageJumpBack", "", new byte[3] { 0xd5, 0, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// ObjectShow and ObjectHide follow the ObjectEnable and ObjectDisable layout, with one
        /// Object ID each.
        /// </summary>
        public static SCEvent ObjectShow = new SCEvent("ObjectShow",
                                                       "",
                                                       new byte[2] { 0xd6, 0 }, 0,
                                                       new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                       },
                                                       EventType.Send);
        public static SCEvent ObjectHide = new SCEvent("ObjectHide",
                                                        "",
                                                        new byte[2] { 0xd7, 0 }, 0,
                                                        new SCParameter[] {
                                                               new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                        },
                                                        EventType.Send);
        /// <summary>
        /// IP defaults to the loopback address 127.0.0.1. Port defaults to 4050 within bounds of
        /// 1000 to 60000.
        /// </summary>
        public static SCEvent ControlServerConnect = new SCEvent("ControlServerConnect",
                                                                 "",
                                                                 new byte[2] { 0xd8, 0 }, 0,
                                                                 new SCParameter[] {
                                                                        new SCParameter(1, "IP", "127.0.0.1", ParameterType.String),
                                                                        new SCParameter(1, "Port", 4050, ParameterType.Decimal, 1000, 60000)
                                                                 },
                                                                 EventType.Send);
        /// <summary>
        /// Takes no parameters, unlike ControlServerConnect above.
        /// </summary>
        public static SCEvent ControlServerDisconnect = new SCEvent("ControlServerDisconnect", "", new byte[2] { 0xd9, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// Connect, Disconnect and Reconnect each take one Connection ID bounded 0 to 255, while
        /// ConnectAll, DisconnectAll and ReconnectAll take none.
        /// </summary>
        public static SCEvent Connect = new SCEvent("Connect",
                                                    "",
                                                    new byte[2] { 0xda, 0 }, 0,
                                                    new SCParameter[] {
                                                                    new SCParameter(1, "Connection ID", 0, ParameterType.Decimal, 0, 255)
                                                    },
                                                    EventType.Send);
        public static SCEvent Disconnect = new SCEvent("Disconnect",
                                                        "",
                                                        new byte[2] { 0xdb, 0 }, 0,
                                                        new SCParameter[] {
                                                                    new SCParameter(1, "Connection ID", 0, ParameterType.Decimal, 0, 255)
                                                        },
                                                        EventType.Send);
        public static SCEvent Reconnect = new SCEvent("Reconnect",
                                                            "",
                                                            new byte[2] { 0xdc, 0 }, 0,
                                                            new SCParameter[] {
                                                                    new SCParameter(1, "Connection ID", 0, ParameterType.Decimal, 0, 255)
                                                            },
                                                            EventType.Send);
        /// <summary>
        /// Takes one Object ID in the shared 0 to 5000 range.
        /// </summary>
        public static SCEvent ClearOverlayDrawing = new SCEvent("ClearOverlayDrawing",
                                                                 "",
                                                                 new byte[2] { 0xdd, 0 }, 0,
                                                                 new SCParameter[] {
                                                                        new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                                 },
                                                                 EventType.Send);
        /// <summary>
        /// A Get event with one parameter, a Connection ID bounded 0 to 255.
        /// </summary>
        public static SCEvent GetLastReceivedString = new SCEvent("GetLastReceivedString",
                                                                    "",
                                                                    new byte[2] { 0xde, 0 }, 0,
                                                                    new SCParameter[] {
                                                                        new SCParameter(1, "Connection ID", 0, ParameterType.Decimal, 0, 255)
                                                                    },
                                                                    EventType.Get);
        /// <summary>
        /// Parameterless, like the wireless adapter query GetWlanAdapterStatus.
        /// </summary>
        public static SCEvent GetLANAdapterStatus = new SCEvent("GetLANAdapterStatus", "", new byte[2] { 0xdf, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// Object ID comes first and URL second; URL is a String defaulting to empty. The other web
        /// browser events take only the Object ID.
        /// </summary>
        public static SCEvent WebBrowserSetURL = new SCEvent("WebBrowserSetURL",
                                                             "",
                                                             new byte[2] { 0xe0, 0 }, 0,
                                                             new SCParameter[] {
                                                                new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                                new SCParameter(1, "URL", "", ParameterType.String)
                                                            },
                                                            EventType.Send);
        /// <summary>
        /// Forward, Back, Stop and Refresh share the same single Object ID parameter and differ
        /// only in name and pattern.
        /// </summary>
        public static SCEvent WebBrowserForward = new SCEvent("WebBrowserForward",
                                                              "",
                                                              new byte[2] { 0xe1, 0 }, 0,
                                                              new SCParameter[] {
                                                                new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                              EventType.Send);
        public static SCEvent WebBrowserBack = new SCEvent("WebBrowserBack",
                                                          "",
                                                          new byte[2] { 0xe2, 0 }, 0,
                                                          new SCParameter[] {
                                                                new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                          EventType.Send);
        public static SCEvent WebBrowserStop = new SCEvent("WebBrowserStop",
                                                          "",
                                                          new byte[2] { 0xe3, 0 }, 0,
                                                          new SCParameter[] {
                                                                new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                          EventType.Send);
        public static SCEvent WebBrowserRefresh = new SCEvent("WebBrowserRefresh",
                                                             "",
                                                             new byte[2] { 0xe4, 0 }, 0,
                                                             new SCParameter[] {
                                                                new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                         },
                                                             EventType.Send);
        /// <summary>
        /// Enabling and disabling calendar execution, and the status query that follows, take no
        /// parameters.
        /// </summary>
        public static SCEvent JukeboxCalendarExecutionEnable = new SCEvent("JukeboxCalendarExecutionEnable", "", new byte[2] { 0xe5, 0 }, 0, null, EventType.Send);
        public static SCEvent JukeboxCalendarExecutionDisable = new SCEvent("JukeboxCalendarExecutionDisable", "", new byte[2] { 0xe6, 0 }, 0, null, EventType.Send);
        public static SCEvent GetJBCalendarExecutionStatus = new SCEvent("GetJBCalendarExecutionStatus", "", new byte[2] { 0xe7, 0 }, 0, null, EventType.Get);
        /// <summary>
        /// Takes one String parameter, the playlist name.
        /// </summary>
        public static SCEvent JukeboxModulePLPlay = new SCEvent("JukeboxModulePLPlay",
                                                                "",
                                                                new byte[2] { 0xe8, 0 }, 0,
                                                                new SCParameter[] {
                                                                new SCParameter(1, "Playlist Name", 0, ParameterType.String)
                                                                },
                                                                EventType.Send);
        public static SCEvent JukeboxModulePLStop = new SCEvent("JukeboxModulePLStop", "", new byte[2] { 0xe9, 0 }, 0, null, EventType.Send);
        public static SCEvent GetJukeboxModulePLStatus = new SCEvent("GetJukeboxModulePLStatus", "", new byte[2] { 0xf0, 0 }, 0, null, EventType.Get);
        public static SCEvent GetJukeboxModulePLName = new SCEvent("GetJukeboxModulePLName", "", new byte[2] { 0xf1, 0 }, 0, null, EventType.Get);
        public static SCEvent DeleteSelectedCalendarItem = new SCEvent("DeleteSelectedCalendarItem", "", new byte[2] { 0xf2, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// Timeline Name is the only parameter, declared as a String like the playlist name above.
        /// </summary>
        public static SCEvent JukeboxModuleTimelinePlay = new SCEvent("JukeboxModuleTimelinePlay",
                                                                        "",
                                                                        new byte[2] { 0xf3, 0 }, 0,
                                                                        new SCParameter[] {
                                                                        new SCParameter(1, "Timeline Name", 0, ParameterType.String)
                                                                        },
                                                                        EventType.Send);
        /// <summary>
        /// Restart, next and previous for the playlist are parameterless Send events.
        /// </summary>
        public static SCEvent JukeboxModulePLRestart = new SCEvent("JukeboxModulePLRestart", "", new byte[2] { 0xf4, 0 }, 0, null, EventType.Send);
        public static SCEvent JukeboxModulePLNext = new SCEvent("JukeboxModulePLNext", "", new byte[2] { 0xf5, 0 }, 0, null, EventType.Send);
        public static SCEvent JukeboxModulePLPrev = new SCEvent("JukeboxModulePLPrev", "", new byte[2] { 0xf6, 0 }, 0, null, EventType.Send);
        public static SCEvent JukeboxModuleAppointmentStop = new SCEvent("JukeboxModuleAppointmentStop", "", new byte[2] { 0xf7, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// Takes three parameters: a Textfield ID bounded 0 to 5000 like the Object IDs, a Path
        /// String, and Append limited to 0 or 1.
        /// </summary>
        public static SCEvent SaveTextfieldContent = new SCEvent("SaveTextfieldContent",
                                                                 "",
                                                                 new byte[2] { 0xf8, 0 }, 0,
                                                                 new SCParameter[] {
                                                                 new SCParameter(1, "Textfield", 0, ParameterType.Decimal, 0, 5000),
                                                                 new SCParameter(1, "Path", "", ParameterType.String),
                                                                 new SCParameter(1, "Append", 0, ParameterType.Byte, 0, 1)
                                                                 },
                                                                 EventType.Send);
        /// <summary>
        /// The name, start and end of the current appointment are three separate parameterless
        /// queries.
        /// </summary>
        public static SCEvent GetCurrentAppointmentName = new SCEvent("GetCurrentAppointmentName", "", new byte[2] { 0xf9, 0 }, 0, null, EventType.Get);
        public static SCEvent GetCurrentAppointmentStart = new SCEvent("GetCurrentAppointmentStart", "", new byte[2] { 0xfa, 0 }, 0, null, EventType.Get);
        public static SCEvent GetCurrentAppointmentEnd = new SCEvent("GetCurrentAppointmentEnd", "", new byte[2] { 0xfb, 0 }, 0, null, EventType.Get);
        public static SCEvent JukeboxCalendarReactivate = new SCEvent("JukeboxCalendarReactivate", "", new byte[2] { 0xfc, 0 }, 0, null, EventType.Send);
        /// <summary>
        /// This and the five chart queries after it, covering minimum and maximum for 12-hour,
        /// 24-hour and week charts, each take one Object ID and use EventType.Get.
        /// </summary>
        public static SCEvent GetChart12HourMin = new SCEvent("GetChart12HourMin",
                                                              "",
                                                              new byte[2] { 0xfd, 0 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              },
                                                              EventType.Get);
        public static SCEvent GetChart12HourMax = new SCEvent("GetChart12HourMax",
                                                              "",
                                                              new byte[2] { 0xfe, 0 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              },
                                                              EventType.Get);
        /// <summary>
        /// From this definition onward, every pattern starts with 0xff. The second byte then counts
        /// upward one definition at a time, from 0x00 here to 0x19 at LoadLiveVideoToObject.
        /// </summary>
        public static SCEvent GetChart24HourMin = new SCEvent("GetChart24HourMin",
                                                              "",
                                                              new byte[2] { 0xff, 0 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              },
                                                              EventType.Get);
        public static SCEvent GetChart24HourMax = new SCEvent("GetChart24HourMax",
                                                              "",
                                                              new byte[2] { 0xff, 0x01 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              },
                                                              EventType.Get);
        public static SCEvent GetChartWeekMin = new SCEvent("GetChartWeekMin",
                                                              "",
                                                              new byte[2] { 0xff, 0x02 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              },
                                                              EventType.Get);
        public static SCEvent GetChartWeekMax = new SCEvent("GetChartWeekMax",
                                                              "",
                                                              new byte[2] { 0xff, 0x03 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              },
                                                              EventType.Get);
        /// <summary>
        /// MacroFunctionExecuteToken reads Parameter[0] of this definition when importing, so
        /// Function must stay the first entry. It is a Byte bounded 0 to 255.
        /// </summary>
        public static SCEvent MacroFunctionExecute = new SCEvent("MacroFunctionExecute",
                                                                 "",
                                                                 new byte[2] { 0xff, 0x04 }, 0,
                                                                 new SCParameter[] {
                                                                     new SCParameter(1, "Function", 0, ParameterType.Byte, 0, 255)
                                                                 },
                                                                 EventType.Send);
        /// <summary>
        /// The Load...ToObject events from here on, except LoadLiveVideoToObject, take Object ID
        /// then Path. Some add a third Loop byte.
        /// </summary>
        public static SCEvent LoadImageToObject = new SCEvent("LoadImageToObject",
                                                              "",
                                                              new byte[2] { 0xff, 0x05 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              new SCParameter(1, "Path", "", ParameterType.String)
                                                              },
                                                              EventType.Send);
        /// <summary>
        /// Same Object ID and Path pair as LoadImageToObject, with no Loop byte.
        /// </summary>
        public static SCEvent LoadTextToObject = new SCEvent("LoadTextToObject",
                                                              "",
                                                              new byte[2] { 0xff, 0x06 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              new SCParameter(1, "Path", "", ParameterType.String)
                                                              },
                                                              EventType.Send);
        /// <summary>
        /// Adds a Loop byte after Object ID and Path, limited to 0 or 1 and defaulting to 0.
        /// </summary>
        public static SCEvent LoadVideoToObject = new SCEvent("LoadVideoToObject",
                                                              "",
                                                              new byte[2] { 0xff, 0x07 }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                              new SCParameter(1, "Path", "", ParameterType.String),
                                                              new SCParameter(3, "Loop", 0, ParameterType.Byte, 0, 1)
                                                              },
                                                              EventType.Send);
        /// <summary>
        /// Same three parameters as LoadVideoToObject, in the same order.
        /// </summary>
        public static SCEvent LoadQuickTimeToObject = new SCEvent("LoadQuickTimeToObject",
                                                                  "",
                                                                  new byte[2] { 0xff, 0x08 }, 0,
                                                                  new SCParameter[] {
                                                                  new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                                  new SCParameter(1, "Path", "", ParameterType.String),
                                                                  new SCParameter(3, "Loop", 0, ParameterType.Byte, 0, 1)
                                                                  },
                                                                  EventType.Send);
        /// <summary>
        /// MediaPlay, MediaPause, MediaStop, MediaNext and MediaPrevious each take only an Object
        /// ID.
        /// </summary>
        public static SCEvent MediaPlay = new SCEvent("MediaPlay",
                                                      "",
                                                      new byte[2] { 0xff, 0x09 }, 0,
                                                      new SCParameter[] {
                                                      new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                      },
                                                      EventType.Send);
        public static SCEvent MediaPause = new SCEvent("MediaPause",
                                                      "",
                                                      new byte[2] { 0xff, 0x0a }, 0,
                                                      new SCParameter[] {
                                                      new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                      },
                                                      EventType.Send);
        public static SCEvent MediaStop = new SCEvent("MediaStop",
                                                       "",
                                                       new byte[2] { 0xff, 0x0b }, 0,
                                                       new SCParameter[] {
                                                      new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                       },
                                                       EventType.Send);
        /// <summary>
        /// Like LoadImageToObject, it takes Object ID and Path but no Loop parameter.
        /// </summary>
        public static SCEvent LoadImageFolderToObject = new SCEvent("LoadImageFolderToObject",
                                                                    "",
                                                                    new byte[2] { 0xff, 0x0c }, 0,
                                                                    new SCParameter[] {
                                                                    new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                                    new SCParameter(1, "Path", "", ParameterType.String)
                                                                    },
                                                                    EventType.Send);
        /// <summary>
        /// Enabled is a Byte limited to 0 or 1, defaulting to 0.
        /// </summary>
        public static SCEvent ScreensaverEnable = new SCEvent("ScreensaverEnable",
                                                              "",
                                                              new byte[2] { 0xff, 0x0d }, 0,
                                                              new SCParameter[] {
                                                              new SCParameter(1, "Enabled", 0, ParameterType.Byte, 0, 1)
                                                              },
                                                              EventType.Send);
        /// <summary>
        /// Parameterless Get event, listed right after ScreensaverEnable.
        /// </summary>
        public static SCEvent GetScreensaverStatus = new SCEvent("GetScreensaverStatus", "", new byte[2] { 0xff, 0x0e }, 0, null, EventType.Get);
        /// <summary>
        /// Parameterless Send event.
        /// </summary>
        public static SCEvent DigitalSignageAdmin = new SCEvent("DigitalSignageAdmin", "", new byte[2] { 0xff, 0x0f }, 0, null, EventType.Send);
        public static SCEvent MediaNext = new SCEvent("MediaNext",
                                                      "",
                                                      new byte[2] { 0xff, 0x10 }, 0,
                                                      new SCParameter[] {
                                                      new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                      },
                                                      EventType.Send);
        public static SCEvent MediaPrevious = new SCEvent("MediaPrevious",
                                                          "",
                                                          new byte[2] { 0xff, 0x11 }, 0,
                                                          new SCParameter[] {
                                                          new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                          },
                                                          EventType.Send);
        /// <summary>
        /// Parameterless Send event, like DigitalSignageAdmin above.
        /// </summary>
        public static SCEvent UPnPAdministrator = new SCEvent("UPnPAdministrator", "", new byte[2] { 0xff, 0x12 }, 0, null, EventType.Send);
        /// <summary>
        /// Takes Object ID, Path and a 0-or-1 Loop byte, the same layout as LoadVideoToObject.
        /// </summary>
        public static SCEvent LoadPlaylistToObject = new SCEvent("LoadPlaylistToObject",
                                                                 "",
                                                                 new byte[2] { 0xff, 0x13 }, 0,
                                                                 new SCParameter[] {
                                                                 new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                                 new SCParameter(1, "Path", "", ParameterType.String),
                                                                 new SCParameter(3, "Loop", 0, ParameterType.Byte, 0, 1)
                                                                 },
                                                                 EventType.Send);
        /// <summary>
        /// Digital signage disable and enable take no parameters.
        /// </summary>
        public static SCEvent DigitalSignageDisable = new SCEvent("DigitalSignageDisable", "", new byte[2] { 0xff, 0x14 }, 0, null, EventType.Send);
        public static SCEvent DigitalSignageEnable = new SCEvent("DigitalSignageEnable", "", new byte[2] { 0xff, 0x15 }, 0, null, EventType.Send);
        /// <summary>
        /// Same Object ID, Path and Loop layout as the other looping loaders.
        /// </summary>
        public static SCEvent LoadPDFToObject = new SCEvent("LoadPDFToObject",
                                                            "",
                                                            new byte[2] { 0xff, 0x16 }, 0,
                                                            new SCParameter[] {
                                                            new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000),
                                                            new SCParameter(1, "Path", "", ParameterType.String),
                                                            new SCParameter(3, "Loop", 0, ParameterType.Byte, 0, 1)
                                                            },
                                                            EventType.Send); 
        /// <summary>
        /// Step defaults to 1 and MinVolume to 0, both bounded 0 to 10, the Level scale of
        /// SetVolume.
        /// </summary>
        public static SCEvent VolumeDecrease = new SCEvent("VolumeDecrease",
                                                          "",
                                                          new byte[2] { 0xff, 0x17 }, 0,
                                                          new SCParameter[] {
                                                          new SCParameter(3, "Step", 1, ParameterType.Byte, 0, 10),
                                                          new SCParameter(3, "MinVolume", 0, ParameterType.Byte, 0, 10)
                                                          },
                                                          EventType.Send);
        /// <summary>
        /// Mirrors VolumeDecrease, except that the second parameter is MaxVolume, defaulting to 10,
        /// the top of the 0 to 10 range.
        /// </summary>
        public static SCEvent VolumeIncrease = new SCEvent("VolumeIncrease",
                                                          "",
                                                          new byte[2] { 0xff, 0x18 }, 0,
                                                          new SCParameter[] {
                                                          new SCParameter(3, "Step", 1, ParameterType.Byte, 0, 10),
                                                          new SCParameter(3, "MaxVolume", 10, ParameterType.Byte, 0, 10)
                                                          },
                                                          EventType.Send);
        /// <summary>
        /// Unlike the other loaders, it takes only an Object ID and no Path.
        /// </summary>
        public static SCEvent LoadLiveVideoToObject = new SCEvent("LoadLiveVideoToObject",
                                                                   "",
                                                                   new byte[2] { 0xff, 0x19 }, 0,
                                                                   new SCParameter[] {
                                                                     new SCParameter(1, "Object ID", 0, ParameterType.Decimal, 0, 5000)
                                                                   },
                                                                   EventType.Send);

        /// <summary>
        /// Starts as an empty array and is not built from the definitions above. Code iterating it
        /// sees no events until the field is assigned.
        /// </summary>
        public static SCEvent[] EventCollection = new SCEvent[0];

        //================================================================================================================
        // Game Engine
        //================================================================================================================

        public static double OPACITY_NORM = 1.0;
        /// <summary>
        /// These game engine values are static floats with no initializer, so each starts at 0
        /// until code writes it.
        /// </summary>
        public static float m_dStep;
        /// <summary>
        /// Stays 0 until assigned, so anything multiplied by it before then also comes out 0.
        /// </summary>
        public static float m_dZoomfactor;
        public static float m_dMoveStep;
        /// <summary>
        /// The push move speeds for X and Y are separate from the plain move speeds below; all four
        /// start at 0.
        /// </summary>
        public static float m_dPushMoveSpeedX;
        public static float m_dPushMoveSpeedY;
        /// <summary>
        /// Plain move speeds per axis, also 0 until assigned.
        /// </summary>
        public static float m_dMoveSpeedX;
        public static float m_dMoveSpeedY;

        //================================================================================================================
        // Visual Editor
        //================================================================================================================
        
        public static SCTouchControl[] TouchControls = new SCTouchControl[0];

        //================================================================================================================
        // Run In Desktop
        //================================================================================================================
        public static SCGraphicsGenerator        GraphicsGenerator = new SCGraphicsGenerator();

        //================================================================================================================
        // Multicast Mode
        //================================================================================================================
        public static string MulticastDeviceString = "";
    }
}
