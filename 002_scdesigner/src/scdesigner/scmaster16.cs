/*
 * Defines the command catalogue for a device addressed by ASCII command strings, and the rules for
 * where each command may be placed on a designed panel. Each command is a shared static SCEvent
 * that holds an ASCII byte template, such as "aV:xxx#", and the parameters whose names mark spots
 * in that template. Creating an instance first rebuilds the per-instance EventCollection list and
 * sets which control kinds and triggers each event accepts. It then loads each event's Description
 * from SCDesigner.RM, using the event's own name as the key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace scdesigner
{
    /// <summary>
    /// Groups the command events for one device type. The events are static, so every instance
    /// shares the same SCEvent objects and whatever UpdateNode and UpdateDescription last wrote
    /// into them. Only EventCollection belongs to the instance.
    /// </summary>
    public class SCMaster16
    {
        /// <summary>
        /// Static field initializers finish before the first instance constructor runs, so every
        /// event referenced below is already built. The instance initializer for EventCollection
        /// has also run before this body starts.
        /// </summary>
        public SCMaster16()
        {
            // Builds the event list and sets the placement rules before descriptions are loaded.
            // The two calls write to different properties, so swapping them would not change the
            // result.
            UpdateNode();

            // Fills Description on the same shared event objects. A later call from any instance,
            // or a direct call, overwrites the text for all instances.
            UpdateDescription();
        }

        /// <summary>
        /// The pattern for every event: a name string, which UpdateDescription also uses as its
        /// resource key, then the command template as ASCII bytes and a parameter array. Events
        /// that take no parameters pass null rather than an empty array. Encoding.ASCII gives one
        /// byte per character, so "aV+#" becomes four bytes.
        /// </summary>
        public static SCEvent MasterVolumeUp = new SCEvent("MasterVolumeUp", "", Encoding.ASCII.GetBytes("aV+#"), 0, null, EventType.Send);
        public static SCEvent MasterVolumeDn = new SCEvent("MasterVolumeDn", "", Encoding.ASCII.GetBytes("aV-#"), 0, null, EventType.Send);
        /// <summary>
        /// The parameter name "xxx" appears as a run of letters in the template "aV:xxx#". The
        /// label's range "0-31" matches the last two numbers, 0 and 31. MasterVolumeLink at the end
        /// of the list uses the same template and range.
        /// </summary>
        public static SCEvent MasterVolume = new SCEvent("MasterVolume", "", Encoding.ASCII.GetBytes("aV:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Volume (0-31)", 31, ParameterType.String, 0, 31) }, EventType.Send);
        /// <summary>
        /// The six ShowStart variants share one shape, "aS" + letter + "xxx#", and one show
        /// parameter limited to 1–120. They differ only in the letter: N, T, I, A, B or E.
        /// </summary>
        public static SCEvent ShowStart = new SCEvent("ShowStart", "", Encoding.ASCII.GetBytes("aSNxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartTerminate = new SCEvent("ShowStartTerminate", "", Encoding.ASCII.GetBytes("aSTxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartInterrupt = new SCEvent("ShowStartInterrupt", "", Encoding.ASCII.GetBytes("aSIxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartAdd = new SCEvent("ShowStartAdd", "", Encoding.ASCII.GetBytes("aSAxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartRestart = new SCEvent("ShowStartRestart", "", Encoding.ASCII.GetBytes("aSBxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartEnd = new SCEvent("ShowStartEnd", "", Encoding.ASCII.GetBytes("aSExxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        /// <summary>
        /// ShowStop uses the same "aS" prefix with letter S and no show number, so it passes null
        /// for its parameters.
        /// </summary>
        public static SCEvent ShowStop = new SCEvent("ShowStop", "", Encoding.ASCII.GetBytes("aSS#"), 0, null, EventType.Send);
        /// <summary>
        /// Bass and treble follow the volume pattern with prefixes "aB" and "aT": a "+" and a "-"
        /// form with no parameters, and a ":xxx" form.
        /// </summary>
        public static SCEvent MasterBassUp = new SCEvent("MasterBassUp", "", Encoding.ASCII.GetBytes("aB+#"), 0, null, EventType.Send);
        public static SCEvent MasterBassDn = new SCEvent("MasterBassDn", "", Encoding.ASCII.GetBytes("aB-#"), 0, null, EventType.Send);
        /// <summary>
        /// Bass is limited to 0–14, where volume is limited to 0–31. The third constructor value
        /// here is 0, where MasterVolume uses 31.
        /// </summary>
        public static SCEvent MasterBass = new SCEvent("MasterBass", "", Encoding.ASCII.GetBytes("aB:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Bass (0-14)", 0, ParameterType.String, 0, 14) }, EventType.Send);
        public static SCEvent MasterTrebleUp = new SCEvent("MasterTrebleUp", "", Encoding.ASCII.GetBytes("aT+#"), 0, null, EventType.Send);
        public static SCEvent MasterTrebleDn = new SCEvent("MasterTrebleDn", "", Encoding.ASCII.GetBytes("aT-#"), 0, null, EventType.Send);
        public static SCEvent MasterTreble = new SCEvent("MasterTreble", "", Encoding.ASCII.GetBytes("aT:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Treble (0-14)", 0, ParameterType.String, 0, 14) }, EventType.Send);
        /// <summary>
        /// In "aCccc+#" the literal C is followed by the three-letter parameter name "ccc". The
        /// player parameter is limited to 1–8.
        /// </summary>
        public static SCEvent CardVolumeUp = new SCEvent("CardVolumeUp", "", Encoding.ASCII.GetBytes("aCccc+#"), 0, new SCParameter[] { new SCParameter("ccc", "Card Player (1-8)", 1, ParameterType.String, 1, 8) }, EventType.Send);
        public static SCEvent CardVolumeDn = new SCEvent("CardVolumeDn", "", Encoding.ASCII.GetBytes("aCccc-#"), 0, new SCParameter[] { new SCParameter("ccc", "Card Player (1-8)", 1, ParameterType.String, 1, 8) }, EventType.Send);
        /// <summary>
        /// Two parameters: the player "ccc" (1–8) and the value "xxx" (0–31). Their order in the
        /// array matches their order in the template.
        /// </summary>
        public static SCEvent CardVolume = new SCEvent("CardVolume", "", Encoding.ASCII.GetBytes("aCccc:xxx#"), 0, new SCParameter[] { new SCParameter("ccc", "Card Player (1-8)", 1, ParameterType.String, 1, 8), new SCParameter("xxx", "Value (0-31)", 0, ParameterType.String, 0, 31) }, EventType.Send);
        /// <summary>
        /// XTime, PauseToggle, Yes and TrackStop are fixed strings with no parameters.
        /// </summary>
        public static SCEvent XTime = new SCEvent("XTime", "", Encoding.ASCII.GetBytes("aX#"), 0, null, EventType.Send);
        public static SCEvent PauseToggle = new SCEvent("PauseToggle", "", Encoding.ASCII.GetBytes("aP#"), 0, null, EventType.Send);
        /// <summary>
        /// "aPxxx#" adds a show number to the "aP" prefix of PauseToggle. PauseShowEnd inserts an E
        /// before the number.
        /// </summary>
        public static SCEvent PauseShow = new SCEvent("PauseShow", "", Encoding.ASCII.GetBytes("aPxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent PauseShowEnd = new SCEvent("PauseShowEnd", "", Encoding.ASCII.GetBytes("aPExxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        /// <summary>
        /// The "*" takes the place of a show number, so this event and PauseAllShowsEnd need no
        /// parameters.
        /// </summary>
        public static SCEvent PauseAllShows = new SCEvent("PauseAllShows", "", Encoding.ASCII.GetBytes("aP*#"), 0, null, EventType.Send);
        public static SCEvent PauseAllShowsEnd = new SCEvent("PauseAllShowsEnd", "", Encoding.ASCII.GetBytes("aPE*#"), 0, null, EventType.Send);
        public static SCEvent Yes = new SCEvent("Yes", "", Encoding.ASCII.GetBytes("aY#"), 0, null, EventType.Send);
        /// <summary>
        /// The player number comes before the P and the track number after it. The track range
        /// starts at 0, not 1, because the label gives 0 the meaning Stop. A value of 0 with player
        /// 3 therefore stays inside both ranges.
        /// </summary>
        public static SCEvent PlayerStart = new SCEvent("PlayerStart", "", Encoding.ASCII.GetBytes("axxxPyyy#"), 0, new SCParameter[] { new SCParameter("xxx", "Player# (1-8)", 1, ParameterType.String, 1, 8), new SCParameter("yyy", "Track# (1-256/0=Stop)", 1, ParameterType.String, 0, 256) }, EventType.Send);
        /// <summary>
        /// TrackStart names a track (1–256) but no player.
        /// </summary>
        public static SCEvent TrackStart = new SCEvent("TrackStart", "", Encoding.ASCII.GetBytes("aTKxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Track# (1-256)", 1, ParameterType.String, 1, 256) }, EventType.Send);
        public static SCEvent TrackStop = new SCEvent("TrackStop", "", Encoding.ASCII.GetBytes("aTS#"), 0, null, EventType.Send);
        /// <summary>
        /// Module, channel and value are separated by "." and ":" in "aNmmm.ccc:xxx#". The allowed
        /// ranges are module 0–125, channel 0–512 and value 0–255.
        /// </summary>
        public static SCEvent OutputChannelSet = new SCEvent("OutputChannelSet", "", Encoding.ASCII.GetBytes("aNmmm.ccc:xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        /// <summary>
        /// The same three parameters and ranges as OutputChannelSet. Only the separator before
        /// "xxx" changes to "+".
        /// </summary>
        public static SCEvent OutputChannelIncrement = new SCEvent("OutputChannelIncrement", "", Encoding.ASCII.GetBytes("aNmmm.ccc+xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        /// <summary>
        /// Identical to OutputChannelIncrement except for the "-" separator.
        /// </summary>
        public static SCEvent OutputChannelDecrement = new SCEvent("OutputChannelDecrement", "", Encoding.ASCII.GetBytes("aNmmm.ccc-xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        /// <summary>
        /// Adds a fourth parameter "ttt" after a ".", and uses "&lt;" in place of ":". By its label
        /// the time counts tenths of a second, so 250 means 25.0 s and the maximum 999 means 99.9
        /// s.
        /// </summary>
        public static SCEvent OutputChannelFade = new SCEvent("OutputChannelFade", "", Encoding.ASCII.GetBytes("aNmmm.ccc<xxx.ttt#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255), new SCParameter("ttt", "Time x 0.1s (0-999)", 0, ParameterType.String, 0, 999) }, EventType.Send);
        /// <summary>
        /// A Link event uses the same template as MasterVolume, but it is typed EventType.Link. It
        /// takes two extra trailing numbers, 0 and 31, which repeat the value parameter's range.
        /// Its label "[Value]" differs from the fixed-value label on MasterVolume.
        /// </summary>
        public static SCEvent MasterVolumeLink = new SCEvent("MasterVolumeLink", "", Encoding.ASCII.GetBytes("aV:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "[Value]", 31, ParameterType.String, 0, 31) }, EventType.Link, 0, 31);
        /// <summary>
        /// Follows MasterVolumeLink, with bass template "aB:xxx#" and the 0–14 range repeated in
        /// the trailing numbers.
        /// </summary>
        public static SCEvent MasterBassLink = new SCEvent("MasterBassLink", "", Encoding.ASCII.GetBytes("aB:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 14) }, EventType.Link, 0, 14);
        /// <summary>
        /// Matches MasterBassLink with the treble template "aT:xxx#".
        /// </summary>
        public static SCEvent MasterTrebleLink = new SCEvent("MasterTrebleLink", "", Encoding.ASCII.GetBytes("aT:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 14) }, EventType.Link, 0, 14);
        /// <summary>
        /// The player parameter keeps its ordinary 1–8 label, and only "xxx" carries the "[Value]"
        /// label. The trailing 0 and 31 match that value's range. The third constructor value for
        /// "xxx" is 31 here and 0 on CardVolume.
        /// </summary>
        public static SCEvent CardVolumeLink = new SCEvent("CardVolumeLink", "", Encoding.ASCII.GetBytes("aCccc:xxx#"), 0, new SCParameter[] { new SCParameter("ccc", "Card Player (1-8)", 1, ParameterType.String, 1, 8), new SCParameter("xxx", "[Value]", 31, ParameterType.String, 0, 31) }, EventType.Link, 0, 31);
        /// <summary>
        /// Module and channel ranges start at 1 here, while OutputChannelSet and its relatives
        /// start at 0. The trailing 0 and 255 match the value parameter.
        /// </summary>
        public static SCEvent OutputChannelLink = new SCEvent("OutputChannelLink", "", Encoding.ASCII.GetBytes("aNmmm.ccc:xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (1-125)", 1, ParameterType.String, 1, 125), new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 255) }, EventType.Link, 0, 255);

        /// <summary>
        /// Starts out empty, so an instance's list is always a non-null array. UpdateNode replaces
        /// it with a new array.
        /// </summary>
        public SCEvent[] EventCollection = new SCEvent[] { };
        /// <summary>
        /// Rebuilds this instance's event list from the static events. It then sets the control
        /// kinds and triggers allowed for each event. Those settings are written into the shared
        /// static objects, so every instance sees the latest ones.
        /// </summary>
        public void UpdateNode()
        {
            // Resetting to an empty array first means a second call starts from nothing instead of
            // building on the list from the first call.
            EventCollection = new SCEvent[] { };

            // SCDesigner.add returns a new array, so each call's result must be stored back into
            // EventCollection. The calls are made roughly in alphabetical order by name.
            EventCollection = SCDesigner.add(EventCollection, CardVolume);
            EventCollection = SCDesigner.add(EventCollection, CardVolumeDn);
            EventCollection = SCDesigner.add(EventCollection, CardVolumeLink);
            EventCollection = SCDesigner.add(EventCollection, CardVolumeUp);
            // MasterBassLink comes before MasterBass here, while in the treble and volume groups
            // the Link event comes after the fixed-value event.
            EventCollection = SCDesigner.add(EventCollection, MasterBassLink);
            EventCollection = SCDesigner.add(EventCollection, MasterBass);
            EventCollection = SCDesigner.add(EventCollection, MasterBassDn);
            EventCollection = SCDesigner.add(EventCollection, MasterBassUp);
            EventCollection = SCDesigner.add(EventCollection, MasterTreble);
            EventCollection = SCDesigner.add(EventCollection, MasterTrebleDn);
            EventCollection = SCDesigner.add(EventCollection, MasterTrebleLink);
            EventCollection = SCDesigner.add(EventCollection, MasterTrebleUp);
            EventCollection = SCDesigner.add(EventCollection, MasterVolume);
            EventCollection = SCDesigner.add(EventCollection, MasterVolumeDn);
            EventCollection = SCDesigner.add(EventCollection, MasterVolumeLink);
            EventCollection = SCDesigner.add(EventCollection, MasterVolumeUp);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelDecrement);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelFade);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelIncrement);
            // This is the last of the five Link events added. Each declared event is added exactly
            // once across these calls.
            EventCollection = SCDesigner.add(EventCollection, OutputChannelLink);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelSet);
            EventCollection = SCDesigner.add(EventCollection, PauseAllShows);
            EventCollection = SCDesigner.add(EventCollection, PauseAllShowsEnd);
            EventCollection = SCDesigner.add(EventCollection, PauseShow);
            EventCollection = SCDesigner.add(EventCollection, PauseShowEnd);
            EventCollection = SCDesigner.add(EventCollection, PauseToggle);
            EventCollection = SCDesigner.add(EventCollection, PlayerStart);
            EventCollection = SCDesigner.add(EventCollection, ShowStart);
            EventCollection = SCDesigner.add(EventCollection, ShowStartAdd);
            EventCollection = SCDesigner.add(EventCollection, ShowStartEnd);
            EventCollection = SCDesigner.add(EventCollection, ShowStartInterrupt);
            EventCollection = SCDesigner.add(EventCollection, ShowStartRestart);
            EventCollection = SCDesigner.add(EventCollection, ShowStartTerminate);
            EventCollection = SCDesigner.add(EventCollection, ShowStop);
            EventCollection = SCDesigner.add(EventCollection, TrackStart);
            EventCollection = SCDesigner.add(EventCollection, TrackStop);
            EventCollection = SCDesigner.add(EventCollection, XTime);
            // Yes is the last of the 38 events added, which is every event declared in this class.
            EventCollection = SCDesigner.add(EventCollection, Yes);

            // The 33 Send events may go on buttons, images or labels. Each assignment builds a
            // fresh array, so another event's array is never changed by accident.
            CardVolume.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            CardVolumeDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Link events may go only on horizontal or vertical faders. This fits the trailing
            // value range they carry.
            CardVolumeLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            CardVolumeUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // The same fader-only rule as the other Link events.
            MasterBassLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            MasterBass.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterBassDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterBassUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterTreble.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterTrebleDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Fader-only, like MasterBassLink.
            MasterTrebleLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            MasterTrebleUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterVolume.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterVolumeDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Fader-only, like the other volume-style Link events.
            MasterVolumeLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            MasterVolumeUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelDecrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelFade.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelIncrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Fader-only, like the other Link events.
            OutputChannelLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            OutputChannelSet.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PauseAllShows.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PauseAllShowsEnd.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PauseShow.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PauseShowEnd.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PauseToggle.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PlayerStart.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStart.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStartAdd.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStartEnd.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStartInterrupt.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStartRestart.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStartTerminate.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ShowStop.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            TrackStart.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            TrackStop.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            XTime.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Every event now has AllowedObjectTypes set, and each instance writes the same values
            // again.
            Yes.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };

            // Every Send event gets the same nine triggers: button down, button up, click, double
            // click, exit, hold down, load, special value and timer.
            CardVolume.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            CardVolumeDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // Link events accept only OnChange, which matches their fader-only placement above.
            CardVolumeLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            CardVolumeUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // The same OnChange-only rule as CardVolumeLink.
            MasterBassLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            MasterBass.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterBassDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterBassUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterTreble.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterTrebleDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // OnChange only, as for every Link event.
            MasterTrebleLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            MasterTrebleUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterVolume.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterVolumeDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // OnChange only, as for the other Link events.
            MasterVolumeLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            MasterVolumeUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelDecrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelFade.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelIncrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // OnChange only. OutputChannelSet, just below, gets the full list of nine triggers.
            OutputChannelLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            OutputChannelSet.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            PauseAllShows.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            PauseAllShowsEnd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            PauseShow.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            PauseShowEnd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            PauseToggle.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            PlayerStart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStartAdd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStartEnd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStartInterrupt.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStartRestart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStartTerminate.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            ShowStop.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            TrackStart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            TrackStop.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            XTime.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // The trigger lists follow the same Send and Link split as the object-type lists.
            Yes.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
        }

        /// <summary>
        /// Reads the text for each event from SCDesigner.RM. It can be called again to re-read the
        /// text without rebuilding EventCollection.
        /// </summary>
        public void UpdateDescription()
        {
            // The resource key is the same string as the name passed to the event's constructor.
            // Renaming an event in its constructor call also needs this key and the resource entry
            // to change with it.
            CardVolume.Description = SCDesigner.RM.GetString("CardVolume");
            CardVolumeDn.Description = SCDesigner.RM.GetString("CardVolumeDn");
            CardVolumeLink.Description = SCDesigner.RM.GetString("CardVolumeLink");
            CardVolumeUp.Description = SCDesigner.RM.GetString("CardVolumeUp");
            MasterBassLink.Description = SCDesigner.RM.GetString("MasterBassLink");
            MasterBass.Description = SCDesigner.RM.GetString("MasterBass");
            MasterBassDn.Description = SCDesigner.RM.GetString("MasterBassDn");
            MasterBassUp.Description = SCDesigner.RM.GetString("MasterBassUp");
            MasterTreble.Description = SCDesigner.RM.GetString("MasterTreble");
            MasterTrebleDn.Description = SCDesigner.RM.GetString("MasterTrebleDn");
            MasterTrebleLink.Description = SCDesigner.RM.GetString("MasterTrebleLink");
            MasterTrebleUp.Description = SCDesigner.RM.GetString("MasterTrebleUp");
            MasterVolume.Description = SCDesigner.RM.GetString("MasterVolume");
            MasterVolumeDn.Description = SCDesigner.RM.GetString("MasterVolumeDn");
            MasterVolumeLink.Description = SCDesigner.RM.GetString("MasterVolumeLink");
            MasterVolumeUp.Description = SCDesigner.RM.GetString("MasterVolumeUp");
            OutputChannelDecrement.Description = SCDesigner.RM.GetString("OutputChannelDecrement");
            OutputChannelFade.Description = SCDesigner.RM.GetString("OutputChannelFade");
            OutputChannelIncrement.Description = SCDesigner.RM.GetString("OutputChannelIncrement");
            OutputChannelLink.Description = SCDesigner.RM.GetString("OutputChannelLink");
            OutputChannelSet.Description = SCDesigner.RM.GetString("OutputChannelSet");
            PauseAllShows.Description = SCDesigner.RM.GetString("PauseAllShows");
            PauseAllShowsEnd.Description = SCDesigner.RM.GetString("PauseAllShowsEnd");
            PauseShow.Description = SCDesigner.RM.GetString("PauseShow");
            PauseShowEnd.Description = SCDesigner.RM.GetString("PauseShowEnd");
            PauseToggle.Description = SCDesigner.RM.GetString("PauseToggle");
            PlayerStart.Description = SCDesigner.RM.GetString("PlayerStart");
            ShowStart.Description = SCDesigner.RM.GetString("ShowStart");
            ShowStartAdd.Description = SCDesigner.RM.GetString("ShowStartAdd");
            ShowStartEnd.Description = SCDesigner.RM.GetString("ShowStartEnd");
            ShowStartInterrupt.Description = SCDesigner.RM.GetString("ShowStartInterrupt");
            ShowStartRestart.Description = SCDesigner.RM.GetString("ShowStartRestart");
            ShowStartTerminate.Description = SCDesigner.RM.GetString("ShowStartTerminate");
            ShowStop.Description = SCDesigner.RM.GetString("ShowStop");
            TrackStart.Description = SCDesigner.RM.GetString("TrackStart");
            TrackStop.Description = SCDesigner.RM.GetString("TrackStop");
            XTime.Description = SCDesigner.RM.GetString("XTime");
            // Yes is the last of the 38 events, so all events declared here get a description.
            Yes.Description = SCDesigner.RM.GetString("Yes");
        }
    }
}
