namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// Kind of a page element or project item. Button to Undefined keep the older designer's
    /// numbers (Fader stands where FaderVertical stood, Media where Image stood); the names after
    /// them are those the newer designer's editors, tool bar and element list use.
    /// </summary>
    public enum ObjectType : int
    {
        Button = 500,
        Fader = 501,
        Label = 502,
        Indicator = 503,
        Media = 504,
        Textfield = 506,
        Keyboard = 507,
        Statusbar = 508,
        WebBrowser = 509,
        DesignBed = 510,
        Chart = 511,
        Undefined = 512,
        SystemVariable = 1000,
        TEMPLATE_FROM_DEFAULT = -1,
        TEMPLATE_NO_TEMPLATE = -2,
        Unknown = 513,
        Input = 514,
        Slider = 515,
        ImageSlider = 516,
        Pointer = 517,
        HardwareButton = 518,
        TimedCommandCountdown = 519,
        TctWebresource = 520,
        FujitsuDevices = 521,
        ProjectVariable = 522,
        ProjectTimer = 523,
        ProjectMacroFunction = 524,
        ProjectScheduler = 525,
        BUTTON = 530,
        CHART = 531,
        StatusBar = 532,
        TextField = 533,
        ControlLabel = 534,
        ControlMedia = 535,
        ControlStatusbar = 536,
        ControlTextfield = 537,
        SCObject = 540,
        SCItem = 541,
        SCPanel = 542,
        SCProject = 543,
        SCLabel = 544,
        SCMedia = 545,
        SCTextField = 546,
        SCStatusBar = 547,
        SCIndicator = 548,
        SCKeyboard = 549,
        SCChart = 550,
        TYPE_NONE = Pointer,
        TYPE_BUTTON = Button,
        TYPE_CHART = Chart,
        TYPE_FADER = Fader,
        TYPE_MEDIA = Media,
        TYPE_INDICATOR = Indicator,
        TYPE_KEYBOARD = Keyboard,
        TYPE_LABEL = Label,
        TYPE_STATUSBAR = Statusbar,
        TYPE_TEXTFIELD = Textfield,
        TYPE_WEBBROWSER = WebBrowser,
    }

    /// <summary>
    /// Mouse state of an element; it picks the image that CurrentImage returns.
    /// </summary>
    public enum ObjectStatus : int
    {
        Normal = 0,
        MouseOver = 1,
        MouseDown = 2,
        NORMAL = Normal,
        HOVER = MouseOver,
        MOUSE_ENTER = MouseOver,
        MOUSE_DOWN = MouseDown,
        ACTIVE = 3,
        SELECTED = 4,
        NOTSELECTED = 5,
    }

    /// <summary>
    /// How a text field scrolls its text.
    /// </summary>
    public enum TickMode : int
    {
        Default = 0,
        Disabled = 1,
        Horizontal = 2,
        Vertical = 3,
    }

    /// <summary>
    /// How an indicator's commands follow its state.
    /// </summary>
    public enum CommandsLinkMode : int
    {
        None = 0,
        Mirror = 1,
    }

    /// <summary>
    /// Whether a key press of a keyboard element replaces (Set) or extends (Append) the text.
    /// Default is the mode a new keyboard element has.
    /// </summary>
    public enum KeyboardMode : short
    {
        Set = 0,
        Append = 1,
        Default = Append,
    }

    /// <summary>
    /// What a media element without an image shows: the default text (Text), nothing (Hide) or
    /// the project's default image (DefaultImage). None leaves the element as drawn.
    /// </summary>
    public enum NoImageOperation : int
    {
        Text = 0,
        Hide = 1,
        DefaultImage = 2,
        None = 3,
        ShowText = Text,
        ShowImage = DefaultImage,
        NoImage = None,
    }

    /// <summary>
    /// Comparison of a visibility condition. The numbers are those of the older designer.
    /// </summary>
    public enum IfClauseType : int
    {
        Equal = 0,
        NotEqual = 1,
        GreaterThanOrEqual = 2,
        GreaterThan = 3,
        LessThanOrEqual = 4,
        LessThan = 5,
    }

    /// <summary>
    /// Content of a design bed on a calendar or playlist page.
    /// </summary>
    public enum BedType : int
    {
        ListPlaylists = 0,
        CalenderMonth = 1,
        Calendar = 2,
        ComboPlaylist = 3,
        CheckLoop = 4,
        TimeBegin = 5,
        TimeEnd = 6,
        ListPlaylistEntries = 7,
        ListTimelines = 8,
    }

    /// <summary>
    /// Time span a chart shows.
    /// </summary>
    public enum ChartScaling : int
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        HOURS = Hours,
        MINUTES = Minutes,
        SECONDS = Seconds,
    }

    /// <summary>
    /// A normal button is down while pressed; a toggle button keeps its state. Push is the
    /// normal mode under the name the editor uses.
    /// </summary>
    public enum ButtonMode : int
    {
        Normal = 0,
        Toggle = 1,
        Push = Normal,
    }

    /// <summary>
    /// Function of a button. The user's buttons are Normal; the fixed buttons of the playlist
    /// editor and playback viewer pages do one job each.
    /// </summary>
    public enum ButtonType : int
    {
        Normal = 0,
        NewPlaylist = 1,
        DeletePlaylist = 2,
        DuplicatePlaylist = 3,
        AddToPlaylist = 4,
        DeleteFromPlaylist = 5,
        MoveUp = 6,
        MoveDown = 7,
        Play = 8,
    }

    /// <summary>
    /// What happens when a calendar entry starts or ends.
    /// </summary>
    public enum CalendarStartEndAction : int
    {
        None = 0,
        TriggerTL = 1,
    }

    /// <summary>
    /// What is shown while the player waits: a text or a picture.
    /// </summary>
    public enum PleaseStandByOperation : int
    {
        ShowText = 0,
        ShowPicture = 1,
    }
}
