namespace SharedLibrary.Code
{
    /// <summary>
    /// When a command runs. The first twenty codes keep the numbers of the older designer's
    /// EventTrigger (1001 to 1020); the names after them are the ones the newer designer's
    /// element and device editors use.
    /// </summary>
    public enum CommandTrigger : int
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
        OnHardwareButtonPressed = 1021,
        OnPageTimer = 1022,
        ProjectLoad = 1023,
        ManualTrigger = 1024,
        DeviceConnected = 1025,
        TimerTriggered = 1026,
        Click = 1027,
        DblClick = 1028,
        DblClickHold = 1029,
        Hold = 1030,
        ValueChanged = 1031,
        Slider = 1032,
        Button = 1033,
        ButtonClicked = 1034,
        Direction = 1035,
        ScrollClockwise = 1036,
        ScrollCounterClockwise = 1037,
        PictureClicked = 1038,
        PictureEnded = 1039,
        PictureMouseMove = 1040,
        PictureVisibilityChanged = 1041,
        PinGoneHigh = 1042,
        PinGoneLow = 1043,
        DidTouchUpInside = 1044,
        ShortPressTouchDown = 1045,
        LongPressTouchDown = 1046,
        LongPressTouchUp = 1047,
        LongPressDragging = 1048,
        TriggerShortDown = 1049,
        TriggerShortUp = 1050,
        TriggerLongDown = 1051,
        TriggerLongUp = 1052,
        BlindOpenerButtonDidPress = 1053,
        BlindOpenerButtonDidRelease = 1054,
        BlindCloserButtonDidPress = 1055,
        BlindCloserButtonDidRelease = 1056,
        ON_CLICK = 1057,
        ON_MOUSE_ENTER = 1058,
        ON_MOUSE_LEAVE = 1059,
        ON_MOUSE_HOLD = 1060,
    }

    /// <summary>
    /// What a command does with its device. Send, Get and Link keep the older designer's
    /// EventType numbers.
    /// </summary>
    public enum CommandType : int
    {
        Get = 10,
        Send = 11,
        Link = 16,
        CompareTo = 17,
        AlignOutput = 18,
        AlignPage = 19,
        IndicatorCommandsExecute = 20,
        StatusbarCommands = 21,
        PictureCommands = 22,
        MOUSE = 23,
    }

    /// <summary>
    /// How a parameter value is written into the command bytes. String to Pause keep the older
    /// designer's numbers; the upper-case names are the same widths under the names some editors
    /// use.
    /// </summary>
    public enum ParameterType : int
    {
        String = 900,
        Decimal = 901,
        Byte = 902,
        Word = 903,
        Long = 904,
        Pause = 905,
        TEXT = String,
        BYTE = Byte,
        WORD = Word,
        INT = Decimal,
        DWORD = Long,
        Integer = Decimal,
        Double = 906,
        Float = 907,
    }

    /// <summary>
    /// Which editor a command parameter gets, and what kind of object an int parameter value
    /// points at (Progress to Timer hold an element, macro or timer ID).
    /// </summary>
    public enum ControlType : int
    {
        None = 0,
        MinMax = 1,
        Boolean = 2,
        StringList = 3,
        ChooseAddress = 4,
        ChooseSystemVariableOrText = 5,
        ChooseSystemVariableTextOrUrl = 6,
        Progress = 7,
        Image = 8,
        ColorPicker = 9,
        Text = 10,
        Label = 11,
        Button = 12,
        ListViewRow = 13,
        MediaPlayer = 14,
        RSSOverview = 15,
        Animation = 16,
        Macro = 17,
        Timer = 18,
    }
}
