/*
 * Builds a fixed catalogue of ASCII command events. Each event has a name, a byte template that
 * starts with 'a' and ends with '#', an optional list of bounded parameters, and an EventType of
 * Send or Link. The events live in static fields, so every instance of the class shares them; an
 * instance only gathers them into its own EventCollection array. The constructor first runs
 * UpdateNode, which rebuilds that array and assigns the widget kinds and triggers each event
 * accepts. It then runs UpdateDescription, which fills in description text looked up by key
 * through SCDesigner.RM. Both methods write to the shared static objects, so building a second
 * instance rewrites the same events instead of making new ones.
 */
using System;

namespace scdesigner
{
	/// <summary>
	/// The static events come in families. Most groups have a parameterless '+' and '-' pair, a set
	/// form with one placeholder, and a Link form that reuses the set template. The show, pause,
	/// player and track commands have one or two bounded numbers. Static initializers run in
	/// textual order before any instance constructor, so every event here exists by the time
	/// UpdateNode touches it.
	/// </summary>
	public class SCMaster4
	{
		/// <summary>
		/// Up and Dn commands pass null for the parameter array because their templates hold no
		/// placeholder. The four ASCII bytes of the template are everything that distinguishes the
		/// command.
		/// </summary>
		public static SCEvent MicrophoneVolumeUp		= new SCEvent("MicrophoneVolumeUp",		"",	System.Text.Encoding.ASCII.GetBytes("aM+#"),			0, null,EventType.Send);
		/// <summary>
		/// Dn differs from Up only by '-' in place of '+', so both templates are four bytes.
		/// Encoding.ASCII turns any character outside 7-bit ASCII into '?', so template text has to
		/// stay within plain ASCII to survive the conversion.
		/// </summary>
		public static SCEvent MicrophoneVolumeDn		= new SCEvent("MicrophoneVolumeDn",		"",	System.Text.Encoding.ASCII.GetBytes("aM-#"),			0, null,EventType.Send);
		/// <summary>
		/// The 'xxx' in the template matches the first argument of the single SCParameter. The last
		/// two arguments (0, 31) give the bounds that the label text also states. Every parameter
		/// in this class uses ParameterType.String, even though all the labels describe numbers.
		/// </summary>
		public static SCEvent MicrophoneVolume			= new SCEvent("MicrophoneVolume",		"",	System.Text.Encoding.ASCII.GetBytes("aM:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Volume (0-31)",									1,	ParameterType.String, 0,	31	)},EventType.Send);

		/// <summary>
		/// Line1 and Line2 follow the same Up, Dn and set shape as the microphone group. Their
		/// templates differ only by the '1' or '2' after 'aL', which makes each one a byte longer:
		/// 'aL1:xxx#' is eight ASCII bytes, against seven for 'aM:xxx#'.
		/// </summary>
		public static SCEvent Line1VolumeUp				= new SCEvent("Line1VolumeUp",			"",	System.Text.Encoding.ASCII.GetBytes("aL1+#"),			0, null,EventType.Send);
		public static SCEvent Line1VolumeDn				= new SCEvent("Line1VolumeDn",			"",	System.Text.Encoding.ASCII.GetBytes("aL1-#"),			0, null,EventType.Send);
		public static SCEvent Line1Volume				= new SCEvent("Line1Volume",			"",	System.Text.Encoding.ASCII.GetBytes("aL1:xxx#"),		0,	new SCParameter[] {new SCParameter("xxx","Volume (0-31)",									1,	ParameterType.String, 0,	31	)},EventType.Send);

		public static SCEvent Line2VolumeUp				= new SCEvent("Line2VolumeUp",			"",	System.Text.Encoding.ASCII.GetBytes("aL2+#"),			0, null,EventType.Send);
		public static SCEvent Line2VolumeDn				= new SCEvent("Line2VolumeDn",			"",	System.Text.Encoding.ASCII.GetBytes("aL2-#"),			0, null,EventType.Send);
		public static SCEvent Line2Volume				= new SCEvent("Line2Volume",			"",	System.Text.Encoding.ASCII.GetBytes("aL2:xxx#"),		0,	new SCParameter[] {new SCParameter("xxx","Volume (0-31)",									1,	ParameterType.String, 0,	31	)},EventType.Send);

