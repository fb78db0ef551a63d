/*
 * Fills in, for each designer action, three lists that say where the action may be used: the
 * platforms it runs on, the kinds of page object it can be attached to, and the event triggers
 * that may fire it. UpdateAllowed does this in three blocks of plain assignments, one block per
 * list. Each line builds a new array with an initializer and stores it in a property of one named
 * action. Nothing is read, computed or returned, and the method takes no arguments. Every line
 * replaces the whole array, so calling the method again rebuilds the same tables, and an array a
 * caller fetched earlier keeps its old contents.
 */
namespace scdesigner
{
    /// <summary>
    /// SCDesigner
    /// </summary>
    public partial class SCDesigner : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {

        #region Public Accessors

        /// <summary>
        /// Update the allowed constructs arrays
        /// </summary>
        public void UpdateAllowed()
        {
            //Update Actions
            //Platforms
            LoadNetworkProfile.AllowedPlatforms = new Platform[] { Platform.CE };
            // RebindNetworkAdapter gets the same one-element array as LoadNetworkProfile above it.
            // The array holds exactly Platform.CE, so testing whether a platform is in it gives
            // true for CE and false for every other Platform value.
            RebindNetworkAdapter.AllowedPlatforms = new Platform[] { Platform.CE };
            // SetDisplayBacklight and the link variant below it are both limited to CE. Each
            // receives its own new array, so the two actions never share one array instance even
            // though the contents match.
            SetDisplayBacklight.AllowedPlatforms = new Platform[] { Platform.CE };
            SetDisplayBacklightLink.AllowedPlatforms = new Platform[] { Platform.CE };
            // SetDisplayStatus is in the same one-element CE list as the other display actions in
            // this block. No display action here lists any platform besides CE.
            SetDisplayStatus.AllowedPlatforms = new Platform[] { Platform.CE };
            // SetLEDState joins the CE-only group. Its object types and triggers are set in the
            // two later blocks, so all three of its lists are filled by the time the method
            // returns.
            SetLEDState.AllowedPlatforms = new Platform[] { Platform.CE };
            // SetScreenOrientation is limited to CE like its neighbours. Changing this array
            // alters only its platform rule and leaves its object types and triggers, set further
            // down, untouched.
            SetScreenOrientation.AllowedPlatforms = new Platform[] { Platform.CE };
            // SetVolume is restricted to CE here. VolumeIncrease and VolumeDecrease get object
            // types and triggers below but no platform list in this method.
            SetVolume.AllowedPlatforms = new Platform[] { Platform.CE };
            // Vibrate closes the platform block, which covers nine actions in all. No other action
            // receives an AllowedPlatforms value from this method, so whatever that property holds
            // for them is decided elsewhere.
            Vibrate.AllowedPlatforms = new Platform[] { Platform.CE };

            //Object Types
            LoadImageToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // In the object-type block each action gets the object kinds it may be attached to.
            // LoadQuickTimeToObject uses the Button, Image, Label set that most command actions
            // here share. Every line builds a separate array, so replacing one action's array in
            // place leaves the others unchanged.
            LoadQuickTimeToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            LoadTextToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            LoadVideoToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            LoadLiveVideoToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            LoadPlaylistToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            LoadPDFToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ScreensaverEnable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            DigitalSignageAdmin.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            DigitalSignageEnable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            DigitalSignageDisable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // GetScreensaverStatus takes Textfield, Indicator or SystemVariable rather than the
            // Button, Image, Label set. In the trigger block it gets OnChange alone, as most Get
            // actions do.
            GetScreensaverStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Indicator, ObjectType.SystemVariable };
            // LoadImageFolderToObject uses the same Button, Image, Label set as LoadImageToObject.
            // In the trigger block both receive the full nine-trigger list.
            LoadImageFolderToObject.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // MediaStop, MediaNext, MediaPrevious, MediaPause and MediaPlay all take Button, Image
            // and Label. All five get the nine-trigger list further down, OnChange included.
            MediaStop.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MediaNext.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MediaPrevious.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // UPnPAdministrator sits among the media actions with the same three object kinds. It
            // also gets the nine-trigger list below.
            UPnPAdministrator.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MediaPause.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MediaPlay.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // VolumeDecrease and VolumeIncrease take Button, Image, Label and, in the trigger
            // block, all nine triggers. Neither appears in the platform block, unlike SetVolume.
            VolumeDecrease.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            VolumeIncrease.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // The Jukebox playlist actions in this run take Button, Image and Label. Their trigger
            // lists below include OnChange, unlike Connect, PageJump and the other actions in the
            // eight-trigger group.
            JukeboxModulePLPlay.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MacroFunctionExecute.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxModulePLRestart.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxModulePLNext.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxModulePLPrev.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxModulePLPlay.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // DeleteSelectedCalendarItem takes the usual Button, Image, Label set and, further
            // down, the nine-trigger list.
            DeleteSelectedCalendarItem.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // SaveTextfieldContent attaches to Button, Image or Label, not to a Textfield. Its
            // trigger list below is the nine-trigger set.
            SaveTextfieldContent.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxModulePLStop.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // JukeboxCalendarExecutionDisable, Enable and Reactivate share Button, Image and
            // Label, and all three get the nine-trigger list.
            JukeboxCalendarExecutionDisable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxCalendarExecutionEnable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            JukeboxCalendarReactivate.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // GetJBCalendarExecutionStatus and the two Get lines after it hold Textfield,
            // SystemVariable and Indicator. These are the same three values as
            // GetScreensaverStatus in a different order. For a membership test the order does not
            // matter.
            GetJBCalendarExecutionStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            GetJukeboxModulePLName.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            GetCurrentAppointmentName.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            // The six chart Get actions are the only entries in this method that list
            // ObjectType.Chart. Each pairs it with Textfield, so a Chart object appears in the
            // lists of these six actions and of no other action here.
            GetChart12HourMax.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Chart };
            GetChart12HourMin.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Chart };
            GetChart24HourMax.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Chart };
            GetChart24HourMin.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Chart };
            GetChartWeekMax.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Chart };
            GetChartWeekMin.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.Chart };
            // GetCurrentAppointmentStart and End repeat the Textfield, SystemVariable, Indicator
            // list of GetCurrentAppointmentName. All three get OnChange alone in the trigger
            // block.
            GetCurrentAppointmentStart.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            GetCurrentAppointmentEnd.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            // GetJukeboxModulePLStatus matches GetJukeboxModulePLName: three object kinds here and
            // a single OnChange trigger below.
            GetJukeboxModulePLStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator };
            // ButtonExecute begins a run of commands that all take Button, Image and Label. In the
            // trigger block these commands form the eight-trigger group, which leaves out
            // OnChange.
            ButtonExecute.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Connect and Disconnect, like ConnectAll and DisconnectAll, take only Button, Image
            // and Label. ControlServerConnect and ControlServerDisconnect further down take the
            // full nine-kind list.
            Connect.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            Disconnect.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ConnectAll.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            DisconnectAll.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ExecuteLocalCommand.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // FaderDecrement and FaderIncrement attach to Button, Image or Label, not to the fader
            // objects themselves. Only SetDisplayBacklightLink, SetObjectProperty and the eight
            // actions with the nine-kind list accept FaderHorizontal or FaderVertical.
            FaderDecrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            FaderIncrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // GetBatteryState accepts Indicator, Textfield or Statusbar, and in the trigger block
            // OnChange only. For example, an Indicator with OnChange appears in both of its lists,
            // while a Button appears in neither.
            GetBatteryState.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.Statusbar };
            // GetConnectionState uses the same three kinds as GetBatteryState and the same lone
            // OnChange trigger.
            GetConnectionState.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.Statusbar };
            // GetControlServerIP and GetControlServerName accept a Textfield and nothing else.
            // That is the narrowest list here, shared with the other single-Textfield Get actions
            // such as GetDateTime, GetLocalIP and GetMulticastDevices.
            GetControlServerIP.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            GetControlServerName.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            // GetControlServerStatus takes Indicator or Textfield but not Statusbar.
            // GetMulticastStatus and GetWatchdogStatus below have the same two-value list.
            GetControlServerStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield };
            GetCurrentNetworkProfile.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            GetDateTime.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            GetLocalIP.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            GetMacAddress.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            // GetMemoryUsage takes Indicator, Textfield and Statusbar, like GetBatteryState, and
            // OnChange alone below.
            GetMemoryUsage.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.Statusbar };
            GetMulticastAddress.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            GetMulticastStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield };
            GetWatchdogStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield };
            // GetWiFiStrength has four kinds: Indicator, Textfield, Statusbar and SystemVariable.
            // These are the same four that GetObjectValue takes further down.
            GetWiFiStrength.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.Statusbar, ObjectType.SystemVariable };
            // The WLAN and LAN adapter status actions take Indicator, Textfield and SystemVariable
            // but leave out the Statusbar that GetWiFiStrength allows.
            GetWlanAdapterStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.SystemVariable };
            GetLANAdapterStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.SystemVariable };
            // HardReset, Idle and the other device commands here take Button, Image and Label.
            // They get the eight-trigger list without OnChange.
            HardReset.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            Idle.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // LoadNetworkProfile also appears in the platform block. An action's three lists are
            // set in separate blocks, so adding an action means adding a line to each block that
            // applies to it.
            LoadNetworkProfile.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            MessageBoxShow.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ClearOverlayDrawing.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // PageJump and PageJumpBack use the Button, Image, Label set and the eight-trigger
            // list.
            PageJump.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PageJumpBack.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            PlayAudio.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            ProgramClose.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            RebindNetworkAdapter.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            Reconnect.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // GetLastReceivedString accepts SystemVariable or Textfield only, and its trigger list
            // below is OnChange alone.
            GetLastReceivedString.AllowedObjectTypes = new ObjectType[] { ObjectType.SystemVariable, ObjectType.Textfield };
            ReconnectAll.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            SetDisplayBacklight.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // SetDisplayBacklightLink is the only action whose object list holds just the two
            // fader kinds. No Button, Image or Label is in its list, while the plain
            // SetDisplayBacklight above takes exactly those three.
            SetDisplayBacklightLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderVertical, ObjectType.FaderHorizontal };
            SetDisplayStatus.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            SetFullscreen.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            SetLEDState.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // SetObjectProperty takes six kinds: Button, Image, Keyboard, Label and both faders.
            // Indicator, Statusbar and Textfield are left out, which makes it the only action here
            // that lists Keyboard without those three.
            SetObjectProperty.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Keyboard, ObjectType.Label, ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            SetScreenOrientation.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            SoftReset.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            Suspend.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // SetVolume, limited to CE in the platform block, takes Button, Image and Label here.
            SetVolume.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            TimerDisable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            TimerEnable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            Vibrate.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            // Wait takes nine object kinds, every ObjectType this method uses except Chart and
            // SystemVariable. The same nine-value list is repeated for ObjectEnable, ObjectShow,
            // ControlServerConnect, ControlServerDisconnect, ObjectHide, ObjectDisable and
            // AssignSystemVariable, eight actions in total.
            Wait.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            ObjectEnable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            ObjectShow.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            // ControlServerConnect and ControlServerDisconnect take the full nine-kind list,
            // whereas Connect and Disconnect above take only Button, Image and Label.
            ControlServerConnect.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            ControlServerDisconnect.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            ObjectHide.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            ObjectDisable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            // WakeOnLan uses the Button, Image, Label set and, below, the eight-trigger list.
            WakeOnLan.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            GetMulticastDevices.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            // AssignSystemVariable takes the nine-kind list. In the trigger block it is the only
            // action with that list that also gets the nine triggers including OnChange, apart
            // from Wait's ten.
            AssignSystemVariable.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
            // GetSystemVariable takes Indicator, Textfield and Statusbar, and GetObjectValue below
            // adds SystemVariable to the same three. Their triggers also differ: GetObjectValue
            // gets the nine-trigger set and GetSystemVariable only OnChange.
            GetSystemVariable.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.Statusbar };
            GetObjectValue.AllowedObjectTypes = new ObjectType[] { ObjectType.Indicator, ObjectType.Textfield, ObjectType.Statusbar, ObjectType.SystemVariable };
            // The five WebBrowser actions all take Button, Image and Label. Each gets the
            // eight-trigger list in the block below.
            WebBrowserBack.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            WebBrowserForward.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            WebBrowserSetURL.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            WebBrowserStop.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            WebBrowserRefresh.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };

            //Event Triggers
            ScreensaverEnable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // DigitalSignageAdmin, like ScreensaverEnable above it, gets the nine-trigger set:
            // OnButtonDown, OnButtonUp, OnClick, OnDoubleClick, OnExit, OnHoldDown, OnLoad,
            // OnTimer and OnChange. It differs from the eight-trigger set used further down only
            // by OnChange.
            DigitalSignageAdmin.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            DigitalSignageEnable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            DigitalSignageDisable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // GetScreensaverStatus gets a one-element list holding OnChange. Every other Get
            // action given a trigger list here also gets OnChange alone, except GetObjectValue.
            GetScreensaverStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            // LoadImageToObject gets the nine-trigger set. With Button, Image and Label from its
            // object list, that gives 3 × 9 = 27 kind-and-trigger pairs.
            LoadImageToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadImageFolderToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadQuickTimeToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // The media actions get the nine-trigger set, in contrast to the device commands
            // further down, which get eight.
            MediaPause.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            MediaNext.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            UPnPAdministrator.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            MediaPrevious.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            MediaStop.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            MediaPlay.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadTextToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadVideoToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadLiveVideoToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // VolumeDecrease and VolumeIncrease include OnChange, while SetVolume below is in the
            // eight-trigger group.
            VolumeDecrease.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            VolumeIncrease.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadPDFToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            LoadPlaylistToObject.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // DeleteSelectedCalendarItem gets the nine-trigger set, like the other calendar and
            // Jukebox commands around it.
            DeleteSelectedCalendarItem.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxModulePLPlay.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxModulePLRestart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxModulePLNext.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxModulePLPrev.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxModulePLPlay.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // SaveTextfieldContent gets all nine triggers, OnChange among them.
            SaveTextfieldContent.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxModulePLStop.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxCalendarExecutionDisable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxCalendarReactivate.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // MacroFunctionExecute gets the nine-trigger set together with its Button, Image,
            // Label object list.
            MacroFunctionExecute.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            JukeboxCalendarExecutionEnable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // GetJBCalendarExecutionStatus and the Get lines after it each get OnChange alone.
            // With their object lists, the only pairs present in both lists are one of Textfield,
            // SystemVariable or Indicator with OnChange.
            GetJBCalendarExecutionStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetCurrentAppointmentName.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetCurrentAppointmentStart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetCurrentAppointmentEnd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            // GetMulticastDevices gets OnChange only, and its object list holds just Textfield, so
            // exactly one kind-and-trigger pair is in both lists.
            GetMulticastDevices.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetJukeboxModulePLName.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetJukeboxModulePLStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            // AssignSystemVariable gets the nine-trigger set. Combined with its nine object kinds,
            // that gives 9 × 9 = 81 pairs, the most of any action except Wait.
            AssignSystemVariable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            // ButtonExecute opens the eight-trigger group, which is the nine-trigger list minus
            // OnChange. With Button, Image and Label it has 3 × 8 = 24 pairs.
            ButtonExecute.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            Connect.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            Disconnect.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ConnectAll.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            DisconnectAll.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ExecuteLocalCommand.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // FaderDecrement and FaderIncrement get the eight-trigger list, so OnChange is absent
            // for them.
            FaderDecrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            FaderIncrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // GetBatteryState starts a long run of single-OnChange lists. With three object kinds
            // it has 3 × 1 = 3 pairs.
            GetBatteryState.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetConnectionState.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetControlServerIP.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetControlServerName.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetControlServerStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetCurrentNetworkProfile.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetDateTime.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetLocalIP.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetMacAddress.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetMemoryUsage.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetMulticastAddress.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetMulticastStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetWatchdogStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            // GetWiFiStrength gets OnChange only, so its four object kinds yield four pairs.
            GetWiFiStrength.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetWlanAdapterStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            GetLANAdapterStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            // HardReset gets the eight-trigger list, as do Idle, SoftReset and Suspend below.
            HardReset.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            Idle.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // LoadNetworkProfile combines one platform, three object kinds and eight triggers: 1 ×
            // 3 × 8 = 24 combinations in all.
            LoadNetworkProfile.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            MessageBoxShow.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            PageJump.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            PageJumpBack.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // GetObjectValue is the only Get action with the nine-trigger set. Its four kinds give
            // 4 × 9 = 36 pairs, against 3 × 1 = 3 for GetSystemVariable on the next line.
            GetObjectValue.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnChange };
            GetSystemVariable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            PlayAudio.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ProgramClose.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            RebindNetworkAdapter.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ReconnectAll.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ClearOverlayDrawing.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // GetLastReceivedString gets OnChange only, matching its SystemVariable and Textfield
            // object list.
            GetLastReceivedString.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            Reconnect.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SetDisplayBacklight.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // SetDisplayBacklightLink gets the eight-trigger list. With its two fader kinds on its
            // one platform, that gives 2 × 8 = 16 pairs, all on CE.
            SetDisplayBacklightLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SetDisplayStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SetFullscreen.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SetLEDState.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // SetObjectProperty gets the eight-trigger list. With six object kinds it has 6 × 8 =
            // 48 pairs.
            SetObjectProperty.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SetScreenOrientation.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SoftReset.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            Suspend.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // SetVolume gets the eight-trigger list, unlike VolumeIncrease and VolumeDecrease
            // above, which include OnChange.
            SetVolume.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            TimerDisable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            TimerEnable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            Vibrate.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // Wait is the only action given OnSpecialValue, and its ten-value list is the longest
            // here: the nine-trigger set plus OnSpecialValue. OnChange sits fourth rather than
            // last, but position does not change which values are members. With nine kinds it has
            // 9 × 10 = 90 pairs.
            Wait.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnChange, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer, EventTrigger.OnSpecialValue };
            WakeOnLan.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // ObjectEnable and the other show, hide, enable and disable actions take nine object
            // kinds but only the eight-trigger list without OnChange.
            ObjectEnable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // ControlServerConnect and ControlServerDisconnect get the eight-trigger list, like
            // Connect and Disconnect earlier.
            ControlServerConnect.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ControlServerDisconnect.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ObjectDisable.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ObjectShow.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            ObjectHide.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // The WebBrowser actions all get the eight-trigger list, giving each 3 × 8 = 24 pairs
            // with Button, Image and Label.
            WebBrowserBack.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            WebBrowserRefresh.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            WebBrowserStop.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            WebBrowserForward.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            // WebBrowserSetURL is the last assignment. The method then returns with no result once
            // every list in the three blocks has been written.
            WebBrowserSetURL.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
        }

        #endregion
    }
}
