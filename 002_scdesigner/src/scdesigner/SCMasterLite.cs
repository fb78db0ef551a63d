/*
 * Builds a catalogue of 34 outgoing commands for the designer and tags each with where and when it
 * may be used. Each command is a static SCEvent holding an ASCII template, such as "aV:xxx#", plus
 * SCParameter entries for the tokens the user fills in. The constructor runs UpdateNode and then
 * UpdateDescription. UpdateNode collects the events into the instance's EventCollection and
 * assigns which object types and triggers each accepts. UpdateDescription fills each Description
 * with text read from SCDesigner.RM. Both methods write to the same static SCEvent objects, so
 * every SCMasterLite instance shares and overwrites that state.
 */
namespace scdesigner
{
    /// <summary>
    /// Catalogue of commands for one device kind. Its only instance state is EventCollection;
    /// everything else is static and shared.
    /// </summary>
    public class SCMasterLite
    {
        /// <summary>
        /// Starts as an empty array rather than null, so code reading it before UpdateNode runs
        /// sees zero events instead of throwing. UpdateNode replaces it with an array holding
        /// references to the static events below, not copies of them.
        /// </summary>
        public SCEvent[] EventCollection = new SCEvent[0];

        /// <summary>
        /// Static fields are initialised before this instance constructor runs, so every SCEvent
        /// referenced here already exists.
        /// </summary>
        public SCMasterLite()
        {
            // Runs before UpdateDescription. Either order would work, because the two methods set
            // separate properties on the same objects.
            UpdateNode();
            UpdateDescription();
        }

        /// <summary>
        /// Rebuilds EventCollection and reassigns AllowedObjectTypes and AllowedTriggerTypes on
        /// every event. Because those events are static, calling this from any instance changes
        /// them for every instance. Calling it again gives the same result each time, because every
        /// value is assigned outright.
        /// </summary>
        public void UpdateNode()
        {
            // Resetting to an empty array first means repeated calls do not stack a second set of
            // the 34 events onto the previous one.
            EventCollection = new SCEvent[0];
            // SCDesigner.add receives the current array and its return value replaces the field.
            // The sequence of these 34 calls, alphabetical by field name, fixes the order in which
            // events are handed to add. An event that is declared below but not added here would
            // stay out of the collection.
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
            // The last of the 34 additions, one for each static SCEvent declared in this class.
            EventCollection = SCDesigner.add(EventCollection, Yes);

            // Only the four Link events (MasterBassLink, MasterTrebleLink, MasterVolumeLink,
            // OutputChannelLink) are limited to horizontal and vertical faders. The other 30
            // accept Button, Image or Label. Each line creates its own array, so no two events
            // share an AllowedObjectTypes instance.
            MasterBassLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            // Every fixed-value or step command uses the same three object types. That includes
            // MasterBass, which sends a user-chosen level, as well as the Up and Dn step commands.
            MasterBass.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterBassDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterBassUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterTreble.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterTrebleDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterTrebleLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            MasterTrebleUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterVolume.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterVolumeDn.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MasterVolumeLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            MasterVolumeUp.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelDecrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelFade.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelIncrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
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
            Yes.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // The fader-bound Link events accept only OnChange. This matches their templates,
            // which have a "[Value]" token where the other events have a value the user enters.
            MasterBassLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            // Every non-Link event gets the same nine triggers: button down and up, click, double
            // click, exit, hold down, load, special value and timer. Adding a trigger to one of
            // them does not add it to the rest, because each line builds its own array.
            MasterBass.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterBassDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterBassUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterTreble.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterTrebleDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterTrebleLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            MasterTrebleUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterVolume.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterVolumeDn.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            MasterVolumeLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            MasterVolumeUp.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelDecrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelFade.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelIncrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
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
            Yes.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
        }

        /// <summary>
        /// Sets each event's Description from SCDesigner.RM, using the event's own name as the
        /// lookup key, for example "MasterBassLink". Running it again re-reads all 34 strings, so a
        /// change in what RM returns is picked up without rebuilding the collection. Renaming an
        /// event field without changing its key here leaves the description tied to the old key.
        /// </summary>
        public void UpdateDescription()
        {
            // The key string and the first SCEvent constructor argument are identical on every
            // line. A new event needs a matching entry in the resources RM reads from.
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
            Yes.Description = SCDesigner.RM.GetString("Yes");
        }