		/// <summary>
		/// The master group has the same three forms under the bare prefix 'aV', so 'aV:xxx#' is
		/// seven bytes, the same length as the microphone set command.
		/// </summary>
		public static SCEvent MasterVolumeUp			= new SCEvent("MasterVolumeUp",			"",	System.Text.Encoding.ASCII.GetBytes("aV+#"),			0, null,EventType.Send);
		public static SCEvent MasterVolumeDn			= new SCEvent("MasterVolumeDn",			"",	System.Text.Encoding.ASCII.GetBytes("aV-#"),			0, null,EventType.Send);
		/// <summary>
		/// MasterVolume passes 31 as the third SCParameter argument, where the microphone and line
		/// set commands pass 1. The bounds of 0 to 31 are the same in all four.
		/// </summary>
		public static SCEvent MasterVolume				= new SCEvent("MasterVolume",			"",	System.Text.Encoding.ASCII.GetBytes("aV:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Volume (0-31)",									31,	ParameterType.String, 0,	31	)},EventType.Send);

		/// <summary>
		/// The six ShowStart variants share the 'aS' prefix and the show range of 1 to 120. Only
		/// the third template letter differs (N, T, I, A, B, E), so that single byte is all that
		/// separates them in the encoded command.
		/// </summary>
		public static SCEvent ShowStart					= new SCEvent("ShowStart",				"",	System.Text.Encoding.ASCII.GetBytes("aSNxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent ShowStartTerminate		= new SCEvent("ShowStartTerminate",		"",	System.Text.Encoding.ASCII.GetBytes("aSTxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent ShowStartInterrupt		= new SCEvent("ShowStartInterrupt",		"",	System.Text.Encoding.ASCII.GetBytes("aSIxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent ShowStartAdd				= new SCEvent("ShowStartAdd",			"",	System.Text.Encoding.ASCII.GetBytes("aSAxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent ShowStartRestart			= new SCEvent("ShowStartRestart",		"",	System.Text.Encoding.ASCII.GetBytes("aSBxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent ShowStartEnd				= new SCEvent("ShowStartEnd",			"",	System.Text.Encoding.ASCII.GetBytes("aSExxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		/// <summary>
		/// ShowStop keeps the 'aS' prefix but takes no show number, so its template has no
		/// placeholder and its parameter array is null.
		/// </summary>
		public static SCEvent ShowStop					= new SCEvent("ShowStop",				"",	System.Text.Encoding.ASCII.GetBytes("aSS#"),			    0, null,EventType.Send);

		public static SCEvent MasterBassUp				= new SCEvent("MasterBassUp",			"",	System.Text.Encoding.ASCII.GetBytes("aB+#"),			0, null,EventType.Send);
		public static SCEvent MasterBassDn				= new SCEvent("MasterBassDn",			"",	System.Text.Encoding.ASCII.GetBytes("aB-#"),			0, null,EventType.Send);
		/// <summary>
		/// Bass and treble use a narrower range of 0 to 14, against 0 to 31 for the volume
		/// commands. They also pass 0 rather than 1 as the third SCParameter argument.
		/// </summary>
		public static SCEvent MasterBass				= new SCEvent("MasterBass",				"",	System.Text.Encoding.ASCII.GetBytes("aB:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Bass (0-14)",										0,	ParameterType.String, 0,	14	)},EventType.Send);

		/// <summary>
		/// Treble mirrors bass byte for byte, with 'aT' in place of 'aB'.
		/// </summary>
		public static SCEvent MasterTrebleUp			= new SCEvent("MasterTrebleUp",			"",	System.Text.Encoding.ASCII.GetBytes("aT+#"),			0, null,EventType.Send);
		public static SCEvent MasterTrebleDn			= new SCEvent("MasterTrebleDn",			"",	System.Text.Encoding.ASCII.GetBytes("aT-#"),			0, null,EventType.Send);
		public static SCEvent MasterTreble				= new SCEvent("MasterTreble",			"",	System.Text.Encoding.ASCII.GetBytes("aT:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Treble (0-14)",									0,	ParameterType.String, 0,	14	)},EventType.Send);

		public static SCEvent CardVolumeUp				= new SCEvent("CardVolumeUp",			"",	System.Text.Encoding.ASCII.GetBytes("aC+#"),			0, null,EventType.Send);
		public static SCEvent CardVolumeDn				= new SCEvent("CardVolumeDn",			"",	System.Text.Encoding.ASCII.GetBytes("aC-#"),			0, null,EventType.Send);
		/// <summary>
		/// CardVolume repeats the volume pattern under its own 'aC' prefix. Its label says Card
		/// Volume, but the bounds are the same 0 to 31 as the other volume commands.
		/// </summary>
		public static SCEvent CardVolume				= new SCEvent("CardVolume",				"",	System.Text.Encoding.ASCII.GetBytes("aC:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Card Volume (0-31)",								1,	ParameterType.String, 0,	31	)},EventType.Send);

		/// <summary>
		/// XTime, PauseToggle and Yes are bare commands of three bytes: 'a', one letter, then '#',
		/// with no parameters.
		/// </summary>
		public static SCEvent XTime						= new SCEvent("XTime",					"",	System.Text.Encoding.ASCII.GetBytes("aX#"),				0, null,EventType.Send);

		public static SCEvent PauseToggle				= new SCEvent("PauseToggle",			"",	System.Text.Encoding.ASCII.GetBytes("aP#"),				0, null,EventType.Send);
		/// <summary>
		/// PauseShow and PauseShowEnd put a show number of 1 to 120 after 'aP' and 'aPE'.
		/// PauseAllShows and PauseAllShowsEnd use the same two prefixes with '*' in place of that
		/// number, which is why they carry no parameter.
		/// </summary>
		public static SCEvent PauseShow					= new SCEvent("PauseShow",				"",	System.Text.Encoding.ASCII.GetBytes("aPxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent PauseShowEnd				= new SCEvent("PauseShowEnd",			"",	System.Text.Encoding.ASCII.GetBytes("aPExxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Show# (1-120)",									1,	ParameterType.String, 1,	120	)},EventType.Send);
		public static SCEvent PauseAllShows				= new SCEvent("PauseAllShows",			"",	System.Text.Encoding.ASCII.GetBytes("aP*#"),			0, null,EventType.Send);
		public static SCEvent PauseAllShowsEnd			= new SCEvent("PauseAllShowsEnd",		"",	System.Text.Encoding.ASCII.GetBytes("aPE*#"),			0, null,EventType.Send);

		public static SCEvent Yes						= new SCEvent("Yes",					"",	System.Text.Encoding.ASCII.GetBytes("aY#"),				0, null,EventType.Send);

		/// <summary>
		/// PlayerStart is the only command whose first placeholder comes straight after 'a', and it
		/// has two parameters. The first is a player from 1 to 8. The second is a track whose lower
		/// bound is 0, because the label gives 0 the meaning Stop; TrackStart's track starts at 1
		/// instead.
		/// </summary>
		public static SCEvent PlayerStart				= new SCEvent("PlayerStart",			"",	System.Text.Encoding.ASCII.GetBytes("axxxPyyy#"),		0,	new SCParameter[] {new SCParameter("xxx","Player# (1-8)",									1,	ParameterType.String, 1,	8	),
																																																						  new SCParameter("yyy","Track# (1-256/0=Stop)",							1,	ParameterType.String, 0,	256	)},EventType.Send);
		/// <summary>
		/// TrackStart puts one track number after 'aTK', and TrackStop sends 'aTS' with none. Both
		/// begin with 'aT', the same two bytes as the treble commands, so the third byte is what
		/// separates them from 'aT+#', 'aT-#' and 'aT:xxx#'.
		/// </summary>
		public static SCEvent TrackStart				= new SCEvent("TrackStart",				"",	System.Text.Encoding.ASCII.GetBytes("aTKxxx#"),			0,	new SCParameter[] {new SCParameter("xxx","Track# (1-256)",									1,	ParameterType.String, 1,	256	)},EventType.Send);
		public static SCEvent TrackStop					= new SCEvent("TrackStop",				"",	System.Text.Encoding.ASCII.GetBytes("aTS#"),			0, null,EventType.Send);

		/// <summary>
		/// The output channel commands address a module and a channel as 'mmm.ccc', where the '.'
		/// is a literal byte of the template, followed by a value of 0 to 255. The byte after the
		/// channel differs between the commands: ':' for set, '+' and '-' for increment and
		/// decrement, and '&lt;' for fade.
		/// </summary>
		public static SCEvent OutputChannelSet			= new SCEvent("OutputChannelSet",		"",	System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc:xxx#"),	0,	new SCParameter[] {new SCParameter("mmm","Module (0-125)",									1,	ParameterType.String, 0,	125	),
																																																						  new SCParameter("ccc","Channel (1-512)",									1,	ParameterType.String, 1,	512	),
																																																						  new SCParameter("xxx","Value (0-255)",									0,	ParameterType.String, 0,	255	)},EventType.Send);
		/// <summary>
		/// Increment, Decrement and Fade allow channel 0, while Set's channel range starts at 1.
		/// Each SCParameter keeps its own bounds, so changing the range of a placeholder such as
		/// 'ccc' means editing every command that declares it.
		/// </summary>
		public static SCEvent OutputChannelIncrement	= new SCEvent("OutputChannelIncrement",	"",	System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc+xxx#"),	0,	new SCParameter[] {new SCParameter("mmm","Module (0-125)",									1,	ParameterType.String, 0,	125	),
																																																						  new SCParameter("ccc","Channel (0-512)",									1,	ParameterType.String, 0,	512	),
																																																						  new SCParameter("xxx","Value (0-255)",									0,	ParameterType.String, 0,	255	)},EventType.Send);
		public static SCEvent OutputChannelDecrement	= new SCEvent("OutputChannelDecrement",	"",	System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc-xxx#"),	0,	new SCParameter[] {new SCParameter("mmm","Module (0-125)",									1,	ParameterType.String, 0,	125	),
																																																						  new SCParameter("ccc","Channel (0-512)",									1,	ParameterType.String, 0,	512	),
																																																						  new SCParameter("xxx","Value (0-255)",									0,	ParameterType.String, 0,	255	)},EventType.Send);
		/// <summary>
		/// Fade adds a fourth placeholder, 'ttt', counted in steps of 0.1 s according to its label:
		/// 'ttt' = 50 reads as 5.0 s and the upper bound of 999 as 99.9 s. The template
		/// 'aNmmm.ccc&lt;xxx.ttt#' is 18 ASCII bytes long.
		/// </summary>
		public static SCEvent OutputChannelFade			= new SCEvent("OutputChannelFade",		"",	System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc<xxx.ttt#"),	0,	new SCParameter[] {new SCParameter("mmm","Module (0-125)",								1,	ParameterType.String, 0,	125	),
																																																							  new SCParameter("ccc","Channel (0-512)",								1,	ParameterType.String, 0,	512	),
																																																							  new SCParameter("xxx","Value (0-255)",								0,	ParameterType.String, 0,	255	),
																																																							  new SCParameter("ttt","Time x 0.1s (0-999)",							0,	ParameterType.String, 0,	999	)},EventType.Send);

		/// <summary>
		/// Each Link event reuses the exact template of its set command ('aV:xxx#' here, as in
		/// MasterVolume). It differs only by EventType.Link and by two extra constructor arguments,
		/// which equal the bounds of its last parameter: 0 and 31 for volumes, 0 and 14 for bass
		/// and treble, 0 and 255 for the output channel. Link parameters are labelled '[Value]'
		/// rather than with a named range.
		/// </summary>
		public static SCEvent MasterVolumeLink			= new SCEvent("MasterVolumeLink",		"", System.Text.Encoding.ASCII.GetBytes("aV:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","[Value]",											31,	ParameterType.String, 0,	31	)}, EventType.Link, 0, 31);
		/// <summary>
		/// The parameter and link span are both 0-14 here, like the MasterBass button command
		/// above.
		/// </summary>
		public static SCEvent MasterBassLink			= new SCEvent("MasterBassLink",			"", System.Text.Encoding.ASCII.GetBytes("aB:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","[Value]",											0,	ParameterType.String, 0,	14	)}, EventType.Link, 0, 14);
		/// <summary>
		/// MasterTrebleLink has the same template as MasterTreble and the same bounds as its
		/// parameter.
		/// </summary>
		public static SCEvent MasterTrebleLink			= new SCEvent("MasterTrebleLink",		"", System.Text.Encoding.ASCII.GetBytes("aT:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","[Value]", 	                                    0,	ParameterType.String, 0,	14	)}, EventType.Link, 0, 14);
		/// <summary>
		/// CardVolumeLink passes 31 as the third SCParameter argument, like MasterVolumeLink, while
		/// the microphone and line links below pass 1.
		/// </summary>
		public static SCEvent CardVolumeLink			= new SCEvent("CardVolumeLink",			"", System.Text.Encoding.ASCII.GetBytes("aC:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","[Value]",  										31,	ParameterType.String, 0,	31	)}, EventType.Link, 0, 31);
		/// <summary>
		/// The microphone and line links copy their set templates exactly and keep the span of 0 to
		/// 31 in both the parameter and the two extra arguments.
		/// </summary>
		public static SCEvent MicrophoneVolumeLink		= new SCEvent("MicrophoneVolumeLink",	"", System.Text.Encoding.ASCII.GetBytes("aM:xxx#"),			0,	new SCParameter[] {new SCParameter("xxx","[Value]",											1,	ParameterType.String, 0,	31	)}, EventType.Link, 0, 31);
		public static SCEvent Line1VolumeLink			= new SCEvent("Line1VolumeLink",		"", System.Text.Encoding.ASCII.GetBytes("aL1:xxx#"),		0,	new SCParameter[] {new SCParameter("xxx","[Value]",											1,	ParameterType.String, 0,	31	)}, EventType.Link, 0, 31);
		public static SCEvent Line2VolumeLink			= new SCEvent("Line2VolumeLink",		"", System.Text.Encoding.ASCII.GetBytes("aL2:xxx#"),		0,	new SCParameter[] {new SCParameter("xxx","[Value]",											1,	ParameterType.String, 0,	31	)}, EventType.Link, 0, 31);
		/// <summary>
		/// OutputChannelLink has three parameters, and only the last one is '[Value]'; the extra
		/// pair 0, 255 matches that parameter's bounds. Its module range starts at 1, whereas
		/// OutputChannelSet, which uses the same template, starts its module at 0.
		/// </summary>
		public static SCEvent OutputChannelLink			= new SCEvent("OutputChannelLink",		"",	System.Text.Encoding.ASCII.GetBytes("aNmmm.ccc:xxx#"),	0,	new SCParameter[] {new SCParameter("mmm","Module (1-125)",									1,	ParameterType.String, 1,	125	),
																																																						  new SCParameter("ccc","Channel (1-512)",									1,	ParameterType.String, 1,	512	),
																																																						  new SCParameter("xxx","[Value]",											0,	ParameterType.String, 0,	255	)}, EventType.Link, 0, 255);

		
		
		
		/// <summary>
		/// EventCollection belongs to each instance even though the events in it are static. It
		/// starts as an empty array and UpdateNode replaces the whole array, so any code still
		/// holding the earlier array keeps seeing the old contents.
		/// </summary>
		public SCEvent[]	EventCollection		= new SCEvent[0];
		
		/// <summary>
		/// Runs UpdateNode and then UpdateDescription. Neither method reads what the other writes;
		/// both only assign fields and properties on the static events and on EventCollection.
		/// </summary>
		public SCMaster4()
		{
			UpdateNode();
			UpdateDescription();
		}
		
		/// <summary>
		/// Rebuilds EventCollection from an empty array, then overwrites AllowedObjectTypes and
		/// AllowedTriggerTypes on the shared static events. A repeated call gives the same result,
		/// since the collection is reset and each permission list is replaced by a new array with
		/// the same contents.
		/// </summary>
		public void UpdateNode()
		{
			// The reset means each call starts from an empty array rather than from whatever the
			// previous call left behind.
			EventCollection = new SCEvent[0];
			// SCDesigner.add returns the array to keep, and that result is stored back on every
			// line. An array's length is fixed, so an added event can only be reached through the
			// returned array. The 50 add calls cover each static event field once.
			EventCollection = SCDesigner.add(EventCollection, CardVolume);
			EventCollection = SCDesigner.add(EventCollection, CardVolumeDn);
			EventCollection = SCDesigner.add(EventCollection, CardVolumeLink);
			EventCollection = SCDesigner.add(EventCollection, CardVolumeUp);
			EventCollection = SCDesigner.add(EventCollection, Line1Volume);
			EventCollection = SCDesigner.add(EventCollection, Line1VolumeDn);
			EventCollection = SCDesigner.add(EventCollection, Line1VolumeLink);
			EventCollection = SCDesigner.add(EventCollection, Line1VolumeUp);
			EventCollection = SCDesigner.add(EventCollection, Line2Volume);
			EventCollection = SCDesigner.add(EventCollection, Line2VolumeDn);
			EventCollection = SCDesigner.add(EventCollection, Line2VolumeLink);
			EventCollection = SCDesigner.add(EventCollection, Line2VolumeUp);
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
			EventCollection = SCDesigner.add(EventCollection, MicrophoneVolume);
			EventCollection = SCDesigner.add(EventCollection, MicrophoneVolumeDn);
			EventCollection = SCDesigner.add(EventCollection, MicrophoneVolumeLink);
			EventCollection = SCDesigner.add(EventCollection, MicrophoneVolumeUp);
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
			EventCollection = SCDesigner.add(EventCollection, Yes);
			// Button, Image and Label are the widget kinds every Send event accepts. Each
			// assignment creates its own array, so editing one event's list later leaves the
			// others unchanged.
			CardVolume.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			CardVolumeDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			// Link events accept only the two fader kinds. No Send event lists a fader, and no
			// Link event lists a button, image or label.
			CardVolumeLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			CardVolumeUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			Line1Volume.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			Line1VolumeDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			Line1VolumeLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			Line1VolumeUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			Line2Volume.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			Line2VolumeDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			Line2VolumeLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			Line2VolumeUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MicrophoneVolume.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MicrophoneVolumeDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MicrophoneVolumeLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			MicrophoneVolumeUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			// MasterBassLink is assigned before MasterBass, matching its place in the add calls.
			// The order of these lines does not change the outcome, because each line targets one
			// named event.
			MasterBassLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			MasterBass.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterBassDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterBassUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterTreble.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterTrebleDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterTrebleLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			MasterTrebleUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterVolume.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterVolumeDn.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			MasterVolumeLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			MasterVolumeUp.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			OutputChannelDecrement.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			OutputChannelFade.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			OutputChannelIncrement.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			OutputChannelLink.AllowedObjectTypes = new ObjectType[] {ObjectType.FaderHorizontal,ObjectType.FaderVertical};
			OutputChannelSet.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			PauseAllShows.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			PauseAllShowsEnd.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			PauseShow.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			PauseShowEnd.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			PauseToggle.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			PlayerStart.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStart.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStartAdd.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStartEnd.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStartInterrupt.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStartRestart.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStartTerminate.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			ShowStop.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			TrackStart.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			TrackStop.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			XTime.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			// These are the last of the fifty object-type assignments, one for each event added
			// above.
			Yes.AllowedObjectTypes = new ObjectType[] {ObjectType.Button,ObjectType.Image,ObjectType.Label};
			// Send events here accept nine triggers, from OnButtonDown through OnTimer, and
			// OnChange is never among them.
			CardVolume.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			CardVolumeDn.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			// Link events accept only OnChange, which pairs them with the fader kinds allowed for
			// them above.
			CardVolumeLink.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnChange};
			CardVolumeUp.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterBassLink.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnChange};
			MasterBass.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterBassDn.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterBassUp.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterTreble.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterTrebleDn.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterTrebleLink.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnChange};
			MasterTrebleUp.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterVolume.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterVolumeDn.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			MasterVolumeLink.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnChange};
			MasterVolumeUp.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			OutputChannelDecrement.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			OutputChannelFade.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			OutputChannelIncrement.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			OutputChannelLink.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnChange};
			OutputChannelSet.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			PauseAllShows.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			PauseAllShowsEnd.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			PauseShow.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			PauseShowEnd.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			PauseToggle.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			PlayerStart.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStart.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStartAdd.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStartEnd.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStartInterrupt.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStartRestart.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStartTerminate.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			ShowStop.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			TrackStart.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			TrackStop.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			XTime.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
			Yes.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnButtonDown,EventTrigger.OnButtonUp,EventTrigger.OnClick,EventTrigger.OnDoubleClick,EventTrigger.OnExit,EventTrigger.OnHoldDown,EventTrigger.OnLoad,EventTrigger.OnSpecialValue,EventTrigger.OnTimer};
		}
		
		/// <summary>
		/// Sets each listed event's Description from SCDesigner.RM, using a key spelled exactly
		/// like the field name. The keys are string literals, so renaming a field does not rename
		/// its key, and the resource entry has to change along with it. The method assigns only
		/// Description, so it can run again on its own to refresh the text without rebuilding
		/// EventCollection.
		/// </summary>
		public void UpdateDescription()
		{
			// Descriptions are written onto the static events, so the text loaded most recently is
			// what every SCMaster4 instance, and any other holder of these events, sees.
			CardVolume.Description = SCDesigner.RM.GetString("CardVolume");
			CardVolumeDn.Description = SCDesigner.RM.GetString("CardVolumeDn");
			CardVolumeLink.Description = SCDesigner.RM.GetString("CardVolumeLink");
			CardVolumeUp.Description = SCDesigner.RM.GetString("CardVolumeUp");
			// Link events get their own descriptions under their own keys, separate from the Send
			// commands that share their templates.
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
			// OutputChannelLink's description is looked up separately from OutputChannelSet's,
			// even though both events encode to the same 'aNmmm.ccc:xxx#' template.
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
	}
}
