namespace scdesigner
{
	/// <summary>
	/// Indicator states as SCIndicator stores them (STATE_OFF / STATE_ON).
	/// </summary>
	public enum SCIndicatorStatus : int
	{
		Indic_Grey = SCIndicator.STATE_OFF,
		Indic_Red = SCIndicator.STATE_ON,
	}

	/// <summary>
	/// Second byte of the internal events (first byte 0xff), in the order of the event catalogue
	/// in SCDesigner.
	/// </summary>
	public enum SCInternalCommands : byte
	{
		GetChart24HourMin = 0x00,
		GetChart24HourMax = 0x01,
		GetChartWeekMin = 0x02,
		GetChartWeekMax = 0x03,
		MacroFunctionExecute = 0x04,
		LoadImageToObject = 0x05,
		LoadTextToObject = 0x06,
		LoadVideoToObject = 0x07,
		LoadQuickTimeToObject = 0x08,
		VideoPlay = 0x09,
		VideoPause = 0x0a,
		VideoStop = 0x0b,
		LoadImageFolderToObject = 0x0c,
		ScreensaverEnable = 0x0d,
		GetScreensaverEnabled = 0x0e,
		DigitalSignageAdmin = 0x0f,
		NextElement = 0x10,
		PreviousElement = 0x11,
		UPnPAdmin = 0x12,
		LoadPlaylistToObject = 0x13,
		LoadPDFToObject = 0x16,
		VolumeDecrease = 0x17,
		VolumeIncrease = 0x18,
		LoadLiveVideoToObject = 0x19,
	}

	/// <summary>
	/// First byte of the Outlook calendar events (SCOutlookCalendar).
	/// </summary>
	public enum SCOutlookCommands : byte
	{
		CurrentAppointmentName = 0,
		CurrentAppointmentStatus = 1,
		CurrentAppointmentImage = 2,
		CurrentAppointmentText = 3,
		CurrentAppointmentStartDate = 4,
		CurrentAppointmentEndDate = 5,
		CurrentAppointmentAttendees = 6,
		CurrentAppointmentActive = 7,
		CurrentAppointmentStartTime = 8,
		CurrentAppointmentEndTime = 9,
		CurrentAppointmentLocation = 10,
		AppointmentStartTimeRelative = 11,
	}

	/// <summary>
	/// First byte of the KNX group address events (SCSiemensN146: write, read, link).
	/// </summary>
	public enum SCEIBCommands : byte
	{
		WriteGroupAddress = 0,
		ReadGroupAddress = 1,
		GetChannelState = 2,
	}

	/// <summary>
	/// First byte of the RSS feed events (SCRSSFeed).
	/// </summary>
	public enum SCRSSFeedCommands : byte
	{
		GetNextRSSItemHeadline = 0,
		GetNextRSSItemText = 1,
		GetNextRSSItemImage = 2,
		GetAllHeadlines = 3,
	}

	/// <summary>
	/// Refresh parameter of a group address read: Always sends a read request to the bus, Never
	/// answers from the cache.
	/// </summary>
	public enum SCEIBGroupAddressRefresh : int
	{
		Never = 0,
		Always = 1,
	}

	/// <summary>
	/// Actions handed to SCImage.VideoControlDelegate.
	/// </summary>
	public enum VideoControlMode : int
	{
		Play = 0,
		Pause = 1,
		Stop = 2,
		NextElement = 3,
		PreviousElement = 4,
	}

	/// <summary>
	/// Panel states as SCTouchControl.Status holds them.
	/// </summary>
	public static class TouchControlStatus
	{
		public const int Ready = SCTouchControl.STATUS_IDLE;
		public const int Execute = SCTouchControl.STATUS_RUNNING;
		public const int Progress = SCTouchControl.STATUS_LOADING;
	}

	/// <summary>
	/// Size of a parameter placeholder in an event's bytes.
	/// </summary>
	public enum ControlParameterType : int
	{
		Byte = 1,
		Word = 2,
	}

	/// <summary>
	/// Indices of the base object properties (Value, Status, Text) and the value type of the
	/// web browser's ShowScrollbars property.
	/// </summary>
	public enum SCObjectPropertyType : int
	{
		Name = 0,
		Font = 1,
		Text = 2,
		ShowScrollbars = SCObjectProperty.VALUE_TYPE_INT,
	}

	public enum SCObjectPropertyValueType : int
	{
		vt_int = SCObjectProperty.VALUE_TYPE_INT,
		vt_string = SCObjectProperty.VALUE_TYPE_STRING,
	}

	/// <summary>
	/// Images of the object property list (icons16).
	/// </summary>
	public enum SCIcons : int
	{
		CONFIG = 12,
		NOT_WORKING = 13,
	}

	/// <summary>
	/// Direction of an undo step (SCUndoStep.Mode).
	/// </summary>
	public static class BufferMode
	{
		public const int Undo = SCUndoStep.MODE_UNDO;
		public const int Redo = SCUndoStep.MODE_REDO;
	}

	/// <summary>
	/// The designer's mode while a project is edited.
	/// </summary>
	public static class ProgramMode
	{
		public const DesignerMode Project = DesignerMode.Edit;
	}

	/// <summary>
	/// Button state reported by a remote panel.
	/// </summary>
	public enum ButtonStatus : int
	{
		Released = 0,
		Pressed = 1,
	}

	/// <summary>
	/// Images of the value lists (ImageCombo items).
	/// </summary>
	public enum Images : int
	{
		IT_TIME = 24,
		IT_SVAR = 25,
		IT_MACRO = 26,
		IT_AUDIO = 31,
	}

	/// <summary>
	/// Images of project items in the list views (icons16).
	/// </summary>
	public enum SCDesignerItemImages : int
	{
		Playlist = 53,
		WebBrowser = 16,
	}

	public class SCEditor
	{
		/// <summary>
		/// Images of objects in the list views (icons16).
		/// </summary>
		public enum ImageIndex : int
		{
			Chart = 16,
		}
	}
}