        /// <summary>
        /// Each declaration passes a name and an empty string, then an ASCII template, 0, a
        /// parameter array or null, and an EventType. Events with null parameters, such as this
        /// one, send the fixed bytes "aV+#" as they stand. Every template begins with 'a' and ends
        /// with '#'.
        /// </summary>
        public static SCEvent MasterVolumeUp = new SCEvent("MasterVolumeUp", "", System.Text.Encoding.ASCII.GetBytes("aV+#"), 0, null, EventType.Send);
        public static SCEvent MasterVolumeDn = new SCEvent("MasterVolumeDn", "", System.Text.Encoding.ASCII.GetBytes("aV-#"), 0, null, EventType.Send);
        /// <summary>
        /// The template holds the token "xxx", and the single SCParameter is named "xxx" with a
        /// range of 0 to 31 and a default of 31. A user choosing 12 is therefore working with the
        /// xxx in "aV:xxx#". MasterVolumeLink below uses the same template and range.
        /// </summary>
        public static SCEvent MasterVolume = new SCEvent("MasterVolume", "", System.Text.Encoding.ASCII.GetBytes("aV:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Volume (0-31)", 31, ParameterType.String, 0, 31) }, EventType.Send);
        /// <summary>
        /// The six show-start variants share the "xxx" show-number parameter, 1 to 120 with a
        /// default of 1. They differ only in the letter after "aS": N, T, I, A, B or E.
        /// </summary>
        public static SCEvent ShowStart = new SCEvent("ShowStart", "", System.Text.Encoding.ASCII.GetBytes("aSNxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartTerminate = new SCEvent("ShowStartTerminate", "", System.Text.Encoding.ASCII.GetBytes("aSTxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartInterrupt = new SCEvent("ShowStartInterrupt", "", System.Text.Encoding.ASCII.GetBytes("aSIxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartAdd = new SCEvent("ShowStartAdd", "", System.Text.Encoding.ASCII.GetBytes("aSAxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartRestart = new SCEvent("ShowStartRestart", "", System.Text.Encoding.ASCII.GetBytes("aSBxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent ShowStartEnd = new SCEvent("ShowStartEnd", "", System.Text.Encoding.ASCII.GetBytes("aSExxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        /// <summary>
        /// ShowStop shares the "aS" prefix but takes no parameter. Its fixed "S" sits where the
        /// variant letter goes in the show-start templates.
        /// </summary>
        public static SCEvent ShowStop = new SCEvent("ShowStop", "", System.Text.Encoding.ASCII.GetBytes("aSS#"), 0, null, EventType.Send);
        /// <summary>
        /// The bass and treble Up/Dn pairs mirror MasterVolumeUp/Dn, using '+' and '-' after the
        /// letter B or T with no parameters.
        /// </summary>
        public static SCEvent MasterBassUp = new SCEvent("MasterBassUp", "", System.Text.Encoding.ASCII.GetBytes("aB+#"), 0, null, EventType.Send);
        public static SCEvent MasterBassDn = new SCEvent("MasterBassDn", "", System.Text.Encoding.ASCII.GetBytes("aB-#"), 0, null, EventType.Send);
        /// <summary>
        /// Bass and treble allow 0 to 14 with a default of 0, while volume allows 0 to 31 with a
        /// default of 31. The Link versions below repeat these same bounds.
        /// </summary>
        public static SCEvent MasterBass = new SCEvent("MasterBass", "", System.Text.Encoding.ASCII.GetBytes("aB:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Bass (0-14)", 0, ParameterType.String, 0, 14) }, EventType.Send);
        public static SCEvent MasterTrebleUp = new SCEvent("MasterTrebleUp", "", System.Text.Encoding.ASCII.GetBytes("aT+#"), 0, null, EventType.Send);
        public static SCEvent MasterTrebleDn = new SCEvent("MasterTrebleDn", "", System.Text.Encoding.ASCII.GetBytes("aT-#"), 0, null, EventType.Send);
        public static SCEvent MasterTreble = new SCEvent("MasterTreble", "", System.Text.Encoding.ASCII.GetBytes("aT:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Treble (0-14)", 0, ParameterType.String, 0, 14) }, EventType.Send);
        /// <summary>
        /// XTime and Yes are fixed three-byte-body commands, "aX#" and "aY#", with no user input.
        /// </summary>
        public static SCEvent XTime = new SCEvent("XTime", "", System.Text.Encoding.ASCII.GetBytes("aX#"), 0, null, EventType.Send);
        /// <summary>
        /// PauseToggle ("aP#"), PauseShow ("aPxxx#") and PauseAllShows ("aP*#") share the "aP"
        /// prefix. What follows tells them apart: nothing, a show number, or '*'.
        /// </summary>
        public static SCEvent PauseToggle = new SCEvent("PauseToggle", "", System.Text.Encoding.ASCII.GetBytes("aP#"), 0, null, EventType.Send);
        public static SCEvent PauseShow = new SCEvent("PauseShow", "", System.Text.Encoding.ASCII.GetBytes("aPxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        /// <summary>
        /// The End variants insert 'E' after "aP". PauseShowEnd takes the same 1 to 120 show
        /// number, and PauseAllShowsEnd uses '*' in place of a number.
        /// </summary>
        public static SCEvent PauseShowEnd = new SCEvent("PauseShowEnd", "", System.Text.Encoding.ASCII.GetBytes("aPExxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Show# (1-120)", 1, ParameterType.String, 1, 120) }, EventType.Send);
        public static SCEvent PauseAllShows = new SCEvent("PauseAllShows", "", System.Text.Encoding.ASCII.GetBytes("aP*#"), 0, null, EventType.Send);
        public static SCEvent PauseAllShowsEnd = new SCEvent("PauseAllShowsEnd", "", System.Text.Encoding.ASCII.GetBytes("aPE*#"), 0, null, EventType.Send);
        public static SCEvent Yes = new SCEvent("Yes", "", System.Text.Encoding.ASCII.GetBytes("aY#"), 0, null, EventType.Send);
        /// <summary>
        /// This is the only template with two tokens. "xxx" is the player, 1 to 8, and "yyy" is the
        /// track, 0 to 256. The track minimum is 0 rather than 1, matching the "0=Stop" label. For
        /// example, player 2 with track 0 fills "axxxPyyy#" at both positions.
        /// </summary>
        public static SCEvent PlayerStart = new SCEvent("PlayerStart", "", System.Text.Encoding.ASCII.GetBytes("axxxPyyy#"), 0, new SCParameter[] { new SCParameter("xxx", "Player# (1-8)", 1, ParameterType.String, 1, 8), new SCParameter("yyy", "Track# (1-256/0=Stop)", 1, ParameterType.String, 0, 256) }, EventType.Send);
        /// <summary>
        /// TrackStart's "aTK" and TrackStop's "aTS" begin with the same "aT" as the treble commands
        /// but go on with a different letter ('K' or 'S', against '+', '-' or ':').
        /// </summary>
        public static SCEvent TrackStart = new SCEvent("TrackStart", "", System.Text.Encoding.ASCII.GetBytes("aTKxxx#"), 0, new SCParameter[] { new SCParameter("xxx", "Track# (1-256)", 1, ParameterType.String, 1, 256) }, EventType.Send);
        public static SCEvent TrackStop = new SCEvent("TrackStop", "", System.Text.Encoding.ASCII.GetBytes("aTS#"), 0, null, EventType.Send);
        /// <summary>
        /// Three tokens: "mmm" module 0 to 125, "ccc" channel 0 to 512, and "xxx" value 0 to 255.
        /// The ':' separator sets a value. The Increment and Decrement forms below differ only in
        /// using '+' or '-' there.
        /// </summary>
        public static SCEvent OutputChannelSet = new SCEvent("OutputChannelSet", "", System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc:xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        public static SCEvent OutputChannelIncrement = new SCEvent("OutputChannelIncrement", "", System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc+xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        public static SCEvent OutputChannelDecrement = new SCEvent("OutputChannelDecrement", "", System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc-xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        /// <summary>
        /// This is the only template with four tokens. The fourth, "ttt", is 0 to 999 and labelled
        /// in tenths of a second, so 25 corresponds to 2.5 seconds. '&lt;' separates the channel
        /// from the value.
        /// </summary>
        public static SCEvent OutputChannelFade = new SCEvent("OutputChannelFade", "", System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc<xxx.ttt#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (0-125)", 1, ParameterType.String, 0, 125), new SCParameter("ccc", "Channel (0-512)", 1, ParameterType.String, 0, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255), new SCParameter("ttt", "Time x 0.1s (0-999)", 0, ParameterType.String, 0, 999) }, EventType.Send);
        /// <summary>
        /// The Link form of MasterVolume sends the same "aV:xxx#" template but passes
        /// EventType.Link. It also takes two trailing arguments, 0 and 31, which repeat the
        /// parameter's bounds. The "[Value]" label differs from the Send form's "Volume (0-31)".
        /// </summary>
        public static SCEvent MasterVolumeLink = new SCEvent("MasterVolumeLink", "", System.Text.Encoding.ASCII.GetBytes("aV:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "[Value]", 31, ParameterType.String, 0, 31) }, EventType.Link, 0, 31);
        /// <summary>
        /// MasterBassLink and MasterTrebleLink pass 0 and 14 as their trailing bounds, matching
        /// their parameter ranges and the Send forms above.
        /// </summary>
        public static SCEvent MasterBassLink = new SCEvent("MasterBassLink", "", System.Text.Encoding.ASCII.GetBytes("aB:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 14) }, EventType.Link, 0, 14);
        public static SCEvent MasterTrebleLink = new SCEvent("MasterTrebleLink", "", System.Text.Encoding.ASCII.GetBytes("aT:xxx#"), 0, new SCParameter[] { new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 14) }, EventType.Link, 0, 14);
        /// <summary>
        /// Unlike the three Send forms that share this layout, the Link form sets the module range
        /// to 1 to 125 and the channel range to 1 to 512. Its trailing 0 and 255 repeat the "xxx"
        /// value bounds.
        /// </summary>
        public static SCEvent OutputChannelLink = new SCEvent("OutputChannelLink", "", System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc:xxx#"), 0, new SCParameter[] { new SCParameter("mmm", "Module (1-125)", 1, ParameterType.String, 1, 125), new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 255) }, EventType.Link, 0, 255);
    }
}
