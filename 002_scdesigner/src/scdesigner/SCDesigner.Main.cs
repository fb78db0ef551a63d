/*
 * Starts the designer window and, after it closes, can launch an updater; the rest keeps the main
 * form's controls in step with shared static state. Toolbar and menu buttons, the progress bar and
 * the status label are set from values passed in by callers. The most-recently-used file list
 * lives in Settings.MRU, is edited by AddToMRU and RemoveFromMRU, and is redrawn into the File
 * menu by UpdateMRU after each edit. Multicast network messages update two device lists, one owned
 * by TouchControlManager and one on this form, and can trigger invitations or alive replies.
 * UpdateNode rebuilds the static EventCollection, and UpdateDescriptions fills localized
 * descriptions for many of those events from the resource manager RM.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Management;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Linq;
using System.Resources;
using System.Net.Sockets;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using System.Security.Principal;
using System.Reflection;

namespace scdesigner
{
    public partial class SCDesigner : Form, IMessageFilter
    {
        /// <summary>
        /// Windows Forms needs the UI thread to run in a single-threaded apartment; without this
        /// attribute, clipboard, drag-and-drop and common dialogs can fail.
        /// </summary>
        [STAThread]
        private static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.DoEvents();
            // The form is kept in the static App field so static code in the class can reach the
            // running window.
            App = new SCDesigner(args);

            // Run blocks until the main form closes, so everything below happens only after the
            // designer window is gone.
            Application.Run(App);

            // SoftwareUpdate is a static flag read only after shutdown, so the updater is started
            // once the designer's window has closed.
            if (SoftwareUpdate)
            {
                try
                {
                    // The updater is expected beside the executable in the startup folder and gets
                    // the designer's executable name as its argument; Main returns right after,
                    // which ends this process.
                    System.Diagnostics.Process.Start(Application.StartupPath + "\\SCXPUpdate.exe", "scdesigner.exe");
                }
                catch (Exception)
                {
                    // Any failure to start the updater, such as the file being missing, is shown
                    // as a localized error message instead of an unhandled exception on exit.
                    MessageBox.Show(SCDesigner.RM.GetString("AUTO_UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Looks for another process with the same process name as this one; the first that passes
        /// the check has its main window brought to the front and is returned, otherwise the result
        /// is null.
        /// </summary>
        public static Process RunningInstance()
        {
            Process CurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // GetProcessesByName also returns this process, which is why the loop compares process
            // IDs.
            Process[] Process = System.Diagnostics.Process.GetProcessesByName(CurrentProcess.ProcessName);
            foreach (Process proc in Process)
            {
                // The assembly location has forward slashes turned into backslashes before it is
                // compared with the main module's file name.
                if ((proc.Id != CurrentProcess.Id) && (Assembly.GetExecutingAssembly().Location.Replace("/", @"\") ==
                CurrentProcess.MainModule.FileName))
                {
                    SetForegroundWindow(proc.MainWindowHandle);
                    return proc;
                }
            }
            return null;
        }

        /// <summary>
        /// Switches the project's active page only when index is below PageCount; a negative index
        /// is not filtered here. The page being left is stored in LastPageIndex before the switch,
        /// since reading ActivePageIndex afterwards would give the new page.
        /// </summary>
        private void ChangePageSelectorIndexMethod(int index)
        {
            if (index < Project.PageCount)
            {
                SCDesigner.LastPageIndex = Project.ActivePageIndex;

                // The project's index and the page selector control are both set, so the selector
                // shows the page that is now active.
                Project.ActivePageIndex = index;
                project_pageselector.SelectedIndex = index;
                // The new active page is moved back to (0, 0), so a page shown after a switch does
                // not keep an earlier offset.
                Project.ActivePage.Location = new Point(0, 0);
            }
            // OnPageChanged runs even when index is out of range and nothing was switched, so
            // listeners are notified on every call.
            Project.OnPageChanged();
        }

        /// <summary>
        /// The three flags stand for transfer, start and stop, and each one is applied to both the
        /// toolbar button and the matching menu item so the two stay in step.
        /// </summary>
        public void UpdateNetworkServerControlButtonsMethod(bool transfer, bool start, bool stop)
        {
            tb_send_to_device.Enabled = transfer;
            tb_run_on_device.Enabled = start;
            tb_close_on_device.Enabled = stop;
            mi_send_to_device.Enabled = transfer;
            mi_run_on_device.Enabled = start;
            mi_close_on_device.Enabled = stop;

            // The checks run left to right and stop at the first null, so Alive is read only when
            // both the active control and its handler exist; the device name and license name are
            // shown only for a live connection.
            if ((TouchControlManager.ActiveTouchControl != null) &&
                (TouchControlManager.ActiveTouchControl.Handler != null) &&
                (TouchControlManager.ActiveTouchControl.Handler.Alive))
            {
                label_device_info.Enabled = true;
                label_device_info.Text = SCDesigner.RM.GetString("DEVICE") + ": " + TouchControlManager.ActiveTouchControl.Name +
                " (" + TouchControlManager.ActiveTouchControl.LicenseName + ")";
            }
            else
            {
                // With no live connection, the label shows the localized not-connected text and is
                // greyed out.
                label_device_info.Text = SCDesigner.RM.GetString("NOT_CONNECTED");
                label_device_info.Enabled = false;
            }
        }

        public void UpdateProgressMethod(int progress)
        {
            // ProgressBar.Value throws if progress lies outside the bar's Minimum to Maximum
            // range, so callers must pass a value in range; zero or less hides the bar.
            ProgressBar.Value = progress;
            if ((progress > 0))
            {
                // Turning Enabled off and on again each time progress is positive restarts
                // ResetStatusLabel; for a Windows Forms timer this starts its interval again from
                // zero.
                ResetStatusLabel.Enabled = false;
                ResetStatusLabel.Enabled = true;
                ProgressBar.Visible = true;
            }
            else
            {
                ProgressBar.Visible = false;
            }
            // Update forces an immediate repaint of the status area, so progress appears even
            // while the UI thread stays busy between calls.
            Status.Update();
        }
        public void UpdateStatusMethod(String status)
        {
            StatusLabel.Text = status;
        }

        /// <summary>
        /// The value "preview" is never recorded. A path already in the list is moved to the last
        /// slot instead of being added twice. A new path goes through add, and the list is then
        /// trimmed from index 0 until it holds at most MaxMRUEntries. The menu is rebuilt
        /// afterwards, and a null path throws at the first Equals call.
        /// </summary>
        public void AddToMRU(String path)
        {
            if (!path.Equals("preview"))
            {
                bool found = false;
                // Search MRU for path, move to end if found, do not add a second time
                for (int i = 0; i < Settings.MRU.Length; i++)
                {
                    // String.Equals here is ordinal and case-sensitive, so paths that differ only
                    // in letter case count as separate entries.
                    if (Settings.MRU[i].Equals(path))
                    {
                        // With a single entry, the found path already sits in the last slot, so
                        // nothing needs rebuilding.
                        if (Settings.MRU.Length > 1)
                        {
                            // Example: MRU [a, b, c] with path b found at i=1 gives newMRU[2]=b,
                            // then a goes to slot 0 and c to slot 1, so the result is [a, c, b].
                            String[] newMRU = new String[Settings.MRU.Length];
                            newMRU[Settings.MRU.Length - 1] = path;
                            int idx = 0;
                            for (int j = 0; j < Settings.MRU.Length; j++)
                            {
                                if (j != i)
                                {
                                    newMRU[idx] = Settings.MRU[j];
                                    idx++;
                                }
                            }
                            Settings.MRU = newMRU;
                        }
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    Settings.MRU = Settings.MRU.add(path);

                    // Example: with MaxMRUEntries 4, if add turns [a, b, c, d] into [a, b, c, d,
                    // e], one pass removes a, the entry at index 0.
                    while (Settings.MRU.Length > Settings.MaxMRUEntries)
                    {
                        Settings.MRU = SCDesigner.Settings.MRU.remove(Settings.MRU[0]);
                    }
                }
                UpdateMRU();
            }
        }

        /// <summary>
        /// Handles a received multicast message whose Body holds a device name, then a value stored
        /// as the device IP, then a numeric device type. Any exception, including a failed
        /// int.Parse or a lookup that finds nothing, is swallowed by the outer catch, and the rest
        /// of the message is dropped.
        /// </summary>
        public void MulticastMessageMethod(SCNetworkMessage msg)
        {
            try
            {
                if (TouchControlManager != null)
                {
                    // Only messages with at least three fields and a non-empty name update the
                    // device lists.
                    if ((msg.Body.Length >= 3) && (msg.Body[0].Length > 0))
                    {
                        // Checking Count first keeps FindItemWithText from being called on an
                        // empty list, where start index 0 is out of range. The lookup passes
                        // includeSubItems false and isPrefixSearch false, so only a whole-text
                        // match on the item counts.
                        if ((TouchControlManager.multicast_devices.Items.Count == 0) ||
                            (TouchControlManager.multicast_devices.FindItemWithText(msg.Body[0], false, 0, false) == null))
                        {
                            // An unknown device is added to the manager's list; a known one gets
                            // the current tick count as text in sub-item 3 and the new IP in
                            // sub-item 2.
                            TouchControlManager.multicast_devices.Items.Add(new SCMulticastDevice(msg.Body[0], msg.Body[1], (MulticastDeviceType)int.Parse(msg.Body[2])));
                        }
                        else
                        {
                            (TouchControlManager.multicast_devices.FindItemWithText(msg.Body[0], false, 0, false)).SubItems[3].Text = DateTime.Now.Ticks + "";
                            (TouchControlManager.multicast_devices.FindItemWithText(msg.Body[0], false, 0, false)).SubItems[2].Text = msg.Body[1];
                        }

                        // Only Status messages reach the form's own device list, where a known
                        // device has LastTick and IP set directly on its SCMulticastDevice.
                        if (msg.Type == NetworkMessageFlag.Status)
                        {
                            if ((multicast_devices.Items.Count == 0) || (multicast_devices.FindItemWithText(msg.Body[0], false, 0, false) == null))
                            {
                                multicast_devices.Items.Add(new SCMulticastDevice(msg.Body[0], msg.Body[1], (MulticastDeviceType)int.Parse(msg.Body[2])));
                                // MulticastDeviceString collects device names, each followed by CR
                                // LF, and a name is appended only when IndexOf does not find it in
                                // the text already there.
                                if (MulticastDeviceString.IndexOf(msg.Body[0]) == -1)
                                {
                                    MulticastDeviceString = MulticastDeviceString + msg.Body[0] + "\r\n";
                                }
                            }
                            else
                            {
                                ((SCMulticastDevice)(multicast_devices.FindItemWithText(msg.Body[0], false, 0, false))).LastTick = DateTime.Now.Ticks;
                                ((SCMulticastDevice)(multicast_devices.FindItemWithText(msg.Body[0], false, 0, false))).IP = msg.Body[1];
                            }
                        }
                    }

                    // Messages whose first field equals this server's name are treated as aimed at
                    // it; all others are checked for Quit and NetworkScan.
                    if ((msg.Body.Length > 0) && (msg.Body[0].Equals(SCTouchControlManager.ServerName)))
                    {
                        switch (msg.Type)
                        {
                            case NetworkMessageFlag.RequestInvitation:
                                {
                                    // Body[1] names the device to invite; it is selected in the
                                    // manager's list and InviteSelectedMulticastDevice is called
                                    // with true. If no item matches, the null access throws and
                                    // the outer catch ends handling.
                                    if (msg.Body.Length > 1)
                                    {
                                        (TouchControlManager.multicast_devices.FindItemWithText(msg.Body[1], false, 0, false)).Selected = true;
                                        TouchControlManager.InviteSelectedMulticastDevice(true);
                                    }
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (msg.Type)
                        {
                            case NetworkMessageFlag.Quit:
                                {
                                    try
                                    {
                                        // Quit sets the sender's tick text to "0" and then runs
                                        // the manager's periodic check right away instead of
                                        // waiting for its timer. This single-argument
                                        // FindItemWithText overload matches items whose text
                                        // begins with the name, unlike the whole-text lookups
                                        // above. Any failure here is caught locally and only ends
                                        // the case.
                                        TouchControlManager.multicast_devices.FindItemWithText(msg.Body[0]).SubItems[3].Text = "0";
                                        TouchControlManager.multicast_check_timer_Tick(null, null);
                                        break;
                                    }
                                    catch (Exception)
                                    {
                                        break;
                                    }
                                }
                            case NetworkMessageFlag.NetworkScan:
                                {
                                    // NetworkScan is answered with an alive message only when the
                                    // manager has a Multicast object.
                                    if (TouchControlManager.Multicast != null)
                                    {
                                        TouchControlManager.Multicast.SendAliveMessage();
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the first entry equal to path, if there is one, and rebuilds the menu whether or
        /// not anything was removed.
        /// </summary>
        public void RemoveFromMRU(String path)
        {
            for (int i = 0; i < Settings.MRU.Length; i++)
            {
                if (Settings.MRU[i].Equals(path))
                {
                    Settings.MRU = Settings.MRU.remove(Settings.MRU[i]);
                    break;
                }
            }
            UpdateMRU();
        }

        public void UpdateMRU()
        {
            mi_mru.DropDownItems.Clear();
            // Reads the array backwards through MRU.Length - i, so the last entry, where AddToMRU
            // puts a reused path, appears first: [a, b, c] shows as c, b, a. Every item opens its
            // file through mru_Click.
            for (int i = 1; i <= Settings.MRU.Length; i++)
            {
                mi_mru.DropDownItems.Add(new ToolStripMenuItem(Settings.MRU[Settings.MRU.Length - i], null, new EventHandler(mru_Click)));
            }
            // An empty list removes the submenu and its separator from the File menu; a non-empty
            // list adds them back only if they are missing.
            if (mi_mru.DropDownItems.Count == 0 && menu_entry_file.DropDownItems.Contains(mi_mru))
            {
                menu_entry_file.DropDownItems.Remove(mi_mru);
                menu_entry_file.DropDownItems.Remove(mru_separator);
            }
            else if (mi_mru.DropDownItems.Count > 0 && !menu_entry_file.DropDownItems.Contains(mi_mru))
            {
                // Exit is removed and added back after the submenu and separator, so it stays the
                // last item in the File menu.
                menu_entry_file.DropDownItems.Remove(mi_exit);
                menu_entry_file.DropDownItems.Add(mi_mru);
                menu_entry_file.DropDownItems.Add(mru_separator);
                menu_entry_file.DropDownItems.Add(mi_exit);
            }
        }

        public void UpdateNode()
        {
            // Starting from an empty array on each call means repeated calls rebuild
            // EventCollection instead of adding duplicates. Arrays cannot grow in place, so add's
            // result is assigned back on every line.
            SCDesigner.EventCollection = new SCEvent[0];
            // The order of these lines is the order of EventCollection, so moving a line moves
            // that event's position in the array.
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.AssignSystemVariable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ButtonExecute);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ClearOverlayDrawing);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Connect);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ConnectAll);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ControlServerConnect);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ControlServerDisconnect);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.DeleteSelectedCalendarItem);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.DigitalSignageAdmin);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.DigitalSignageDisable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.DigitalSignageEnable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Disconnect);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.DisconnectAll);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ExecuteLocalCommand);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.FaderDecrement);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.FaderIncrement);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetBatteryState);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetChart12HourMax);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetChart12HourMin);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetChart24HourMax);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetChart24HourMin);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetChartWeekMax);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetChartWeekMin);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetConnectionState);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetControlServerIP);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetControlServerName);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetControlServerStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetCurrentAppointmentEnd);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetCurrentAppointmentName);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetCurrentAppointmentStart);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetCurrentNetworkProfile);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetDateTime);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetJBCalendarExecutionStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetJukeboxModulePLName);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetJukeboxModulePLStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetLANAdapterStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetLastReceivedString);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetLocalIP);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetMacAddress);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetMemoryUsage);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetMulticastAddress);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetMulticastDevices);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetMulticastStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetObjectValue);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetScreensaverStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetSystemVariable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetWatchdogStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetWiFiStrength);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.GetWlanAdapterStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.HardReset);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Idle);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxCalendarExecutionDisable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxCalendarExecutionEnable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxCalendarReactivate);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxModulePLNext);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxModulePLPrev);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxModulePLRestart);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.JukeboxModulePLStop);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadImageFolderToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadImageToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadLiveVideoToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadNetworkProfile);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadPDFToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadPlaylistToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadTextToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.LoadVideoToObject);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MacroFunctionExecute);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MediaNext);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MediaPause);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MediaPlay);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MediaPrevious);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MediaStop);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.MessageBoxShow);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ObjectDisable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ObjectEnable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ObjectHide);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ObjectShow);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.PageJump);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.PageJumpBack);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.PlayAudio);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ProgramClose);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.RebindNetworkAdapter);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Reconnect);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ReconnectAll);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SaveTextfieldContent);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.ScreensaverEnable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetDisplayBacklight);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetDisplayBacklightLink);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetDisplayStatus);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetFullscreen);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetLEDState);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetObjectProperty);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetScreenOrientation);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SoftReset);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Suspend);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.SetVolume);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.TimerDisable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.TimerEnable);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.UPnPAdministrator);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Vibrate);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.VolumeDecrease);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.VolumeIncrease);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.Wait);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.WakeOnLan);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.WebBrowserBack);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.WebBrowserForward);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.WebBrowserRefresh);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.WebBrowserSetURL);
            SCDesigner.EventCollection = SCDesigner.EventCollection.add(SCDesigner.WebBrowserStop);
        }

        public void UpdateDescriptions()
        {
            // Each description is the localized string whose resource key equals the event's
            // member name, and ResourceManager.GetString returns null for a key it cannot find.
            // Only the events listed here get a description from this method.
            ConnectAll.Description = RM.GetString("ConnectAll");
            DisconnectAll.Description = RM.GetString("DisconnectAll");
            FaderDecrement.Description = RM.GetString("FaderDecrement");
            FaderIncrement.Description = RM.GetString("FaderIncrement");
            GetBatteryState.Description = RM.GetString("GetBatteryState");
            GetConnectionState.Description = RM.GetString("GetConnectionState");
            GetControlServerIP.Description = RM.GetString("GetControlServerIP");
            GetControlServerName.Description = RM.GetString("GetControlServerName");
            GetControlServerStatus.Description = RM.GetString("GetControlServerStatus");
            GetCurrentNetworkProfile.Description = RM.GetString("GetCurrentNetworkProfile");
            GetDateTime.Description = RM.GetString("GetDateTime");
            GetLocalIP.Description = RM.GetString("GetLocalIP");
            GetMacAddress.Description = RM.GetString("GetMacAddress");
            GetMemoryUsage.Description = RM.GetString("GetMemoryUsage");
            GetMulticastAddress.Description = RM.GetString("GetMulticastAddress");
            GetMulticastStatus.Description = RM.GetString("GetMulticastStatus");
            GetWatchdogStatus.Description = RM.GetString("GetWatchdogStatus");
            GetWiFiStrength.Description = RM.GetString("GetWiFiStrength");
            GetWlanAdapterStatus.Description = RM.GetString("GetWlanAdapterStatus");
            Idle.Description = RM.GetString("Idle");
            LoadNetworkProfile.Description = RM.GetString("LoadNetworkProfile");
            PageJump.Description = RM.GetString("PageJump");
            PlayAudio.Description = RM.GetString("PlayAudio");
            ProgramClose.Description = RM.GetString("ProgramClose");
            RebindNetworkAdapter.Description = RM.GetString("RebindNetworkAdapter");
            ReconnectAll.Description = RM.GetString("ReconnectAll");
            SetDisplayBacklight.Description = RM.GetString("SetDisplayBacklight");
            SetDisplayBacklightLink.Description = RM.GetString("SetDisplayBacklightLink");
            // The meanings of the numeric status values are appended as plain text after the
            // localized string, so they read the same in every language.
            SetDisplayStatus.Description = RM.GetString("SetDisplayStatus") + " 0=Off 1=Sleep 2=Stby 3=LowPower 4=FullOn";
            SetFullscreen.Description = RM.GetString("SetFullscreen");
            SetLEDState.Description = RM.GetString("SetLEDState");
            SetObjectProperty.Description = RM.GetString("SetObjectProperty");
            SetScreenOrientation.Description = RM.GetString("SetScreenOrientation");
            Suspend.Description = RM.GetString("Suspend");
            SetVolume.Description = RM.GetString("SetVolume");
            Vibrate.Description = RM.GetString("Vibrate");
            Wait.Description = RM.GetString("Wait");
            WakeOnLan.Description = RM.GetString("WakeOnLan");
            SoftReset.Description = RM.GetString("SoftReset");
            HardReset.Description = RM.GetString("HardReset");
            RunLocalFile.Description = RM.GetString("RunLocalFile");
            TimerEnable.Description = RM.GetString("TimerEnable");
            TimerDisable.Description = RM.GetString("TimerDisable");
        }
    }
}
