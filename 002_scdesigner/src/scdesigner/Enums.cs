/*
 * Shared enums, delegates and plain data structs for scdesigner, plus four SharpZipLib file-scan
 * delegates declared in that library's namespace. Many enums pin explicit numbers, for example
 * ObjectType in the 500s, EventTrigger 1001 to 1022 and NetworkMessageFlag 401 to 425. A cast or
 * stored value carries that integer, not the name, so renumbering a member changes what existing
 * values map to. Casting an integer that no member has still succeeds; it just yields a value with
 * no name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Core;
namespace scdesigner
{
	public enum MulticastDeviceType
	{
		Server = 0,
		Ixvara = 1,
		Unknown = 2,
		MediaEngine = 3,
		iPhone = 4,
		iPodTouch = 5,
	}
	#region RSS Feed
	public delegate void RssReaderErrorEventHandler(object sender, RssReaderErrorEventArgs e);

	/// <summary>
	/// Being a struct, assigning an RssFeed copies every field. Items is the only field that is not
	/// a string.
	/// </summary>
	[Serializable]
	public struct RssFeed
	{
		public string Title;
		public string Description;
		public string Link;
		public string Language;
		public string Copyright;
		public string Webmaster;
		public string PubDate;
		public string LastBuildDate;
		public string Category;
		public string Generator;
		public string Ttl;
		public string Rating;
		public string Skiphours;
		public string Skipdays;
		public string ManagingEditor;
		public RssItems Items;
		public string ErrorMessage;
	}

	[Serializable]
	public struct RssItem
	{
		public string Title;
		public string Description;
		public string Link;
		public string Author;
		public string Comments;
		public string Pubdate;
		public string Guid;
		public string Enclosure;
	}
	#endregion
	#region MediaEngine
	/// <summary>
	/// This enum and MediaEnginePlayerReadMode have the same four values but are distinct types. A
	/// value of one needs an explicit cast before it can be used as the other.
	/// </summary>
	internal enum PCControlReadMode
	{
		Normal = 0,
		MsgOpenExpectLength = 1,
		MsgOpenExpectFlag = 2,
		MsgOpenExpectBody = 3
	}

	internal enum MediaEnginePlayerReadMode
	{
		Normal = 0,
		MsgOpenExpectLength = 1,
		MsgOpenExpectFlag = 2,
		MsgOpenExpectBody = 3
	}
	#endregion
	#region Pop3
	/// <summary>
	/// None comes first with value 0, so an uninitialised field of this type reads as None.
	/// </summary>
	public enum Pop3ConnectionStateEnum
	{
		/// <summary>
		/// Pop3 client is not connected to Pop3 server.
		/// </summary>
		None,
		/// <summary>
		/// Pop3 client is connected to Pop3 server and is in disconnected state.
		/// </summary>
		Disconnected,
		/// <summary>
		/// Pop3 client is connected to Pop3 server and is in authorization state.
		/// </summary>
		Authorization,
		/// <summary>
		/// Pop3 client is connected to Pop3 server and is in connected state.
		/// </summary>
		Connected,
		/// <summary>
		/// Pop3 client is in undefined state.
		/// </summary>
		Closed
	}
	#endregion
	/// <summary>
	/// Stored as short, so a cast from int narrows the value.
	/// </summary>
	public enum KeyboardButtonMode : short
	{
		Dummy = 0,
		Working = 1
	}

	public enum KeyboardMode : short
	{
		Set = 0,
		Append = 1,
	}

	public enum IfClauseType : int
	{
		Equal = 0x0000,
		NotEqual = 0x0001,
		GreaterAnd = 0x0002,
		Greater = 0x0003,
		LessAnd = 0x0004,
		Less = 0x0005,
	}

	public enum MathematicalOperationType : int
	{
		Add = 0,
		Subtract = 1,
		Multiply = 2,
		Divide = 3,
	}

	public enum ChartScaling : int
	{
		/// <summary>
		/// Values are implicit: Days is 0 and Hours is 1.
		/// </summary>
		Days,
		Hours,
	}

	public enum CalendarStartEndAction : int
	{
		None = 0,
		Trigger = 1,
	}

	/// <summary>
	/// Design and Designer are aliases of Edit, all with value 0, so they compare equal. ToString
	/// on 0 may give any of the three names. SCEvent2 is 2.
	/// </summary>
	public enum DesignerMode : int
	{
		Edit = 0,
		View = 1,
		Design = Edit,
		Designer = Edit,
		SCEvent2 = 2,
	}

	public enum PleaseStandByOperation : int
	{
		Text = 0,
		Image = 1,
	}

	public enum ObjectEventLinkMode : int
	{
		None = 0,
		And = 1,
		Or = 2,
	}

	public enum ButtonMode : int
	{
		Normal = 0,
		Toggle = 1
	}

	public enum Platform : int
	{
		XP = 0,
		CE = 1
	}


	/// <summary>
	/// Contiguous codes 401 to 425, one per message kind.
	/// </summary>
	public enum NetworkMessageFlag : int
	{
		Status = 401,
		ProjectTransferStart = 402,
		TransferEnd = 403,
		FileTransferStart = 404,
		FileTransferEnd = 405,
		ProjectFilelist = 406,
		ControlProjectRun = 407,
		ControlProjectEnd = 408,
		Quit = 409,
		RequestStatus = 410,
		ErrorReport = 411,
		UnlockKey = 412,
		Message = 413,
		Invitation = 414,
		NetworkScan = 415,
		UpdateStart = 416,
		DeleteProject = 417,
		Time = 418,
		RequestInvitation = 419,
		RequestDeviceFileList = 420,
		DeviceFileList = 421,
		ResetDevice = 422,
		SaveSettings = 423,
		SetStartupProject = 424,
		UnlockKeyJukebox = 425
	}

	public enum ObjectShape : int
	{
		Rectangle = 0,
		Ellipse = 1
	}

	public enum ObjectStatus : int
	{
		Normal = 0,
		MouseOver = 1,
		MouseDown = 2
	}

	public enum ObjectPropertyType : short
	{
		Int = 1010,
		String = 1011
	}

	/// <summary>
	/// Numbers do not follow declaration order. FaderHorizontal is 505 and is listed after
	/// FaderVertical 501, while Label to Image take 502 to 504. The two TEMPLATE_ members are the
	/// only negatives, and SystemVariable at 1000 lies outside the 500s.
	/// </summary>
	public enum ObjectType : int
	{
		Button = 500,
		FaderVertical = 501,
		FaderHorizontal = 505,
		Label = 502,
		Indicator = 503,
		Image = 504,
		Textfield = 506,
		Keyboard = 507,
		Statusbar = 508,
		TEMPLATE_FROM_DEFAULT = -1,
		TEMPLATE_NO_TEMPLATE = -2,
		SystemVariable = 1000,
		WebBrowser = 509,
		DesignBed = 510,
		Chart = 511,
		Undefined = 512
	}

	public enum NoImageOperation : int
	{
		Text = 0,			// Show Text if no image is available
		Hide = 1,				// Hide object is no image is available
		DefaultImage = 2
	}



	/// <summary>
	/// Eight uint fields. A C# struct is laid out sequentially by default, so declaration order is
	/// the order in memory.
	/// </summary>
	public struct MemoryStatus
	{
		public uint Length;
		public uint MemoryLoad;
		public uint TotalPhysical;
		public uint AvailablePhysical;
		public uint TotalPageFile;
		public uint AvailablePageFile;
		public uint TotalVirtual;
		public uint AvailableVirtual;
	}

	public enum ParameterType
	{
		String = 900,
		Decimal = 901,
		Byte = 902,
		Word = 903,
		Long = 904,
		Pause = 905
	}

	public enum EventTrigger : int
	{
		OnClick = 1001,
		OnLoad = 1002,
		OnExit = 1003,
		OnChange = 1004,
		OnDoubleClick = 1005,
		OnSpecialValue = 1006,
		OnButtonDown = 1007,
		OnButtonUp = 1008,
		OnHoldDown = 1009,
		OnTimer = 1010,
		OnIfClauseTrue = 1011,
		OnIndicatorOn = 1012,
		OnIndicatorOff = 1013,
		AfterMediaPlayback = 1014,
		OnShiftLeft = 1015,
		OnShiftRight = 1016,
		OnLeftClick = 1017, 
		OnLeftDown = 1018, 
		OnRightClick = 1019, 
		OnRightDown = 1020, 
		OnPositive = 1021,
		OnNegative = 1022,
	}

	public enum EventType : int
	{
		Send = 11,
		Get = 10,
		Link = 16,
	}

	/// <summary>
	/// None is 2, not 0, so a default DeviceSocketType is UDP.
	/// </summary>
	public enum DeviceSocketType : int
	{
		UDP = 0,
		TCP = 1,
		None = 2,
		Serial = 3,
	}

	public enum DeviceProtocolType : int
	{
		Raw = 0,
		SCMaster16 = 1,
		WingsPlatinum = 2,
		OwnDevice = 3,
		EIBN146 = 4,
		ABBIPGateway = 5,
		MIX16x4 = 6,
		SCLanIR = 7,
		SCMaster4 = 8,
		SCMasterLite = 9,
		WebResource = 10,
		SCNetModule = 11,
		SCPCControl = 12,
		SCMediaEnginePlayer = 13,
		Logic = 14,
		SCLanDMX512InOut = 15,
		SCLanRelayOut8 = 16,
		SCLanSwitchIn = 17,
		OutlookCalendar = 18,
		SCTouchControlRemote = 19,
		SCRemote = 20,
		UPnP = 21,
		RSSFeed = 22,
		EIBN148 = 23,
		LCN = 24,
	}

	/// <summary>
	/// Names mostly match DeviceProtocolType, but the numbers differ: Raw is 0 there and 21 here.
	/// This enum also has SCLanIR1InOut and RawWithDriver instead of SCLanIR. Mapping one enum to
	/// the other must therefore go by name, never by casting the number.
	/// </summary>
	public enum DeviceProtocolIcon : int
	{
		OwnDevice = 44,
		SCMaster16 = 34,
		WingsPlatinum = 32,
		Raw = 21,
		EIBN146 = 68,
		ABBIPGateway = 69,
		MIX16x4 = 70,
		SCLanIR1InOut = 71,
		RawWithDriver = 79,
		SCMaster4 = 80,
		SCMasterLite = 81,
		WebResource = 6,
		SCNetModule = 82,
		SCPCControl = 22,
		Logic = 87,
		SCMediaEnginePlayer = 88,
		OutlookCalendar = 92,
		SCTouchControlRemote = 97,
		SCRemote = 67,
		SCLanDMX512InOut = 99,
		SCLanRelayOut8 = 100,
		SCLanSwitchIn = 101,
		UPnP = 104,
		RSSFeed = 105,
		EIBN148 = 106,
		LCN = 107,
	}
}
namespace ICSharpCode.SharpZipLib.Core
{
	#region File Name Scanning support
    /// <summary>
    /// Directory EventHandler
    /// </summary>
	public delegate void ProcessDirectoryDelegate(object Sender, DirectoryEventArgs e);
    /// <summary>
    /// File EventHandler
    /// </summary>
	public delegate void ProcessFileDelegate(object sender, ScanEventArgs e);
    /// <summary>
    /// File failure EventHandler
    /// </summary>
	public delegate void FileFailureDelegate(object sender, ScanFailureEventArgs e);
    /// <summary>
    /// Failure EventHandler
    /// </summary>
	public delegate void DirectoryFailureDelegate(object sender, ScanFailureEventArgs e);
	#endregion
}
namespace scdesigner
{
	/// <summary>
	/// Implicit values 0 to 2, so a default value is Direct.
	/// </summary>
	public enum DSFileTransfer
	{
		Direct,
		FileSystem,
		Internet,
	}

	public enum DSAssignmentMethod
	{
		XML,
		DB,
		Display
	}
}
