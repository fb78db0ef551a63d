/*
 * Describes the commands a MIX16x4 unit accepts as designer events. The static constructor builds
 * one shared SCEvent per command, each with a four-byte template whose byte at index 2 is the
 * command code: 0 select input, 1 channel gain, 2 zone volume, 3 channel bass, 4 zone bass, 5
 * channel treble, 6 zone treble, 7 channel fader, 8 read parameters and 9 read device ID. Every
 * Link event reuses the command code of its plain counterpart. UpdateNode lists fifteen of the
 * events for an instance and sets, on the shared objects, which object types and triggers each may
 * be used with. The four-byte template is the payload size that SCDeviceProtocolMIX16x4 wraps into
 * a frame.
 */
using System;

namespace scdesigner
{
    public class SCMIX16x4
    {
        /// <summary>
        /// Rebuilt by every UpdateNode call; it starts empty until the constructor runs UpdateNode.
        /// </summary>
        public SCEvent[] EventCollection = new SCEvent[0];
        /// <summary>
        /// Static, so every instance shares these objects, and any instance's UpdateNode overwrites
        /// their allowed object and trigger types for all.
        /// </summary>
        public static SCEvent SelectInput, SetChannelGain, SetZoneVolume, SetChannelBass, SetZoneBass, SetChannelTreble, SetZoneTreble, SetChannelFader, SetChannelGainLink, SetZoneVolumeLink, SetChannelBassLink, SetZoneBassLink, SetChannelTrebleLink, SetZoneTrebleLink, SetChannelFaderLink, ReadParameters, ReadDeviceID;
        
        
        /// <summary>
        /// The static constructor has run before this point, so the shared events that UpdateNode
        /// reads are already built.
        /// </summary>
        public SCMIX16x4()
        {
            this.UpdateNode();

        }
        /// <summary>
        /// Clears the collection, then appends the seven plain events and their Link forms;
        /// ReadParameters and ReadDeviceID are never added, so they are not offered through
        /// EventCollection.
        /// </summary>
        public void UpdateNode()
        {
            EventCollection = new SCEvent[0];
            // Each add result is stored back, so the order of these calls is the order of the
            // final array.
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SelectInput);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelBass);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelBassLink);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelFader);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelFaderLink);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelGain);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelGainLink);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelTreble);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetChannelTrebleLink);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetZoneBass);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetZoneBassLink);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetZoneTreble);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetZoneTrebleLink);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetZoneVolume);
            EventCollection = SCDesigner.add(EventCollection, SCMIX16x4.SetZoneVolumeLink);
            // Plain Set events and SelectInput may be placed on buttons, images and labels.
            SelectInput.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            SetChannelBass.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            // Link events may be placed only on vertical or horizontal faders.
            SetChannelBassLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            SetChannelFader.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            SetChannelFaderLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            SetChannelGain.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            SetChannelGainLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            SetChannelTreble.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            SetChannelTrebleLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            SetZoneBass.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            SetZoneBassLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            SetZoneTreble.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            // Like the other Link events, zone treble link is bound to faders.
            SetZoneTrebleLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            SetZoneVolume.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label};
            SetZoneVolumeLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal};
            // SelectInput and every plain Set event accept the same nine triggers, which include
            // OnSpecialValue and OnTimer but not OnChange.
            SelectInput.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetChannelBass.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            // Link events fire only on OnChange, the one trigger the plain events leave out.
            SetChannelBassLink.AllowedTriggerTypes = new EventTrigger[] 
            {
                EventTrigger.OnChange};
            SetChannelFader.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetChannelFaderLink.AllowedTriggerTypes = new EventTrigger[] 
            {EventTrigger.OnChange};
            SetChannelGain.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetChannelGainLink.AllowedTriggerTypes = new EventTrigger[] 
            {EventTrigger.OnChange };
            SetChannelTreble.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetChannelTrebleLink.AllowedTriggerTypes = new EventTrigger[] 
            {EventTrigger.OnChange };
            SetZoneBass.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetZoneBassLink.AllowedTriggerTypes = new EventTrigger[] 
                { EventTrigger.OnChange };
            SetZoneTreble.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetZoneTrebleLink.AllowedTriggerTypes = new EventTrigger[] 
            {EventTrigger.OnChange };
            SetZoneVolume.AllowedTriggerTypes = new EventTrigger[] 
		    {
			    EventTrigger.OnButtonDown,
			    EventTrigger.OnButtonUp,
			    EventTrigger.OnClick,
			    EventTrigger.OnDoubleClick,									
			    EventTrigger.OnExit,
			    EventTrigger.OnHoldDown,
			    EventTrigger.OnLoad,
				EventTrigger.OnSpecialValue,
			    EventTrigger.OnTimer
		    };
            SetZoneVolumeLink.AllowedTriggerTypes = new EventTrigger[] 
            {EventTrigger.OnChange };
        }
        /// <summary>
        /// Runs once, before the first instance is built or a static field is read, so UpdateNode
        /// never sees these fields null.
        /// </summary>
        static SCMIX16x4()
        {
            // The first SCParameter argument takes only 0, 1 or 3 across these events, never 2,
            // the template index that holds the command byte. ZON is declared with 0 and 3 and CHA
            // with 0 and 15.
            SCMIX16x4.SelectInput = new SCEvent("SelectInput", "", new byte[] { 0, 0, 0, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0)
                }, EventType.Send);
            // Plain Set events declare VAL with 0 and 255, the whole byte range.
            SCMIX16x4.SetChannelGain = new SCEvent("SetChannelGain", "", new byte[] { 0, 0, 1, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            // Zone volume has no CHA parameter, whereas zone bass and zone treble below still
            // declare one.
            SCMIX16x4.SetZoneVolume = new SCEvent("SetZoneVolume", "", new byte[] { 0, 0, 2, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            SCMIX16x4.SetChannelBass = new SCEvent("SetChannelBass", "", new byte[] { 0, 0, 3, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            // Command code 4; SetZoneBassLink uses the same code but carries ZON and the value
            // only.
            SCMIX16x4.SetZoneBass = new SCEvent("SetZoneBass", "", new byte[] { 0, 0, 4, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            SCMIX16x4.SetChannelTreble = new SCEvent("SetChannelTreble", "", new byte[] { 0, 0, 5, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            SCMIX16x4.SetZoneTreble = new SCEvent("SetZoneTreble", "", new byte[] { 0, 0, 6, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            SCMIX16x4.SetChannelFader = new SCEvent("SetChannelFader", "", new byte[] { 0, 0, 7, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "VAL", 0, ParameterType.Byte, 0, 255,0)
                }, EventType.Send);
            // Same command code 1 as SetChannelGain, but typed as a Link, with the value declared
            // 0 to 15 and two extra range arguments 0 and 15.
            SCMIX16x4.SetChannelGainLink = new SCEvent("SetChannelGainLink", "", new byte[] { 0, 0, 1, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 0, 15,0)
                }, EventType.Link, 0, 15);
            // The volume and fader Links give their range higher number first (0x28, which is 40,
            // then 0), both in the parameter and in the trailing Link arguments.
            SCMIX16x4.SetZoneVolumeLink = new SCEvent("SetZoneVolumeLink", "", new byte[] { 0, 0, 2, 0 }, 0, new SCParameter[] {
                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 0x28, 0,0)
                }, EventType.Link, 40, 0);
            // Bass and treble channel Links give 3 and 11, lower first, in the parameter and in
            // the Link arguments alike.
            SCMIX16x4.SetChannelBassLink = new SCEvent("SetChannelBassLink", "", new byte[] { 0, 0, 3, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 3, 11,0)
                }, EventType.Link, 3, 11);
            // Zone bass and zone treble Links give 0 and 6 and carry no CHA parameter.
            SCMIX16x4.SetZoneBassLink = new SCEvent("SetZoneBassLink", "", new byte[] { 0, 0, 4, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 0, 6,0)
                }, EventType.Link, 0, 6);
            SCMIX16x4.SetChannelTrebleLink = new SCEvent("SetChannelTrebleLink", "", new byte[] { 0, 0, 5, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 3, 11,0)
                }, EventType.Link, 3, 11);
            SCMIX16x4.SetZoneTrebleLink = new SCEvent("SetZoneTrebleLink", "", new byte[] { 0, 0, 6, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 0, 6,0)
                }, EventType.Link, 0, 6);
            SCMIX16x4.SetChannelFaderLink = new SCEvent("SetChannelFaderLink", "", new byte[] { 0, 0, 7, 0 }, 0, new SCParameter[] {

                    new SCParameter(0, "ZON", 0, ParameterType.Byte, 0, 3,0),
                    new SCParameter(1, "CHA", 0, ParameterType.Byte, 0, 15,0),
                    new SCParameter(3, "[Value]", 0, ParameterType.Byte, 0x28, 0,0)
                }, EventType.Link, 40, 0);
            // Code 8 is the request SCDeviceProtocolMIX16x4 sends from InvokeReadParameters and
            // the reply code its ProcessInput decodes; this Get event has no parameters.
            SCMIX16x4.ReadParameters = new SCEvent("ReadParameters", "", new byte[] { 0, 0, 8, 0 }, 0, null, EventType.Get);
            // Code 9 with no parameters; the shown protocol's ProcessInput has no case for it.
            SCMIX16x4.ReadDeviceID = new SCEvent("ReadDeviceID", "", new byte[] { 0, 0, 9, 0 }, 0, null, EventType.Get);
        }
    }
}
