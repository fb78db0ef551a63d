/*
 * Defines a fixed set of Wings commands as static SCEvent objects. Each is built from a name, an
 * empty description, a byte code whose first byte varies and whose remaining bytes are zero, a
 * slave ID of 0, an optional SCParameter array and an EventType. The constructor runs UpdateNode,
 * UpdateDescriptions and UpdateModifyValue in turn. Together they gather the events into the
 * per-instance EventCollection and write object-type lists, trigger lists, resource-based
 * descriptions and two ModifyValue overrides onto those shared static objects. Because the events
 * are static, every SCWings instance lists and changes the same objects, and the constructor that
 * runs last decides their settings.
 */
namespace scdesigner
{
  // Interface Defintion for Wings
  public class SCWings
  {
    /// <summary>
    /// Pause shows the plainest form used throughout: a two-byte code of a leading value followed
    /// by one zero, null instead of a parameter array, and EventType.Send. Events built this way
    /// carry no user-set values. Code that indexes Parameter, as UpdateModifyValue does for two
    /// other events, must not be pointed at them, because they were given no array.
    /// </summary>
    public static SCEvent Pause = new SCEvent("Pause", "", new byte[]{(byte)3, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// Play uses a five-byte code and two Byte parameters. Their first arguments, 2 and 3, both
    /// fall inside the indices 0 to 4 of that array. The last two arguments limit each value to 0
    /// through 250. Presentation, PresentationPause, Locate, Scrub and MultiModeStart repeat this
    /// two-parameter shape with other leading bytes and, in some cases, other limits.
    /// </summary>
    public static SCEvent Play = new SCEvent(
      "Play", // Event-Name
      "", // Event-Description
      new byte[]{(byte)5, (byte)0, (byte)0, (byte)0, (byte)0}, // Event-Code
      0, // Slave-ID
      new SCParameter[] { // Parameter-array
        new SCParameter(2, "Timeline Remote I. (0-250)", 0, ParameterType.Byte, 0, 250),
        new SCParameter(3, "Marker Remote I. (0-250)", 0, ParameterType.Byte, 0, 250)
      },
      EventType.Send
    );
    /// <summary>
    /// Reset and Escape follow the Pause pattern with leading bytes 1 and 2. This class never reads
    /// the code bytes again after construction, so their values matter only to whatever consumes
    /// SCEvent codes.
    /// </summary>
    public static SCEvent Reset = new SCEvent("Reset", "", new byte[]{(byte)1, (byte)0}, 0, null, EventType.Send);
    public static SCEvent Escape = new SCEvent("Escape", "", new byte[]{(byte)2, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// FaderLink is one of two events built with EventType.Link and two extra integer arguments, 0
    /// and 32767, which the Send events leave out. Its single parameter is limited to 1 through
    /// 250. Whatever ModifyValue its constructor arguments give that parameter is overwritten with
    /// -1 by UpdateModifyValue once an SCWings has been constructed. Changing the third SCParameter
    /// argument here therefore has no lasting effect.
    /// </summary>
    public static SCEvent FaderLink = new SCEvent(
      "FaderLink",
      "",
      new byte[]{(byte)37, (byte)0, (byte)0, (byte)0, (byte)0},
      0, // Slave-ID
      new SCParameter[]
      {
        new SCParameter(2, "Fader (1-250)", 0, ParameterType.Byte, 1, 250)
      },
      EventType.Link, 0, 32767
    );
    /// <summary>
    /// AudioChannelLink shares FaderLink's Link type and its 0 and 32767 pair. Its parameter's
    /// third argument stays at 1, as the trailing comment marks, and UpdateModifyValue does not
    /// touch it. Its channel range starts at 0, where FaderLink's starts at 1. In UpdateNode both
    /// are limited to the two fader object types and the OnChange trigger.
    /// </summary>
    public static SCEvent AudioChannelLink = new SCEvent(
      "AudioChannelLink",
      "",
      new byte[]{(byte)38, (byte)0, (byte)0, (byte)0, (byte)0},
      0, // Slave-ID
      new SCParameter[] {
        new SCParameter(2, "Channel (0-250)", 1, ParameterType.Byte, 0, 250) // modified parameter
      },
      EventType.Link, 0, 32767);

    /// <summary>
    /// MarkerNext, MarkerPrev and MarkerToggle take the consecutive leading bytes 9, 10 and 11 and
    /// have no parameters. UpdateNode gives MarkerNext three object types (Button, Image and
    /// Label), while the other two also accept Textfield.
    /// </summary>
    public static SCEvent MarkerNext = new SCEvent("MarkerNext", "", new byte[]{(byte)9, (byte)0}, 0, null, EventType.Send);
    public static SCEvent MarkerPrev = new SCEvent("MarkerPrev", "", new byte[]{(byte)10, (byte)0}, 0, null, EventType.Send);
    public static SCEvent MarkerToggle = new SCEvent("MarkerToggle", "", new byte[]{(byte)11, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// TriggerExecute has one Byte parameter with first argument 2 and third argument 1, inside a
    /// five-byte code. The code's indices 3 and 4 hold zeros that no parameter here names.
    /// TriggerEnable and TriggerDisable further down use this same layout with leading bytes 82 and
    /// 83.
    /// </summary>
    public static SCEvent TriggerExecute = new SCEvent("TriggerExecute", "",
      new byte[]{(byte)46, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Remote Index (0-250)", 1, ParameterType.Byte, 0, 250) // modified parameter
      },
      EventType.Send);
    /// <summary>
    /// PlatinumRestart and PlatinumTerminate use leading bytes 27 and 28. PlatinumMinimize,
    /// PlatinumMaximize and PlatinumRestore further down use 68, 69 and 70. UpdateNode gives all
    /// five the same four object types and the same eight triggers.
    /// </summary>
    public static SCEvent PlatinumRestart = new SCEvent("PlatinumRestart", "", new byte[]{(byte)27, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PlatinumTerminate = new SCEvent("PlatinumTerminate", "", new byte[]{(byte)28, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// SchedulerStart and SchedulerStop take the adjacent leading bytes 34 and 35 and carry no
    /// parameters. UpdateNode treats them like the other button-style Send events.
    /// </summary>
    public static SCEvent SchedulerStart = new SCEvent("SchedulerStart", "", new byte[]{(byte)34, (byte)0}, 0, null, EventType.Send);
    public static SCEvent SchedulerStop = new SCEvent("SchedulerStop", "", new byte[]{(byte)35, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// Continue, Record, Home and End are further parameterless Send events, with leading bytes 7,
    /// 18, 19 and 20. Continue and End also receive a resource-based Description in
    /// UpdateDescriptions, while Record and Home keep their empty one.
    /// </summary>
    public static SCEvent Continue = new SCEvent("Continue", "", new byte[]{(byte)7, (byte)0}, 0, null, EventType.Send);
    public static SCEvent Record = new SCEvent("Record", "", new byte[]{(byte)18, (byte)0}, 0, null, EventType.Send);
    public static SCEvent Home = new SCEvent("Home", "", new byte[]{(byte)19, (byte)0}, 0, null, EventType.Send);
    public static SCEvent End = new SCEvent("End", "", new byte[]{(byte)20, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// Presentation keeps Play's two-parameter layout in a five-byte code. Its upper limit is 255,
    /// the largest value one unsigned byte holds, where Play stops at 250. So a value such as 253
    /// passes these limits but would fall outside Play's.
    /// </summary>
    public static SCEvent Presentation = new SCEvent(
      "Presentation",
      "",
      new byte[]{(byte)25, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Timeline Remote I. (0-250)", 0, ParameterType.Byte, 0, 255),
        new SCParameter(3, "Marker Remote I. (0-250)", 0, ParameterType.Byte, 0, 255)
      },
      EventType.Send);
    /// <summary>
    /// PresentationPause is built exactly like Presentation, with the same 0 to 255 limits on both
    /// parameters; only the name and the leading byte 26 differ.
    /// </summary>
    public static SCEvent PresentationPause = new SCEvent(
      "PresentationPause",
      "",
      new byte[]{(byte)26, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Timeline Remote I. (0-250)", 0, ParameterType.Byte, 0, 255),
        new SCParameter(3, "Marker Remote I. (0-250)", 0, ParameterType.Byte, 0, 255)
      },
      EventType.Send);
    /// <summary>
    /// PCReboot, PCLogOff, PCShutDown and PCSwitchOff take the consecutive leading bytes 29 to 32
    /// and carry no parameters. Like the other Send events without parameters, they accept the
    /// eight button-style triggers in UpdateNode.
    /// </summary>
    public static SCEvent PCReboot = new SCEvent("PCReboot", "", new byte[]{(byte)29, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PCLogOff = new SCEvent("PCLogOff", "", new byte[]{(byte)30, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PCShutDown = new SCEvent("PCShutDown", "", new byte[]{(byte)31, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PCSwitchOff = new SCEvent("PCSwitchOff", "", new byte[]{(byte)32, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// VideoInput uses a four-byte code, one element shorter than Play's, with a single parameter
    /// whose first argument is 2 and whose range is 0 through 255. The third argument is 1.
    /// TVChannel below is built the same way.
    /// </summary>
    public static SCEvent VideoInput = new SCEvent(
      "VideoInput",
      "",
      new byte[]{(byte)36, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Input (0-250)", 1, ParameterType.Byte, 0, 255)
      },
      EventType.Send);
    /// <summary>
    /// TVChannel mirrors VideoInput and differs only in its name, its label text and its leading
    /// byte 39.
    /// </summary>
    public static SCEvent TVChannel = new SCEvent(
      "TVChannel",
      "",
      new byte[]{(byte)39, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Channel (0-250)", 1, ParameterType.Byte, 0, 255)
      },
      EventType.Send);
    /// <summary>
    /// PortEnable's code has only three bytes, so its parameter's first argument, 2, equals the
    /// last index of that array. The range starts at 1, not 0, so a value of 0 falls below the
    /// lower limit. PortDisable below is identical apart from the name and the leading byte 44.
    /// </summary>
    public static SCEvent PortEnable = new SCEvent(
      "PortEnable",
      "",
      new byte[]{(byte)43, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Remote Index", 1, ParameterType.Byte, 1, 250)
      },
      EventType.Send);
    /// <summary>
    /// PortDisable repeats PortEnable's three-byte code and its 1 to 250 parameter range.
    /// UpdateNode gives it three object types (Button, Image and Label) rather than four.
    /// </summary>
    public static SCEvent PortDisable = new SCEvent(
      "PortDisable",
      "",
      new byte[]{(byte)44, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Remote Index", 1, ParameterType.Byte, 1, 250)
      },
      EventType.Send);
    /// <summary>
    /// PortsConnectAll, PortsDisconnectAll and PortsReconnectAll use the consecutive leading bytes
    /// 48 to 50 and take no parameters.
    /// </summary>
    public static SCEvent PortsConnectAll = new SCEvent("PortsConnectAll", "", new byte[]{(byte)48, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PortsDisconnectAll = new SCEvent("PortsDisconnectAll", "", new byte[]{(byte)49, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PortsReconnectAll = new SCEvent("PortsReconnectAll", "", new byte[]{(byte)50, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// CPSelectPage has a six-byte code, the same length as LocateTimecode's. Its single Byte
    /// parameter has an upper limit of int.MaxValue, 2147483647, instead of the 250 or 255 used
    /// elsewhere. It is one of five events that UpdateDescriptions gives a resource-based
    /// description.
    /// </summary>
    public static SCEvent CPSelectPage = new SCEvent(
      "CPSelectPage",
      "",
      new byte[]{(byte)51, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Control Panel Page Index", 0, ParameterType.Byte, 0, int.MaxValue)
      },
      EventType.Send);
    /// <summary>
    /// CPFieldExecute uses a four-byte code with one parameter whose first argument is 2 and whose
    /// third argument is 0. Its range of 0 through 250 matches the label text. It is another of the
    /// five events described in UpdateDescriptions.
    /// </summary>
    public static SCEvent CPFieldExecute = new SCEvent(
      "CPFieldExecute",
      "",
      new byte[]{(byte)52, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Remote Index (0-250)", 0, ParameterType.Byte, 0, 250)
      },
      EventType.Send);
    /// <summary>
    /// Stop, TVChannelNext and TVChannelPrev take leading bytes 60, 61 and 62 with no parameters.
    /// None of the three carries a value, unlike TVChannel above.
    /// </summary>
    public static SCEvent Stop = new SCEvent("Stop", "", new byte[]{(byte)60, (byte)0}, 0, null, EventType.Send);
    public static SCEvent TVChannelNext = new SCEvent("TVChannelNext", "", new byte[]{(byte)61, (byte)0}, 0, null, EventType.Send);
    public static SCEvent TVChannelPrev = new SCEvent("TVChannelPrev", "", new byte[]{(byte)62, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// NetworkConnect, NetworkDisconnect and NetworkReconnect take leading bytes 63 to 65. They
    /// share the same object types and triggers in UpdateNode.
    /// </summary>
    public static SCEvent NetworkConnect = new SCEvent("NetworkConnect", "", new byte[]{(byte)63, (byte)0}, 0, null, EventType.Send);
    public static SCEvent NetworkDisconnect = new SCEvent("NetworkDisconnect", "", new byte[]{(byte)64, (byte)0}, 0, null, EventType.Send);
    public static SCEvent NetworkReconnect = new SCEvent("NetworkReconnect", "", new byte[]{(byte)65, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// PlatinumMinimize, PlatinumMaximize and PlatinumRestore take leading bytes 68 to 70. They
    /// complete the group of five Platinum events described at PlatinumRestart.
    /// </summary>
    public static SCEvent PlatinumMinimize = new SCEvent("PlatinumMinimize", "", new byte[]{(byte)68, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PlatinumMaximize = new SCEvent("PlatinumMaximize", "", new byte[]{(byte)69, (byte)0}, 0, null, EventType.Send);
    public static SCEvent PlatinumRestore = new SCEvent("PlatinumRestore", "", new byte[]{(byte)70, (byte)0}, 0, null, EventType.Send);
    /// <summary>
    /// Locate has Play's two-parameter, five-byte layout, with both limits at 0 through 250. Only
    /// the name and the leading byte 6 differ from Play.
    /// </summary>
    public static SCEvent Locate = new SCEvent(
      "Locate",
      "",
      new byte[]{(byte)6, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Timeline Remote I. (0-250)", 0, ParameterType.Byte, 0, 250),
        new SCParameter(3, "Marker Remote I. (0-250)", 0, ParameterType.Byte, 0, 250)
      },
      EventType.Send);
    /// <summary>
    /// LocateTimecode is the one event whose parameter is ParameterType.Long, limited to 0 through
    /// int.MaxValue. In the milliseconds its label names, the top value, 2147483647 ms, is about
    /// 596 hours, or just under 25 days. Its six-byte code leaves indices 2 to 5, four positions,
    /// from the parameter's first argument to the end.
    /// </summary>
    public static SCEvent LocateTimecode = new SCEvent(
      "LocateTimecode",
      "",
      new byte[]{(byte)59, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Timecode (ms)", 0, ParameterType.Long, 0, int.MaxValue)
      },
      EventType.Send);
    /// <summary>
    /// SwitchLink passes the extra integer pair 0 and 1 but, unlike FaderLink and AudioChannelLink,
    /// uses EventType.Send. UpdateNode limits it to the Button object type alone. UpdateModifyValue
    /// sets its parameter's ModifyValue to -1 on every construction of SCWings.
    /// </summary>
    public static SCEvent SwitchLink = new SCEvent(
      "SwitchLink",
      "",
      new byte[]{(byte)74, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Switch (1-250)", 0, ParameterType.Byte, 1, 250)
      },
      EventType.Send, 0, 1);
    /// <summary>
    /// GetApplicationStatus is the first of nine EventType.Get events. Those without parameters use
    /// a two-byte code. In UpdateNode each Get event gets OnChange as its only trigger, and its
    /// object types always include Textfield.
    /// </summary>
    public static SCEvent GetApplicationStatus = new SCEvent("GetApplicationStatus", "", new byte[]{(byte)76, (byte)0}, 0, null, EventType.Get);
    /// <summary>
    /// GetApplicationVersion is the only Get event whose object types are limited to Textfield
    /// alone, without SystemVariable.
    /// </summary>
    public static SCEvent GetApplicationVersion = new SCEvent("GetApplicationVersion", "",
      new byte[]{(byte)86, (byte)0}, 0, null, EventType.Get);

    /// <summary>
    /// Scrub repeats Play's two-parameter layout, with both limits at 0 through 250 and the leading
    /// byte 87.
    /// </summary>
    public static SCEvent Scrub = new SCEvent(
      "Scrub",
      "",
      new byte[]{(byte)87, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Timeline Remote I. (0-250)", 0, ParameterType.Byte, 0, 250),
        new SCParameter(3, "Marker Remote I. (0-250)", 0, ParameterType.Byte, 0, 250)
      },
      EventType.Send);

    /// <summary>
    /// MultiModeStart also uses the two-parameter layout, with the leading byte 4. It falls between
    /// Pause's 3 and Play's 5 in the low range of leading bytes.
    /// </summary>
    public static SCEvent MultiModeStart = new SCEvent(
      "MultiModeStart",
      "",
      new byte[]{(byte)4, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Timeline Remote I. (0-250)", 0, ParameterType.Byte, 0, 250),
        new SCParameter(3, "Marker Remote I. (0-250)", 0, ParameterType.Byte, 0, 250)
      },
      EventType.Send);
    /// <summary>
    /// GetCurrentLocatorPosition is the one Get event that may also be shown on a Statusbar.
    /// UpdateNode gives it Textfield, Statusbar and SystemVariable.
    /// </summary>
    public static SCEvent GetCurrentLocatorPosition = new SCEvent("GetCurrentLocatorPosition", "",
      new byte[]{(byte)88, (byte)0}, 0, null, EventType.Get);
    public static SCEvent GetCurrentTimeline = new SCEvent("GetCurrentTimeline", "",
      new byte[]{(byte)89, (byte)0}, 0, null, EventType.Get);
    /// <summary>
    /// GetSlaveName's parameter has first argument 1, the last index of its two-byte code, where
    /// the other parameterised events use 2 or 3. Its type is ParameterType.Decimal with limits 0
    /// through 999999, up to six decimal digits, far above the 255 one byte can hold.
    /// </summary>
    public static SCEvent GetSlaveName = new SCEvent(
      "GetSlaveName",
      "",
      new byte[]{(byte)90, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(1, "ID", 0, ParameterType.Decimal, 0, 999999)
      },
      EventType.Get);
    /// <summary>
    /// GetSlaveIP shares GetSlaveName's layout: a two-byte code and one Decimal ID parameter at
    /// index 1, limited to 0 through 999999.
    /// </summary>
    public static SCEvent GetSlaveIP = new SCEvent(
      "GetSlaveIP",
      "",
      new byte[]{(byte)91, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(1, "ID", 0, ParameterType.Decimal, 0, 999999)
      },
      EventType.Get);
    /// <summary>
    /// GetComputerStatus has the same ID parameter as GetSlaveName. UpdateNode additionally lets it
    /// appear on an Indicator object, the only event given that type.
    /// </summary>
    public static SCEvent GetComputerStatus = new SCEvent(
      "GetComputerStatus",
      "",
      new byte[]{(byte)92, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(1, "ID", 0, ParameterType.Decimal, 0, 999999)
      },
      EventType.Get);

    /// <summary>
    /// TriggerEnable and TriggerDisable follow TriggerExecute's five-byte, single-parameter form.
    /// Their third argument is 1 and their range is 0 through 250.
    /// </summary>
    public static SCEvent TriggerEnable = new SCEvent(
      "TriggerEnable",
      "",
      new byte[]{(byte)82, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Remote Index (0-250)", 1, ParameterType.Byte, 0, 250)
      },
      EventType.Send);
    public static SCEvent TriggerDisable = new SCEvent(
      "TriggerDisable",
      "",
      new byte[]{(byte)83, (byte)0, (byte)0, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Remote Index (0-250)", 1, ParameterType.Byte, 0, 250)
      },
      EventType.Send);
    /// <summary>
    /// GetLastErrorOrWarning is a parameterless Get event. Like the others, UpdateNode lets it fire
    /// only OnChange and attach to Textfield or SystemVariable objects.
    /// </summary>
    public static SCEvent GetLastErrorOrWarning = new SCEvent("GetLastErrorOrWarning", "",
      new byte[]{(byte)84, (byte)0}, 0, null, EventType.Get);

    /// <summary>
    /// LoopEnable takes a single Status parameter limited to 0 or 1. It has modify value 1 and a
    /// three-byte code.
    /// </summary>
    public static SCEvent LoopEnable = new SCEvent(
      "LoopEnable",
      "",
      new byte[]{(byte)85, (byte)0, (byte)0},
      0,
      new SCParameter[]{
        new SCParameter(2, "Status", 1, ParameterType.Byte, 0, 1)
      },
      EventType.Send);
    /// <summary>
    /// GetLoopEnabled is the Get counterpart of LoopEnable. It takes no parameter and is limited to
    /// OnChange with Textfield or SystemVariable objects, while LoopEnable gets the eight
    /// button-style triggers.
    /// </summary>
    public static SCEvent GetLoopEnabled = new SCEvent("GetLoopEnabled", "",
        new byte[]{(byte)87, (byte)0}, 0, null, EventType.Get);

    //****************************************************************************************

    public SCEvent[] EventCollection = new SCEvent[0];

    //****************************************************************************************

    public SCWings()
    {
      // Static field initializers finish before any instance constructor runs, so all the events
      // above already exist when these calls adjust them. Each new SCWings rebuilds its own
      // EventCollection and then writes again to the same static objects used by every other
      // instance.
      this.UpdateNode();
      // UpdateDescriptions reads from SCDesigner.RM, so that member must be ready before the first
      // SCWings is created.
      this.UpdateDescriptions();
      // UpdateModifyValue runs on every construction. Creating several SCWings objects therefore
      // sets the same two values to -1 again, and the result is the same as after one.
      this.UpdateModifyValue();
    }

    /// <summary>
    /// Overwrites the ModifyValue of the first parameter of SwitchLink and FaderLink with -1 on the
    /// shared static events, replacing whatever their constructor arguments supplied. Both events
    /// were built with exactly one SCParameter, so index 0 is the only entry. Any event added here
    /// must have a non-null, non-empty parameter list, because the parameterless events were given
    /// null.
    /// </summary>
    private void UpdateModifyValue()
    {
      SwitchLink.Parameter[0].ModifyValue = -1;
      // AudioChannelLink, the other Link event, is not listed here, so its parameter keeps the
      // third constructor argument of 1.
      FaderLink.Parameter[0].ModifyValue = -1;
    }

    /// <summary>
    /// Builds EventCollection anew from an empty array with 58 calls to SCDesigner.@add, then sets
    /// AllowedObjectTypes and AllowedTriggerTypes on the static events. Most Send events get
    /// Button, Image, Label and Textfield with eight triggers from OnButtonDown to OnTimer. The
    /// Link events get the two fader object types with OnChange, and the Get events get OnChange
    /// with display objects. Each assignment creates a fresh array and replaces the previous one on
    /// the shared object, so calling this again leaves equal settings.
    /// </summary>
    public void UpdateNode()
    {
      // Resetting to an empty array first means entries from an earlier call, or from the field
      // initializer, are not carried into the new list.
      EventCollection = new SCEvent[]{};
      // EventCollection takes whatever SCDesigner.@add returns for the current array and one
      // event. The lines run mostly by event name, apart from GetComputerStatus after GetSlaveName
      // and the Platinum events after the Port events.
      EventCollection = SCDesigner.@add(EventCollection, AudioChannelLink);
      EventCollection = SCDesigner.@add(EventCollection, Continue);
      EventCollection = SCDesigner.@add(EventCollection, CPFieldExecute);
      EventCollection = SCDesigner.@add(EventCollection, CPSelectPage);
      EventCollection = SCDesigner.@add(EventCollection, End);
      EventCollection = SCDesigner.@add(EventCollection, Escape);
      EventCollection = SCDesigner.@add(EventCollection, FaderLink);
      // The Get events are added as one run, from GetApplicationStatus through GetComputerStatus.
      // Their trigger lists below are set to OnChange alone.
      EventCollection = SCDesigner.@add(EventCollection, GetApplicationStatus);
      EventCollection = SCDesigner.@add(EventCollection, GetApplicationVersion);
      EventCollection = SCDesigner.@add(EventCollection, GetCurrentLocatorPosition);
      EventCollection = SCDesigner.@add(EventCollection, GetCurrentTimeline);
      EventCollection = SCDesigner.@add(EventCollection, GetLastErrorOrWarning);
      EventCollection = SCDesigner.@add(EventCollection, GetLoopEnabled);
      EventCollection = SCDesigner.@add(EventCollection, GetSlaveIP);
      EventCollection = SCDesigner.@add(EventCollection, GetSlaveName);
      EventCollection = SCDesigner.@add(EventCollection, GetComputerStatus);
      EventCollection = SCDesigner.@add(EventCollection, Home);
      EventCollection = SCDesigner.@add(EventCollection, Locate);
      EventCollection = SCDesigner.@add(EventCollection, LocateTimecode);
      // LoopEnable takes one Status parameter limited to 0 or 1. It receives the same four object
      // types and eight triggers as the other button-style events.
      EventCollection = SCDesigner.@add(EventCollection, LoopEnable);
      EventCollection = SCDesigner.@add(EventCollection, MarkerNext);
      EventCollection = SCDesigner.@add(EventCollection, MarkerPrev);
      EventCollection = SCDesigner.@add(EventCollection, MarkerToggle);
      EventCollection = SCDesigner.@add(EventCollection, MultiModeStart);
      EventCollection = SCDesigner.@add(EventCollection, NetworkConnect);
      EventCollection = SCDesigner.@add(EventCollection, NetworkDisconnect);
      EventCollection = SCDesigner.@add(EventCollection, NetworkReconnect);
      EventCollection = SCDesigner.@add(EventCollection, Pause);
      EventCollection = SCDesigner.@add(EventCollection, PCLogOff);
      EventCollection = SCDesigner.@add(EventCollection, PCReboot);
      EventCollection = SCDesigner.@add(EventCollection, PCShutDown);
      EventCollection = SCDesigner.@add(EventCollection, PCSwitchOff);
      EventCollection = SCDesigner.@add(EventCollection, PortDisable);
      EventCollection = SCDesigner.@add(EventCollection, PortEnable);
      EventCollection = SCDesigner.@add(EventCollection, PortsDisconnectAll);
      EventCollection = SCDesigner.@add(EventCollection, PortsReconnectAll);
      EventCollection = SCDesigner.@add(EventCollection, PlatinumMaximize);
      EventCollection = SCDesigner.@add(EventCollection, PlatinumMinimize);
      EventCollection = SCDesigner.@add(EventCollection, PlatinumRestart);
      EventCollection = SCDesigner.@add(EventCollection, PlatinumRestore);
      EventCollection = SCDesigner.@add(EventCollection, PlatinumTerminate);
      // Play and the other two-parameter events are added like the parameterless ones. Nothing in
      // this method reads their parameters.
      EventCollection = SCDesigner.@add(EventCollection, Play);
      EventCollection = SCDesigner.@add(EventCollection, Presentation);
      EventCollection = SCDesigner.@add(EventCollection, PresentationPause);
      EventCollection = SCDesigner.@add(EventCollection, Record);
      EventCollection = SCDesigner.@add(EventCollection, Reset);
      EventCollection = SCDesigner.@add(EventCollection, SchedulerStart);
      EventCollection = SCDesigner.@add(EventCollection, SchedulerStop);
      EventCollection = SCDesigner.@add(EventCollection, Scrub);
      EventCollection = SCDesigner.@add(EventCollection, Stop);
      // SwitchLink is added here but limited to the Button object type further down, a narrower
      // list than the other Send events have.
      EventCollection = SCDesigner.@add(EventCollection, SwitchLink);
      EventCollection = SCDesigner.@add(EventCollection, TriggerDisable);
      EventCollection = SCDesigner.@add(EventCollection, TriggerEnable);
      EventCollection = SCDesigner.@add(EventCollection, TriggerExecute);
      EventCollection = SCDesigner.@add(EventCollection, TVChannel);
      EventCollection = SCDesigner.@add(EventCollection, TVChannelNext);
      EventCollection = SCDesigner.@add(EventCollection, TVChannelPrev);
      // After this line the additions end. The rest of the method only assigns lists to static
      // events, which exist whether or not an addition above names them.
      EventCollection = SCDesigner.@add(EventCollection, VideoInput);

      // * Setting of AllowedObjectTypes
      // Audio Channel Link
      AudioChannelLink.AllowedObjectTypes = new ObjectType[]{
        ObjectType.FaderHorizontal,
        ObjectType.FaderVertical
      };

      // Continue
      Continue.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Loop Enable
      LoopEnable.AllowedObjectTypes = new ObjectType[] {
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // CPFieldExecute
      CPFieldExecute.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // CPSelectPage
      CPSelectPage.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // End
      End.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Escape
      Escape.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // FaderLink
      FaderLink.AllowedObjectTypes = new ObjectType[]{
        ObjectType.FaderHorizontal,
        ObjectType.FaderVertical
      };

      // GetApplicationStatus
      GetApplicationStatus.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.SystemVariable
      };

      //GetLoopEnabled
      GetLoopEnabled.AllowedObjectTypes = new ObjectType[] {
        ObjectType.Textfield,
        ObjectType.SystemVariable
      };

      // GetCurrentLocatorPosition
      GetCurrentLocatorPosition.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.Statusbar,
        ObjectType.SystemVariable
      };

      // GetCurrentTimeline
      GetCurrentTimeline.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.SystemVariable
      };

      // GetSlaveIP
      GetSlaveIP.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.SystemVariable
      };

      // GetSlaveName
      GetSlaveName.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.SystemVariable
      };

      // GetLastErrorOrWarning
      GetLastErrorOrWarning.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.SystemVariable
      };

      // GetComputerStatus
      GetComputerStatus.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield,
        ObjectType.SystemVariable,
        ObjectType.Indicator
      };

      // GetApplicationVersion
      GetApplicationVersion.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Textfield
      };

      // Home
      Home.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Locate
      Locate.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // LocateTimecode
      LocateTimecode.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Marker Next
      MarkerNext.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label
      };

      // MarkerPrev
      MarkerPrev.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // MarkerToggle
      MarkerToggle.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // NetworkConnect
      NetworkConnect.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // NetworkDisconnect
      NetworkDisconnect.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // NetworkReconnect
      NetworkReconnect.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Pause
      Pause.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PCLogOff
      PCLogOff.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PCReboot
      PCReboot.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PCShutDown
      PCShutDown.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PCSwitchOff
      PCSwitchOff.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PortsConnectAll
      PortsConnectAll.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PortDisable
      PortDisable.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label
      };

      // PortsDisconnectAll
      PortsDisconnectAll.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PortEnable
      PortEnable.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PortsReconnectAll
      PortsReconnectAll.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PlatinumMaximize
      PlatinumMaximize.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PlatinumMinimize
      PlatinumMinimize.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PlatinumRestart
      PlatinumRestart.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PlatinumRestore
      PlatinumRestore.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PlatinumTerminate
      PlatinumTerminate.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Play
      Play.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Presentation
      Presentation.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // PresentationPause
      PresentationPause.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Record
      Record.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Reset
      Reset.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // SchedulerStart
      SchedulerStart.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // SchedulerStop
      SchedulerStop.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Scrub
      Scrub.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // MultiModeStart
      MultiModeStart.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // Stop
      Stop.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // SwitchLink
      SwitchLink.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button
      };

      // TriggerExecute
      TriggerExecute.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // TriggerEnable
      TriggerEnable.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // TriggerDisable
      TriggerDisable.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // TVChannel
      TVChannel.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // TVChannelNext
      TVChannelNext.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // TVChannelPrev
      TVChannelPrev.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };

      // VideoInput
      VideoInput.AllowedObjectTypes = new ObjectType[]{
        ObjectType.Button,
        ObjectType.Image,
        ObjectType.Label,
        ObjectType.Textfield
      };


      // * Setting of AllowedTriggerType
      // AudioChannelLink
      AudioChannelLink.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetLoopEnabled
      GetLoopEnabled.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // Continue
      Continue.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // LoopEnable
      LoopEnable.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // CPFieldExecute
      CPFieldExecute.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // CPSelectPage
      CPSelectPage.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // End
      End.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Escape
      Escape.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // FaderLink
      FaderLink.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetApplicationStatus
      GetApplicationStatus.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetCurrentTimeline
      GetCurrentTimeline.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetApplicationVersion
      GetApplicationVersion.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetCurrentLocatorPosition
      GetCurrentLocatorPosition.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetSlaveIP
      GetSlaveIP.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetLastErrorOrWarning
      GetLastErrorOrWarning.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetSlaveName
      GetSlaveName.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // GetComputerStatus
      GetComputerStatus.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};

      // Home
      Home.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Locate
      Locate.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // LocateTimecode
      LocateTimecode.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // MarkerNext
      MarkerNext.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Marker Prev
      MarkerPrev.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // MarkerToggle
      MarkerToggle.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // NetworkConnect
      NetworkConnect.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // NetworkDisconnect
      NetworkDisconnect.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // NetworkReconnect
      NetworkReconnect.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Pause
      Pause.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PCLogOff
      PCLogOff.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PCReboot
      PCReboot.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PCShutDown
      PCShutDown.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PCSwitchOff
      PCSwitchOff.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PortEnable
      PortEnable.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PortsConnectAll
      PortsConnectAll.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PortsDisconnectAll
      PortsDisconnectAll.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PortsReconnectAll
      PortsReconnectAll.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PlatinumMaximize
      PlatinumMaximize.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PlatinumMinimize
      PlatinumMinimize.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PlatinumRestart
      PlatinumRestart.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PlatinumRestore
      PlatinumRestore.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PlatinumTerminate
      PlatinumTerminate.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Play
      Play.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Presentation
      Presentation.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // PresentationPause
      PresentationPause.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Record
      Record.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Reset
      Reset.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // SchedulerStart
      SchedulerStart.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // SchedulerStop
      SchedulerStop.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // MultiModeStart
      MultiModeStart.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Scrub
      Scrub.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // Stop
      Stop.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // SwitchLink
      SwitchLink.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // TriggerExecute
      TriggerExecute.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // TriggerEnable
      TriggerEnable.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // TriggerDisable
      TriggerDisable.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // TVChannel
      TVChannel.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // TVChannelNext
      TVChannelNext.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // TVChannelPrev
      TVChannelPrev.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };

      // VideoInput
      VideoInput.AllowedTriggerTypes = new EventTrigger[]{
        EventTrigger.OnButtonDown,
        EventTrigger.OnButtonUp,
        EventTrigger.OnClick,
        EventTrigger.OnDoubleClick,
        EventTrigger.OnExit,
        EventTrigger.OnHoldDown,
        EventTrigger.OnLoad,
        EventTrigger.OnTimer
      };
    }

    /// <summary>
    /// Sets Description on five events (AudioChannelLink, CPFieldExecute, Continue, CPSelectPage
    /// and End) from SCDesigner.RM.GetString, using a key that matches the event's name string. The
    /// other events keep the empty string from their declarations unless code outside this class
    /// sets one. Because it is public, it can be called again, and each call overwrites these five
    /// values on the shared objects.
    /// </summary>
    public void UpdateDescriptions()
    {
      // The key is a separate literal, not read from the SCEvent, so renaming an event's name
      // string leaves this lookup on the old key until both are changed together.
      AudioChannelLink.Description = SCDesigner.RM.GetString("AudioChannelLink");
      CPFieldExecute.Description = SCDesigner.RM.GetString("CPFieldExecute");
      // Continue sits between CPFieldExecute and CPSelectPage here. Each line writes a different
      // event, so their order does not change the outcome.
      Continue.Description = SCDesigner.RM.GetString("Continue");
      CPSelectPage.Description = SCDesigner.RM.GetString("CPSelectPage");
      // End is the last event described. Events such as Play or Stop get no resource lookup in
      // this method.
      End.Description = SCDesigner.RM.GetString("End");
    }
  }
}
