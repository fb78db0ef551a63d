/*
 * Runs a list of configured events for a screen object, a system variable or a macro function, and
 * turns each event's command code into an action. An action can be bytes sent on a project
 * connection, an EIB group telegram, a change to another control, a page jump, a media or playlist
 * command, or a status reading written back to the parent. Start runs Work either inline or on a
 * below-normal-priority thread. Work picks events by trigger and passes each to ExecuteEvent,
 * which fills in "%" placeholders in the parameters, branches on the connection's device protocol
 * and the first value byte, and then restores the parameter templates. Getter methods return their
 * result through SetStatus or by writing straight into the parent. Indicator results are gathered
 * in TemporaryIndicatorStatus and combined once per run; calls that touch controls are marshalled
 * to the UI thread with BeginInvoke through delegates built in InitializeDelegates.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using System.Drawing;
using ABB.i_bus.eibN146;
using System.Net.NetworkInformation;
using System.Management;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Net.Sockets;
using System.Xml.Serialization;
using SharedLibrary.Helper;

namespace scdesigner {
	/// <summary>
	/// Each instance serves a single parent and a single event list. Work holds lock(this), so two
	/// Start calls on the same instance run one after the other and do not interleave. Dispose and
	/// Stop abort a worker thread if one was started.
	/// </summary>
	public class SCEventExecutor : IDisposable {
		/// <summary>
		/// Set only when Start is called with new_thread true; Stop and Dispose abort it and set it
		/// back to null. The field has the same name as its type, so the Thread.Sleep calls in
		/// ExecuteEvent resolve to the static System.Threading.Thread.Sleep and pause whichever
		/// thread is running ExecuteEvent at that moment.
		/// </summary>
		System.Threading.Thread Thread;
		/// <summary>
		/// Executed in array order by Work. An element whose Enabled flag is false is skipped
		/// without any error report.
		/// </summary>
		public SCEvent[] Events;
		/// <summary>
		/// Receives the results of getter commands and supplies its Value to ProcessValue and to
		/// fader commands. It stays null for executors built without an SCObject parent, such as
		/// the macro executor created in MacroFunctionExecute.
		/// </summary>
		public SCObject ParentObject;
		/// <summary>
		/// When both parents are set, the system variable takes over as ReturnEventSender for
		/// awaited responses in ExecuteEvent. Most getters write to both parents independently.
		/// </summary>
		public SCSystemVariable ParentSystemVariable;
		/// <summary>
		/// The triggers this run was started for. An event runs only when its own Trigger value
		/// appears in this array; OnSpecialValue events with an object parent are the exception and
		/// are matched against the parent's value instead.
		/// </summary>
		public EventTrigger[] Triggers;
		/// <summary>
		/// Set true by Start and set false by Stop and at the end of Work. It is a plain field
		/// without synchronisation, so readers on other threads see it as a hint only.
		/// </summary>
		public bool IsRunning;

		/// <summary>
		/// These delegate types and their instances exist so that work which must run on the UI
		/// thread can be queued with BeginInvoke on SCDesigner.App. BeginInvoke needs a delegate
		/// instance whose signature matches the object array that is passed with it.
		/// </summary>
		delegate void SetObjectProperty(int ObjectId, int ObjectProperty, object ObjectValue);
		SetObjectProperty SetObjectPropertyDelegate;
		delegate void FaderIncrement(int object_id, int step);
		FaderIncrement FaderIncrementDelegate;
		delegate void FaderDecrement(int object_id, int step);
		FaderDecrement FaderDecrementDelegate;
		delegate void PageJump(int index, bool ForceAllowAccess, bool is_remote_index);
		PageJump PageJumpDelegate;
		delegate void ObjectVisible(int object_id, bool visible);
		ObjectVisible ObjectVisibleDelegate;
		delegate void TimerStatus(int timer_id, bool enabled);
		TimerStatus TimerStatusDelegate;

		/// <summary>
		/// Collects one Indic_Red or Indic_Grey entry per indicator-type result within a single
		/// Work run. FinalizeIndicatorStatusUpdate combines the entries into one indicator state by
		/// the parent's link mode and then resets the list to empty.
		/// </summary>
		int[] TemporaryIndicatorStatus = new int[0];
		/// <summary>
		/// Builds an executor without a parent. Getter commands have nowhere to write, so their
		/// results are dropped; commands that send, jump or change other objects still run.
		/// </summary>
		public SCEventExecutor(SCEvent[] Events, EventTrigger[] Triggers) {
			this.Events = Events;
			this.Triggers = Triggers;
			IsRunning = false;
			InitializeDelegates();
		}
		/// <summary>
		/// Builds an executor for a screen object, so getters can update it and fader, switch and
		/// channel-state commands can read its Value and Status.
		/// </summary>
		public SCEventExecutor(SCEvent[] Events, SCObject Parent, EventTrigger[] Triggers) {
			this.Events = Events;
			this.ParentObject = Parent;
			this.Triggers = Triggers;
			IsRunning = false;
			InitializeDelegates();
		}
		/// <summary>
		/// Builds an executor for a system variable, so getters write their result into the
		/// variable's Value.
		/// </summary>
		public SCEventExecutor(SCEvent[] Events, SCSystemVariable Parent, EventTrigger[] Triggers) {
			this.Events = Events;
			this.ParentSystemVariable = Parent;
			this.Triggers = Triggers;
			IsRunning = false;
			InitializeDelegates();
		}
		/// <summary>
		/// Works out which parent was passed by comparing exact runtime types. An instance of a
		/// class derived from SCObject or SCSystemVariable matches neither check and leaves both
		/// parent fields null; a null Parent does the same.
		/// </summary>
		public SCEventExecutor(SCEvent[] Events, object Parent, EventTrigger[] Triggers) {
			this.Events = Events;
			if (Parent != null) {
				if (Parent.GetType() == typeof(SCSystemVariable)) {
					this.ParentSystemVariable = (SCSystemVariable)Parent;
				}
				if (Parent.GetType() == typeof(SCObject)) {
					this.ParentObject = (SCObject)Parent;
				}
			}
			this.Triggers = Triggers;
			IsRunning = false;
			InitializeDelegates();
		}
		/// <summary>
		/// Every constructor calls this. The delegates are bound to this instance, so code queued
		/// on the UI thread still sees this executor's ParentObject: PageJumpMethod resets the
		/// parent's status and SetObjectPropertyMethod checks whether the parent is a keyboard.
		/// </summary>
		void InitializeDelegates() {
			SetObjectPropertyDelegate = new SetObjectProperty(SetObjectPropertyMethod);
			FaderIncrementDelegate = new FaderIncrement(FaderIncrementMethod);
			FaderDecrementDelegate = new FaderDecrement(FaderDecrementMethod);
			PageJumpDelegate = new PageJump(PageJumpMethod);
			ObjectVisibleDelegate = new ObjectVisible(ObjectVisibleMethod);
			TimerStatusDelegate = new TimerStatus(TimerStatusMethod);
		}
		/// <summary>
		/// IsRunning is set before the empty-list check. With a null or empty Events array no work
		/// is started at all.
		/// </summary>
		public void Start(bool new_thread) {
			IsRunning = true;
			if (Events != null && Events.Length > 0) {
				if (new_thread) {
					// The worker thread runs at BelowNormal priority so that long event lists,
					// including sleep commands, are less likely to compete with the UI thread.
					Thread = new System.Threading.Thread(Work);
					Thread.Priority = ThreadPriority.BelowNormal;
					Thread.Start();
				} else {
					// Inline execution blocks the caller until every event has run;
					// MacroFunctionExecute relies on this so the nested executor has finished
					// before its using block disposes it.
					Work();
				}
			}
		}
		/// <summary>
		/// Can be called from another thread while Work is running. It marks the run as finished,
		/// aborts the worker thread and re-enables the parent object.
		/// </summary>
		public void Stop() {
			IsRunning = false;
			if (Thread != null) {
				try {
					// Thread.Abort raises ThreadAbortException inside Work. Any failure from the
					// abort call itself is ignored so that the parent still gets re-enabled below.
					Thread.Abort();
				} catch (Exception) { }
				Thread = null;
			}
			if (ParentObject != null) {
				// Needed because an aborted Work may never reach its own re-enable step at the end
				// of the run.
				ParentObject.Enabled = true;
			}
		}
		/// <summary>
		/// Runs once per Start. It disables the parent's event execution for click-triggered runs,
		/// executes the matching enabled events in order, reports each failure by event name,
		/// combines indicator results and re-enables the parent.
		/// </summary>
		void Work() {
			// Serialises runs on the same executor, so TemporaryIndicatorStatus and the parameter
			// restore in ExecuteEvent are not shared by two runs at once.
			lock (this) {
				// Clears results left from an earlier run so that only this run's readings are
				// combined at the end.
				TemporaryIndicatorStatus = new int[0];
				// For OnClick runs the parent's EventExecutionDisabledDelegate is queued on its UI
				// thread with true and later with false, blocking further clicks while the list
				// executes. Errors from BeginInvoke, such as a disposed control, are ignored.
				if (ParentObject != null && Array.IndexOf<EventTrigger>(Triggers, EventTrigger.OnClick) > -1) {
					try {
						ParentObject.BeginInvoke(ParentObject.EventExecutionDisabledDelegate, new object[] { true });
					} catch (Exception) { }
				}
				// Holds the name of the most recent enabled event, so both the inner and the outer
				// error handler can say which event failed.
				string event_name = "";
				try {
					for (int i = 0; i < Events.Length; i++) {
						try {
							if (Events[i].Enabled) {
								event_name = Events[i].Name;
								// An OnSpecialValue event with an object parent runs only when its
								// SpecialValueTrigger equals the parent's current Value. For
								// example, with a fader at 50 an event with SpecialValueTrigger 50
								// runs and one with 40 is skipped. The Triggers array is not
								// consulted in this case.
								if (ParentObject != null && Events[i].Trigger == (int)EventTrigger.OnSpecialValue) {
									if (Events[i].SpecialValueTrigger == ParentObject.Value) {
										ExecuteEvent(Events[i]);
									} else {
										continue;
									}
								} else if (Array.IndexOf<EventTrigger>(Triggers, (EventTrigger)Events[i].Trigger) > -1) {
									// Every other event runs when its Trigger, cast to
									// EventTrigger, is present in the Triggers array this run was
									// started with.
									ExecuteEvent(Events[i]);
								}
							}
						} catch (System.Threading.ThreadAbortException) {
						} catch (Exception e) {
							// A failed event is reported with its name and message, and the loop
							// continues with the next event. Without an object parent the failure
							// passes without a report.
							if (ParentObject != null) {
								ParentObject.EventErrorOccurred(event_name, e.Message);
							}
						}
					}
				} catch (System.Threading.ThreadAbortException) { } catch (Exception e) {
					// Catches failures outside a single event, for example a null Events array.
					// The ThreadAbortException catches above swallow nothing for good, because the
					// runtime raises that exception again at the end of each catch block.
					if (ParentObject != null) {
						ParentObject.EventErrorOccurred(event_name, e.Message);
					}
				}
				// Must run after the loop, because the And and Or modes need every indicator
				// result of this run before the indicator can be set.
				FinalizeIndicatorStatusUpdate();
				try {
					// Mirrors the disable step at the start of the run, so a click-triggered
					// parent accepts clicks again.
					if (ParentObject != null && Array.IndexOf<EventTrigger>(Triggers, EventTrigger.OnClick) > -1) {
						ParentObject.BeginInvoke(ParentObject.EventExecutionDisabledDelegate, new object[] { false });
					}
				} catch (Exception) { }
				// Marks the run as finished only after indicator finalisation and re-enabling are
				// done.
				IsRunning = false;
			}
		}
		/// <summary>
		/// Turns the collected indicator results into a single IndicatorStatus on the parent and
		/// then empties the list. It does nothing when there is no object parent or no result was
		/// gathered; the cast assumes the parent is an SCIndicator.
		/// </summary>
		void FinalizeIndicatorStatusUpdate() {
			if (ParentObject != null && TemporaryIndicatorStatus != null && TemporaryIndicatorStatus.Length > 0) {
				// The parent's ObjectEventLinkMode decides how several results from one run
				// combine. Any mode other than None, And and Or leaves the indicator unchanged.
				switch (ParentObject.ObjectEventLinkMode) {
					// None keeps the last result. For example, entries [Indic_Red, Indic_Grey]
					// give Indic_Grey.
					case ObjectEventLinkMode.None:
						if (TemporaryIndicatorStatus.Length > 0) {
							((SCIndicator)ParentObject).IndicatorStatus = TemporaryIndicatorStatus[TemporaryIndicatorStatus.Length - 1];
						}
						break;
					// And gives Indic_Red only when every entry is Indic_Red. [Red, Red, Red]
					// counts 3 of 3 and gives Red; [Red, Grey, Red] stops counting at the Grey
					// entry with a count of 1 and gives Grey.
					case ObjectEventLinkMode.And:
						int num_indicator_ok = 0;
						for (int i = 0; i < TemporaryIndicatorStatus.Length; i++) {
							if (TemporaryIndicatorStatus[i] != (int)SCIndicatorStatus.Indic_Red) {
								break;
							} else {
								num_indicator_ok++;
							}
						}
						if (num_indicator_ok == TemporaryIndicatorStatus.Length) {
							((SCIndicator)ParentObject).IndicatorStatus = (int)SCIndicatorStatus.Indic_Red;
						} else {
							((SCIndicator)ParentObject).IndicatorStatus = (int)SCIndicatorStatus.Indic_Grey;
						}
						break;
					// Or gives Indic_Red when at least one entry is Indic_Red. [Grey, Red] finds
					// Red at index 1 and stops; [Grey, Grey] leaves the counter at 0 and the
					// indicator is set to Grey.
					case ObjectEventLinkMode.Or:
						//only one OK? --> ok
						int num_6_it = 0;
						for (int i = 0; i < TemporaryIndicatorStatus.Length; i++) {
							if (TemporaryIndicatorStatus[i] == (int)SCIndicatorStatus.Indic_Red) {
								((SCIndicator)ParentObject).IndicatorStatus = (int)SCIndicatorStatus.Indic_Red;
								num_6_it++;
								break;
							}
						}
						if (num_6_it == 0) {
							((SCIndicator)ParentObject).IndicatorStatus = (int)SCIndicatorStatus.Indic_Grey;
						}
						break;
				}
			}
			// Reset in every case, including when nothing was applied, so entries never carry over
			// into the next run.
			TemporaryIndicatorStatus = new int[0];
		}
		/// <summary>
		/// Runs a single event, and calls itself for the macro sub-events of some protocols.
		/// Placeholders are filled into the event's own Parameter array for the duration of the
		/// call, and the original values are put back on success and on failure. Exceptions go up
		/// to Work, which reports them.
		/// </summary>
		void ExecuteEvent(SCEvent evt) {
			/*
			 * get parameter copy
			 */
			SCParameter[] org_params = null;
			// Deep copies of the parameters are taken before parsing, because
			// ParseAllEventParametersAndValue overwrites evt.Parameter in place. Without the
			// copies the first run would destroy the "%" templates for every later run.
			if (evt.Parameter != null && evt.Parameter.Length > 0) {
				org_params = new SCParameter[evt.Parameter.Length];
				for (int i = 0; i < org_params.Length; i++) {
					org_params[i] = evt.Parameter[i].Clone();
				}
				// Parsing happens only when there are parameters; an event with no parameters
				// keeps org_params null and skips the restore.
				ParseAllEventParametersAndValue(evt);
			}
			try {
				// A TCP connection with ReconnectBeforeEachEvent is stopped and started before
				// every event that uses it, so each command goes out on a fresh socket.
				if (ParentProject.Connections[evt.ConnectionIndex].SocketType == DeviceSocketType.TCP && ParentProject.Connections[evt.ConnectionIndex].ReconnectBeforeEachEvent) {
					ParentProject.Connections[evt.ConnectionIndex].Stop();
					ParentProject.Connections[evt.ConnectionIndex].Start();
					// The 500 ms pause gives the new socket time to connect before the command is
					// sent.
					Thread.Sleep(500);
				}
				//Device protocol is WingsPlatinum -----------------------------------------
				if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.WingsPlatinum
					|| SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCMaster16
					|| SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCMaster4 ||
					SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCMasterLite) {
					//Process get requests before the connection
					if (evt.Type == EventType.Get) {
						// Get events on these protocols do not send anything. Each command code
						// reads state that the protocol object already holds (status, version,
						// locator, timeline, slave data, last error, loop flag) and writes it into
						// the parent. A code not listed here does nothing.
						switch (evt.Value[0]) {
							case 76:
								GetWingsApplicationStatus(evt.ConnectionIndex);
								break;
							case 86:
								GetWingsApplicationVersion(evt.ConnectionIndex);
								break;
							case 88:
								GetCurrentLocatorPosition(evt.ConnectionIndex);
								break;
							case 89:
								GetCurrentTimeline(evt.ConnectionIndex);
								break;
							case 90:
								// Parameter[0].Value contains the Index of the slave
								GetSlaveName(evt.ConnectionIndex, Int64.Parse("" + evt.Parameter[0].Value));
								break;
							case 91:
								// Parameter[0].Value contains the Index of the slave
								GetSlaveIP(evt.ConnectionIndex, Int64.Parse("" + evt.Parameter[0].Value));
								break;
							case 92:
								// Parameter[0].Value contains the Index of the slave
								GetSlaveStatus(evt.ConnectionIndex, Int64.Parse("" + evt.Parameter[0].Value));
								break;
							case 84:
								GetLastErrorOrWarning(evt.ConnectionIndex);
								break;
							case 87:
								GetLoopEnabled(evt.ConnectionIndex);
								break;
						}
					} else {
						// these commands may not be sent by the connection
						bool do_send = true;
						switch (evt.Value[0]) {
							// Codes 1 and 60 first stop timeline loops and the running playlist on
							// the Wings player, when a player is attached, and are then sent like
							// any other command.
							case 1:
							case 60:
								if (ParentProject != null && ParentProject.ParentWP != null) {
									AbortTimelineLoopsAndPlaylistPlayback(evt.ConnectionIndex);
								}
								break;
							// Code 85 only sets the protocol's LoopCurrentTimeline flag from the
							// first parameter (1 means on) and is not sent to the device.
							case 85:
								LoopEnable(evt.ConnectionIndex, int.Parse("" + evt.Parameter[0].Value));
								do_send = false;
								break;
						}
						if (do_send) {
							// ProcessValue builds the outgoing bytes from the value template, the
							// parsed parameters and the parent's Value, using 0 when there is no
							// object parent.
							byte[] value = SCDesigner.App.ValueProcessor.ProcessValue(evt.Value, evt.Parameter, ParentObject != null ? ParentObject.Value : 0); //wings commands
							// Connection indexes outside the project's list are skipped silently
							// at this point, so nothing is sent.
							if (evt.ConnectionIndex >= 0 && evt.ConnectionIndex < SCDesigner.Project.Connections.Length) {
								// For fader and audio channel link commands, bytes 3 and 4 of the
								// frame are replaced with the parent object's current value, and
								// byte 2 selects which shared fader or channel slot is updated.
								if (value[0] == SCWings.FaderLink.Value[0] || value[0] == SCWings.AudioChannelLink.Value[0]) {
									float new_value = ParentObject.Value;
									if (value[0] == SCWings.AudioChannelLink.Value[0]) {
										// Audio channels go through a power curve. The divisor
										// 32767 / 32767^0.4 is about 512, so the result is (v /
										// 512)^2.5 clamped to 0..32767. For example, v = 16384
										// gives 32^2.5 ≈ 5793, and v = 32767 gives 64^2.5 = 32768,
										// which is clamped to 32767.
										new_value = (float)Math.Pow(new_value / (32767 / Math.Pow(32767, 0.4)), 2.5);
										new_value = Math.Max(0, new_value);
										new_value = Math.Min(32767, new_value);
									}
									// The value is truncated to int and converted to a 16-bit
									// integer; BitConverter gives the bytes in the machine's byte
									// order, which is low byte first on little-endian hosts.
									// Convert.ToInt16 throws for values outside -32768..32767, and
									// Work reports that as an event error.
									byte[] fader_value = BitConverter.GetBytes(Convert.ToInt16((int)new_value));
									value[3] = fader_value[0];
									value[4] = fader_value[1];
									if (value[0] == SCWings.FaderLink.Value[0]) {
										// The shared value table is updated with the parent as the
										// source, so other controls linked to the same fader slot
										// can follow this change.
										SCDesigner.FaderValues[value[2]].SetValue(ParentObject.Value, ParentObject);
									} else {
										SCDesigner.AudioChannelValues[value[2]].SetValue(ParentObject.Value, ParentObject);
									}
								} else if (value[0] == SCWings.SwitchLink.Value[0]) {
									// Byte 3 of a switch link frame comes from the parent's status
									// before the mouse entered: Normal sends 0 and MouseDown sends
									// 1. Any other status keeps the byte that ProcessValue
									// produced.
									switch (ParentObject.StatusBeforeMouseEnter) {
										case ObjectStatus.Normal:
											value[3] = 0;
											break;
										case ObjectStatus.MouseDown:
											value[3] = 1;
											break;
									}
									// The shared switch table is fed from byte 3 of the
									// unprocessed template (evt.Value), not from the frame that is
									// actually sent.
									SCDesigner.SwitchValues[value[2]].SetValue(evt.Value[3], ParentObject);
								}
								// The frame reference is dropped straight after sending so the
								// array is not kept alive by this method.
								SCDesigner.Project.Connections[evt.ConnectionIndex].Send(value);
								value = null;
							}
						}
					}
					//Device protocol is OwnDevice -----------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.OwnDevice) {
					// An OwnDevice connection with no socket type acts as a local command set.
					// Value[0] selects an action inside the application or on the host PC instead
					// of a device telegram, and code 255 opens a second table keyed on Value[1].
					if (SCDesigner.Project.Connections[evt.ConnectionIndex].SocketType == DeviceSocketType.None) {
						//Local event, do not send to devices
						byte event_type = evt.Value[0];
						// Many cases unbox parameter values directly with (int) or (string); if
						// the stored type does not match, the cast throws and Work reports the
						// event as failed.
						switch (event_type) {
							case 149:
								WakeOnLan(evt.Parameter);
								break;
							case 150:
								GetConnectionState(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 151:
								// Object-Id, Object-Property, Value / Object-Id, Object-Property, SystemVariable
								if (ParentObject != null) {
									// For fader parents, when the property index parameter is "0"
									// the value parameter is overwritten with the fader's current
									// value, so the target property follows the fader. The
									// overwrite lands in the parsed copy, which the restore at the
									// end of ExecuteEvent undoes.
									if (ParentObject.Type == ObjectType.FaderHorizontal ||
										ParentObject.Type == ObjectType.FaderVertical) {
										if (evt.Parameter.Length > 2 && evt.Parameter[1].Value.ToString().Equals("0")) {
											evt.Parameter[2].Value = "" + ParentObject.Value;
										}
									}
								}
								// Setting another object's property is queued on the UI thread,
								// because SetObjectPropertyMethod changes and repaints a control.
								SCDesigner.App.BeginInvoke(SetObjectPropertyDelegate, new object[] { int.Parse("" + evt.Parameter[0].Value), int.Parse("" + evt.Parameter[1].Value), evt.Parameter[2].Value });
								break;
							case 152:
								// Pagenumber / Pagename
								SCDesigner.App.BeginInvoke(PageJumpDelegate, new object[] { int.Parse("" + evt.Parameter[0].Value), false, false });
								break;
							case 170:
								GetBatteryState();
								break;
							case 160:
								GetWirelessStrength();
								break;
							case 161:
								SetLEDState(int.Parse("" + evt.Parameter[0].Value), int.Parse("" + evt.Parameter[1].Value));
								break;
							case 162:
								Vibrate(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 163:
								ConnectAll();
								break;
							case 164:
								DisconnectAll();
								break;
							case 165:
								ReconnectAll();
								break;
							case 166:
								GetMemoryUsage();
								break;
							case 167:
								GetMacAddress();
								break;
							case 168:
								GetWlanAdapterStatus();
								break;
							case 169:
								GetWatchdogStatus();
								break;
							case 171:
								SetBacklight(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 172:
								SetVolume(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 173:
								GetControlServerStatus();
								break;
							case 174:
								GetLocalIP();
								break;
							case 175:
								GetControlServerIP();
								break;
							case 176:
								GetControlServerName();
								break;
							case 177:
								SetScreenOrientation(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 178:
								SetFullscreenStatus(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 188:
								// Fader steps are queued on the UI thread; the first parameter is
								// the target object id and the second is the step size.
								SCDesigner.App.BeginInvoke(FaderIncrementDelegate, new object[] { int.Parse("" + evt.Parameter[0].Value), int.Parse("" + evt.Parameter[1].Value) });
								break;
							case 189:
								SCDesigner.App.BeginInvoke(FaderDecrementDelegate, new object[] { int.Parse("" + evt.Parameter[0].Value), int.Parse("" + evt.Parameter[1].Value) });
								break;
							case 190:
								// Blocks the executing thread for the given number of
								// milliseconds, which delays every later event in the same list.
								// On an inline run this blocks the caller of Start as well.
								Thread.Sleep(int.Parse("" + evt.Parameter[0].Value));
								break;
							case 191:
								PlayAudioFromString(evt);
								break;
							case 194:
								// The first parameter is a format template; GetDateTime replaces
								// its "%" codes with parts of the current time and reports the
								// result.
								GetDateTime("" + evt.Parameter[0].Value);
								break;
							case 195:
								RunLocalFile("" + evt.Parameter[0].Value);
								break;
							case 196:
								TimerEnable((int)evt.Parameter[0].Value);
								break;
							case 197:
								TimerDisable((int)evt.Parameter[0].Value);
								break;
							case 198:
								// Calls this class's own MessageBox method, not the Windows Forms
								// one, so the text is run through ParseString first.
								MessageBox((string)evt.Parameter[0].Value);
								break;
							case 199:
								ButtonExecute((int)evt.Parameter[0].Value);
								break;
							case 200:
								// Starts the program given in the first parameter, with the second
								// parameter as its argument string.
								Process.Start("" + evt.Parameter[0].Value, "" + evt.Parameter[1].Value);
								break;
							case 201:
								ObjectEnable((int)evt.Parameter[0].Value, true);
								break;
							case 208:
								ObjectEnable((int)evt.Parameter[0].Value, false);
								break;
							case 209:
								// The variable name in parameter 0 is kept unparsed by
								// ParseAllEventParametersAndValue (code 209 is excluded there);
								// the value in parameter 1 is parsed inside AssignSystemVariable
								// instead.
								AssignSystemVariable((string)evt.Parameter[0].Value, evt.Parameter[1].Value);
								break;
							case 210:
								GetMulticastDevices();
								break;
							case 211:
								GetSystemVariable((string)evt.Parameter[0].Value);
								break;
							case 212:
								GetObjectValue((int)evt.Parameter[0].Value);
								break;
							case 213:
								// Jumps back to the page recorded in SCDesigner.LastPageIndex.
								SCDesigner.App.BeginInvoke(PageJumpDelegate, new object[] { SCDesigner.LastPageIndex, false, false });
								break;
							case 214:
								SCDesigner.App.BeginInvoke(ObjectVisibleDelegate, new object[] { (int)evt.Parameter[0].Value, true });
								break;
							case 215:
								SCDesigner.App.BeginInvoke(ObjectVisibleDelegate, new object[] { (int)evt.Parameter[0].Value, false });
								break;
							case 216:
								ControlServerConnect((string)evt.Parameter[0].Value, (int)evt.Parameter[1].Value);
								break;
							case 217:
								ControlServerDisconnect();
								break;
							case 218:
								ConnectionConnect((int)evt.Parameter[0].Value);
								break;
							case 219:
								ConnectionDisconnect((int)evt.Parameter[0].Value);
								break;
							case 220:
								ConnectionReconnect((int)evt.Parameter[0].Value);
								break;
							case 221:
								ClearOverlayDrawing((int)evt.Parameter[0].Value);
								break;
							case 222:
								GetLastReceivedString((int)evt.Parameter[0].Value);
								break;
							case 223:
								GetLANAdapterStatus();
								break;
							case 224:
								WebBrowserSetURL((int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value);
								break;
							case 225:
								WebBrowserForward((int)evt.Parameter[0].Value);
								break;
							case 226:
								WebBrowserBack((int)evt.Parameter[0].Value);
								break;
							case 227:
								WebBrowserStop((int)evt.Parameter[0].Value);
								break;
							case 228:
								WebBrowserRefresh((int)evt.Parameter[0].Value);
								break;
							case 229:
								// Re-enables calendar-driven execution without restarting the
								// current appointment; CalendarReactivate (code 252) also restarts
								// it.
								ParentProject.CalendarExecutionEnabled = true;
								break;
							case 230:
								// Disabling also drops the current start appointment, so the
								// appointment getters report empty text afterwards.
								ParentProject.CalendarExecutionEnabled = false;
								ParentProject.CurrentStartAppointment = null;
								break;
							case 231:
								GetCalendarExecutionStatus();
								break;
							case 232:
								PlaylistPlay((string)evt.Parameter[0].Value);
								break;
							case 233:
								PlaylistStop();
								break;
							case 240:
								GetPlaylistPlayingStatus();
								break;
							case 241:
								GetPlaylistPlayingName();
								break;
							case 242:
								DeleteSelectedCalendarItem();
								break;
							case 243:
								TimelinePlay((string)evt.Parameter[0].Value);
								break;
							case 244:
								PlaylistRestart();
								break;
							case 245:
								PlaylistNext();
								break;
							case 246:
								PlaylistPrev();
								break;
							case 247:
								WingsAppointmentStop();
								break;
							case 248:
								try {
									// The third parameter selects append (non-zero) or overwrite
									// (0). Any exception from this first call, a parse failure of
									// the third parameter or a failure while writing, leads to a
									// second call with 0, which overwrites the file.
									SaveTextfieldContent((int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, int.Parse("" + evt.Parameter[2].Value));
								} catch (Exception) { SaveTextfieldContent((int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, 0); }
								break;
							case 249:
								GetCurrentAppointmentName();
								break;
							case 250:
								GetCurrentAppointmentStart();
								break;
							case 251:
								GetCurrentAppointmentEnd();
								break;
							case 252:
								CalendarReactivate();
								break;
							case 253:
								GetChart12HourMin((int)evt.Parameter[0].Value);
								break;
							case 254:
								GetChart12HourMax((int)evt.Parameter[0].Value);
								break;
							case 255:
								// Code 255 is an escape into the SCInternalCommands table, so the
								// sub-command is read from the second value byte. Unknown
								// sub-codes do nothing.
								switch (evt.Value[1]) {
									case (byte)SCInternalCommands.GetChart24HourMin:
										GetChart24HourMin((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.GetChart24HourMax:
										GetChart24HourMax((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.GetChartWeekMin:
										GetChartWeekMin((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.GetChartWeekMax:
										GetChartWeekMax((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.MacroFunctionExecute:
										// The macro index comes from the first parameter;
										// MacroFunctionExecute runs that macro synchronously
										// before the next event of this list.
										MacroFunctionExecute((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.LoadImageToObject:
										LoadImageToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value);
										break;
									case (byte)SCInternalCommands.LoadTextToObject:
										LoadTextToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value);
										break;
									case (byte)SCInternalCommands.LoadVideoToObject:
										// The third parameter is 1 for a looping video and any
										// other value for a single play.
										LoadVideoToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value, (int)evt.Parameter[2].Value);
										break;
									case (byte)SCInternalCommands.LoadQuickTimeToObject:
										LoadQuickTimeToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value, (int)evt.Parameter[2].Value);
										break;
									case (byte)SCInternalCommands.VideoPlay:
										VideoPlay((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.VideoPause:
										VideoPause((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.VideoStop:
										VideoStop((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.LoadImageFolderToObject:
										LoadImageFolderToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value);
										break;
									case (byte)SCInternalCommands.ScreensaverEnable:
										ScreensaverEnable((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.GetScreensaverEnabled:
										GetScreensaverEnabled();
										break;
									case (byte)SCInternalCommands.DigitalSignageAdmin:
										DigitalSignageAdmin();
										break;
									case (byte)SCInternalCommands.NextElement:
										VideoNext((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.PreviousElement:
										VideoPrevious((int)evt.Parameter[0].Value);
										break;
									case (byte)SCInternalCommands.UPnPAdmin:
										UPnPAdmin();
										break;
									case (byte)SCInternalCommands.LoadPlaylistToObject:
										LoadPlaylistToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value, (int)evt.Parameter[2].Value);
										break;
									case (byte)SCInternalCommands.LoadPDFToObject:
										LoadPDFToObject((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value, (int)evt.Parameter[2].Value);
										break;
									case (byte)SCInternalCommands.VolumeDecrease:
										VolumeDecrease(int.Parse("" + evt.Parameter[0].Value), int.Parse("" + evt.Parameter[1].Value));
										break;
									case (byte)SCInternalCommands.VolumeIncrease:
										VolumeIncrease(int.Parse("" + evt.Parameter[0].Value), int.Parse("" + evt.Parameter[1].Value));
										break;
									case (byte)SCInternalCommands.LoadLiveVideoToObject:
										LoadLiveVideoToObject(int.Parse("" + evt.Parameter[0].Value));
										break;
								}
								break;
						}
					}
					//Device protocol is Logic ---------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.Logic) {
					switch (evt.Value[0]) {
						case 0:
							// The result variable is looked up by the name in parameter 3, which
							// the placeholder parser leaves as a name. The current page is redrawn
							// afterwards so controls that show the variable update.
							SCLogic.PerformMathematicalOPeration((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value, (string)evt.Parameter[2].Value, ParentProject.FindSystemVariable((string)evt.Parameter[3].Value));
							ParentProject.UpdateCurrentPage(ParentObject);
							break;
						case 1:
							// The If clause gets the event's MakroEvents, so it decides whether
							// those sub-events run.
							SCLogic.PerformIfClause((int)evt.Parameter[0].Value, (string)evt.Parameter[1].Value, (string)evt.Parameter[2].Value, evt.MakroEvents);
							break;
						case 2:
							// Substring takes the source text, a start and a length, and writes
							// into the variable named by parameter 3, which is left unparsed.
							SCLogic.PerformSubstring("" + evt.Parameter[0].Value, int.Parse("" + evt.Parameter[1].Value), int.Parse("" + evt.Parameter[2].Value), ParentProject.FindSystemVariable((string)evt.Parameter[3].Value));
							break;
						case 3:
							// Leading zero padding writes into the variable named by parameter 2,
							// which is likewise excluded from placeholder parsing.
							SCLogic.PerformAddLeadingZero("" + evt.Parameter[0].Value, int.Parse("" + evt.Parameter[1].Value), ParentProject.FindSystemVariable((string)evt.Parameter[2].Value));
							break;
					}
					//Device protocol is RSS-Feed ---------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.RSSFeed) {
					switch (evt.Value[0]) {
						// Each RSS command reads from the feed object behind this connection and
						// writes into the parent; the first parameter is passed as the item offset
						// or as the maximum count.
						case (byte)SCRSSFeedCommands.GetNextRSSItemHeadline:
							GetNextRSSItemHeadline(evt.ConnectionIndex, (int)evt.Parameter[0].Value);
							break;
						case (byte)SCRSSFeedCommands.GetNextRSSItemText:
							GetNextRSSItemText(evt.ConnectionIndex, (int)evt.Parameter[0].Value);
							break;
						case (byte)SCRSSFeedCommands.GetNextRSSItemImage:
							GetNextRSSItemImage(evt.ConnectionIndex, (int)evt.Parameter[0].Value);
							break;
						case (byte)SCRSSFeedCommands.GetAllHeadlines:
							GetAllRSSHeadlines(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value);
							break;
					}
					//Device protocol is Outlook Calendar  ---------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.OutlookCalendar) {
					switch (evt.Value[0]) {
						case (byte)SCOutlookCommands.CurrentAppointmentName:
							// Every Outlook command passes the same four parameters to the
							// protocol's GetCurrentAppointment; they differ only in which field of
							// the appointment is reported.
							GetCurrentOutlookAppointmentName(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentStatus:
							GetCurrentOutlookAppointmentStatus(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentImage:
							GetCurrentOutlookAppointmentImage(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentText:
							GetCurrentOutlookAppointmentText(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentStartDate:
							GetCurrentOutlookAppointmentDateStart(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentEndDate:
							GetCurrentOutlookAppointmentDateEnd(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentAttendees:
							GetCurrentOutlookAppointmentAttendees(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentActive:
							GetCurrentOutlookAppointmentActive(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentStartTime:
							GetCurrentOutlookAppointmentTimeStart(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentEndTime:
							GetCurrentOutlookAppointmentTimeEnd(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.CurrentAppointmentLocation:
							GetCurrentOutlookAppointmentLocation(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
						case (byte)SCOutlookCommands.AppointmentStartTimeRelative:
							GetCurrentOutlookAppointmentTimeStartRelative(evt.ConnectionIndex, (int)evt.Parameter[0].Value, "" + evt.Parameter[1].Value, (int)evt.Parameter[2].Value, (int)evt.Parameter[3].Value);
							break;
					}
					//Device protocol is EIB N146  ---------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.EIBN146) {
					// EIB commands run only on a connected link with at least one parameter;
					// otherwise the event does nothing and raises no error.
					if (ParentProject.Connections[evt.ConnectionIndex].Connected && evt.Parameter != null && evt.Parameter.Length > 0) {
						byte event_type = evt.Value[0];
						switch (event_type) {
							case (byte)SCEIBCommands.WriteGroupAddress:
								// Parameters are the group address, the value type code (see
								// GroupAddressWrite) and the value text. The connection's protocol
								// object is cast to the N146 protocol type.
								GroupAddressWrite((SCDeviceProtocolSiemensN146)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, (string)evt.Parameter[2].Value);
								break;
							case (byte)SCEIBCommands.ReadGroupAddress:
								GroupAddressRead((SCDeviceProtocolSiemensN146)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value);
								break;
							case (byte)SCEIBCommands.GetChannelState:
								// Channel state mirrors the parent onto the bus. It runs when
								// there are fewer than three parameters or when the third one
								// equals 1, and writes nothing for parent types other than faders
								// and buttons.
								if (ParentObject != null && (evt.Parameter.Length < 3 || (int)evt.Parameter[2].Value == 1)) {
									//different treatment depending on object type
									switch (ParentObject.Type) {
										case ObjectType.FaderVertical:
										case ObjectType.FaderHorizontal:
											// A fader writes its current Value as text, for
											// example "37".
											GroupAddressWrite((SCDeviceProtocolSiemensN146)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "" + ParentObject.Value);
											break;
										case ObjectType.Button:
											// A button writes "1" while it is pressed (status
											// MouseDown) and "0" in any other status.
											if (((SCButton)ParentObject).Status == ObjectStatus.MouseDown) {
												GroupAddressWrite((SCDeviceProtocolSiemensN146)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "1");
											} else {
												GroupAddressWrite((SCDeviceProtocolSiemensN146)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "0");
											}
											break;
									}
								}
								break;
						}
					}
					//Device protocol is EIB N148 -------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.EIBN148) {
					// Same as the N146 branch, but with the N148 protocol type and the N148
					// GroupAddressWrite and GroupAddressRead overloads, which build a different
					// frame class.
					if (ParentProject.Connections[evt.ConnectionIndex].Connected && evt.Parameter != null && evt.Parameter.Length > 0) {
						byte event_type = evt.Value[0];
						switch (event_type) {
							case (byte)SCEIBCommands.WriteGroupAddress:
								GroupAddressWrite((SCDeviceProtocolSiemensN148)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, (string)evt.Parameter[2].Value);
								break;
							case (byte)SCEIBCommands.ReadGroupAddress:
								GroupAddressRead((SCDeviceProtocolSiemensN148)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value);
								break;
							case (byte)SCEIBCommands.GetChannelState:
								if (ParentObject != null && (evt.Parameter.Length < 3 || (int)evt.Parameter[2].Value == 1)) {
									switch (ParentObject.Type) {
										case ObjectType.FaderVertical:
										case ObjectType.FaderHorizontal:
											GroupAddressWrite((SCDeviceProtocolSiemensN148)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "" + ParentObject.Value);
											break;
										case ObjectType.Button:
											if (((SCButton)ParentObject).Status == ObjectStatus.MouseDown) {
												GroupAddressWrite((SCDeviceProtocolSiemensN148)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "1");
											} else {
												GroupAddressWrite((SCDeviceProtocolSiemensN148)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "0");
											}
											break;
									}
								}
								break;
						}
					}
					//Device protocol is ABB-IP-Gateway #####################################
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.ABBIPGateway) {
					// The IP gateway branch also requires a live connection. With parameters it
					// handles EIB commands like the branches above; without parameters it runs
					// macro sub-events or sends the raw value bytes.
					if (ParentProject.Connections[evt.ConnectionIndex].Connected) {
						if (evt.Parameter != null && evt.Parameter.Length > 0) {
							byte event_type = evt.Value[0];
							switch (event_type) {
								case (byte)SCEIBCommands.WriteGroupAddress:
									GroupAddressWrite((SCDeviceProtocolABBIPGateway)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, (string)evt.Parameter[2].Value);
									break;
								case (byte)SCEIBCommands.ReadGroupAddress:
									GroupAddressRead((SCDeviceProtocolABBIPGateway)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value);
									break;
								case (byte)SCEIBCommands.GetChannelState:
									if (ParentObject != null && (evt.Parameter.Length < 3 || (int)evt.Parameter[2].Value == 1)) {
										//different treatment depending on object type
										switch (ParentObject.Type) {
											case ObjectType.FaderVertical:
											case ObjectType.FaderHorizontal:
												GroupAddressWrite((SCDeviceProtocolABBIPGateway)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "" + ParentObject.Value);
												break;
											case ObjectType.Button:
												if (((SCButton)ParentObject).Status == ObjectStatus.MouseDown) {
													GroupAddressWrite((SCDeviceProtocolABBIPGateway)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "1");
												} else {
													GroupAddressWrite((SCDeviceProtocolABBIPGateway)ParentProject.Connections[evt.ConnectionIndex].Connection.DeviceProtocol, (string)evt.Parameter[0].Value, (byte)(int)evt.Parameter[1].Value, "0");
												}
												break;
										}
									}
									break;
							}
						} else {
							// Sub-events run recursively through ExecuteEvent in order; disabled
							// ones are skipped.
							if (evt.MakroEvents != null) {
								try {
									for (int i = 0; i < evt.MakroEvents.Length; i++) {
										if (evt.MakroEvents[i].Enabled) {
											ExecuteEvent(evt.MakroEvents[i]);
										}
									}
								} catch (Exception e) {
									// The exception is wrapped with its message only, and Work
									// reports that message under the outer event's name.
									throw new Exception(e.Message);
								}
							} else {
								// Sends the value template unchanged, without ProcessValue.
								SCDesigner.Project.Connections[evt.ConnectionIndex].Send(evt.Value);
							}
						}
					}
					//Device Raw Protocol ------------------------------------------
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCTouchControlRemote) {
					// Remote panels receive the processed value, which includes the parent
					// object's current Value.
					SCDesigner.Project.Connections[evt.ConnectionIndex].Send(SCDesigner.App.ValueProcessor.ProcessValue(evt.Value, evt.Parameter, ParentObject.Value));
				} else if (SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCLanDMX512InOut ||
					SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCLanRelayOut8 ||
					SCDesigner.Project.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.SCLanSwitchIn) {
					switch (evt.Value[0]) {
						case 162:
							// Codes 162 and 254 report the last received value at the index given
							// by the first parameter, as text, through SetStatus.
							SetStatus("" + ((SCDeviceProtocolSCLan)SCDesigner.Project.Connections[evt.ConnectionIndex].Connection.DeviceProtocol).ReturnValues[int.Parse("" + evt.Parameter[0].Value)]);
							break;
						// Code 255 stores one byte in the protocol's send buffer at the given
						// index and raises DMXValueChanged, so the protocol object can send the
						// changed data; nothing is sent from here directly.
						case 255:
							((SCDeviceProtocolSCLan)SCDesigner.Project.Connections[evt.ConnectionIndex].Connection.DeviceProtocol).SendValues[int.Parse("" + evt.Parameter[0].Value)] = (byte)int.Parse("" + evt.Parameter[1].Value);
							((SCDeviceProtocolSCLan)SCDesigner.Project.Connections[evt.ConnectionIndex].Connection.DeviceProtocol).DMXValueChanged = true;
							break;
						case 254:
							SetStatus("" + ((SCDeviceProtocolSCLan)SCDesigner.Project.Connections[evt.ConnectionIndex].Connection.DeviceProtocol).ReturnValues[int.Parse("" + evt.Parameter[0].Value)]);
							break;
						default:
							// Every other SCLan code is processed and sent, using 0 as the object
							// value when there is no object parent.
							if (ParentObject != null) {
								SCDesigner.Project.Connections[evt.ConnectionIndex].Send(SCDesigner.App.ValueProcessor.ProcessValue(evt.Value, evt.Parameter, ParentObject.Value));
							} else {
								SCDesigner.Project.Connections[evt.ConnectionIndex].Send(SCDesigner.App.ValueProcessor.ProcessValue(evt.Value, evt.Parameter, 0));
							}
							break;
					}
				} else {
					// All remaining protocols are treated as raw byte devices. Macro sub-events
					// run when they are present; otherwise the processed value is sent and any
					// return events are registered.
					if (evt.MakroEvents != null) {
						try {
							for (int i = 0; i < evt.MakroEvents.Length; i++) {
								if (evt.MakroEvents[i].Enabled) {
									ExecuteEvent(evt.MakroEvents[i]);
								}
							}
						} catch (Exception e) {
							throw new Exception(e.Message);
						}
					} else {
						// An event with a null value template sends nothing but can still register
						// return events below.
						if (evt.Value != null) {
							if (ParentObject != null) {
								SCDesigner.Project.Connections[evt.ConnectionIndex].Send(SCDesigner.App.ValueProcessor.ProcessValue(evt.Value, evt.Parameter, ParentObject.Value));
							} else {
								SCDesigner.Project.Connections[evt.ConnectionIndex].Send(SCDesigner.App.ValueProcessor.ProcessValue(evt.Value, evt.Parameter, 0));
							}
							// After sending, the raw protocol trims its list of awaited responses.
							// On other protocol types the cast fails and the step is skipped.
							try {
								((SCDeviceProtocolRaw)SCDesigner.Project.Connections[evt.ConnectionIndex].Connection.DeviceProtocol).CleanUpAwaitedResponsesList();
							} catch (Exception) { }
						}
						
						// A return event is registered in the connection's AwaitedResponses only
						// when it is not already listed, so a repeated command does not queue
						// duplicates. The array returned by SCDesigner.@add replaces the list.
						if (evt.ReturnEventReceive != null && Array.IndexOf<SCEvent>(SCDesigner.Project.Connections[evt.ConnectionIndex].AwaitedResponses, evt.ReturnEventReceive) == -1) {
							SCDesigner.Project.Connections[evt.ConnectionIndex].AwaitedResponses = SCDesigner.@add(SCDesigner.Project.Connections[evt.ConnectionIndex].AwaitedResponses, evt.ReturnEventReceive);
							// The timestamp in ticks records when waiting started.
							evt.ReturnEventReceive.ReturnEventTimestamp = DateTime.Now.Ticks;
							// The expected reply bytes are built from the return event's template
							// with this event's parsed parameters and the parent's value, so a
							// reply can be matched against the command that was just sent.
							evt.ReturnEventReceive.ValueToWaitFor = SCDesigner.App.ValueProcessor.ProcessValue(evt.ReturnEventReceive.Value, evt.Parameter, ParentObject != null ? ParentObject.Value : 0);
							if (ParentObject != null) {
								evt.ReturnEventReceive.ReturnEventSender = ParentObject;
							}
							// Checked after the object parent, so a system variable parent wins
							// when both are set.
							if (ParentSystemVariable != null) {
								evt.ReturnEventReceive.ReturnEventSender = ParentSystemVariable;
							}
							// Copies this event's ReturnEventRet onto the awaited event.
							evt.ReturnEventReceive.ReturnEventRet = evt.ReturnEventRet;
						}
						// Same registration for the return event that is to be executed, with its
						// own timestamp, expected bytes and sender.
						if (evt.ReturnEventExecute != null && Array.IndexOf<SCEvent>(SCDesigner.Project.Connections[evt.ConnectionIndex].AwaitedResponses, evt.ReturnEventExecute) == -1) {
							SCDesigner.Project.Connections[evt.ConnectionIndex].AwaitedResponses = SCDesigner.@add(SCDesigner.Project.Connections[evt.ConnectionIndex].AwaitedResponses, evt.ReturnEventExecute);
							evt.ReturnEventExecute.ReturnEventTimestamp = DateTime.Now.Ticks;
							evt.ReturnEventExecute.ValueToWaitFor = SCDesigner.App.ValueProcessor.ProcessValue(evt.ReturnEventExecute.Value, evt.Parameter, ParentObject != null ? ParentObject.Value : 0);
							if (ParentObject != null) {
								evt.ReturnEventExecute.ReturnEventSender = ParentObject;
							}
							if (ParentSystemVariable != null) {
								evt.ReturnEventExecute.ReturnEventSender = ParentSystemVariable;
							}
							evt.ReturnEventExecute.ReturnEventRet = evt.ReturnEventRet;
						}

					}
				}
				//reset parameter
				if (org_params != null) {
					// Puts the unparsed templates back so the next execution parses them again
					// from scratch.
					evt.Parameter = org_params;
				}
			} catch (Exception e) {
				//reset parameter
				if (org_params != null) {
					// The same restore on the failure path, after which the exception is thrown
					// again so Work can report it.
					evt.Parameter = org_params;
				}
				throw e;
			}
		}
		/// <summary>
		/// Raises the system volume by step tenths of the 0..65535 range and caps it at limit
		/// tenths. For example, with step 1 and limit 10 a volume of 60000 becomes 60000 + 6553 =
		/// 66553, which is capped to 65535.
		/// </summary>
		void VolumeIncrease(int step, int limit) {
			int vol = SCAudioControl.GetVolume();
			vol += ((step * 65535) / 10);
			if (vol > limit * 65535 / 10) {
				vol = limit * 65535 / 10;
			}
			SCAudioControl.SetVolume(vol);
		}
		/// <summary>
		/// Lowers the volume by step tenths with limit as the floor. With step 1 and limit 0 a
		/// volume of 5000 becomes 5000 - 6553 = -1553, which is raised to 0.
		/// </summary>
		void VolumeDecrease(int step, int limit) {
			int vol = SCAudioControl.GetVolume();
			vol -= ((step * 65535) / 10);
			if (vol < limit * 65535 / 10) {
				vol = limit * 65535 / 10;
			}
			SCAudioControl.SetVolume(vol);
		}
		/// <summary>
		/// Loads the image of the feed item at the given offset into the parent image object. It
		/// reloads only when the feed's LastUpdate differs from the image's LastImageCreationTime,
		/// and clears the image on any failure.
		/// </summary>
		void GetNextRSSItemImage(int p, int offset) {
			try {
				SCDeviceProtocolRSSFeed feed = ((SCDeviceProtocolRSSFeed)ParentProject.Connections[p].Connection.DeviceProtocol);
				// Comparing timestamps means a feed that has not changed since the last load does
				// not download again on every trigger.
				if (feed.Connection.Connected && feed.LastUpdate.CompareTo(((SCImage)ParentObject).LastImageCreationTime)!=0) {
					// Only enclosures whose URL ends in one of these image extensions, compared
					// case-insensitively, are loaded. Anything else falls to the throw below and
					// clears the image.
					if (feed.GetCurrentItem(offset).Enclosure != null && (
						feed.GetCurrentItem(offset).Enclosure.ToLower().EndsWith(".jpeg") ||
						feed.GetCurrentItem(offset).Enclosure.ToLower().EndsWith(".jpg") ||
						feed.GetCurrentItem(offset).Enclosure.ToLower().EndsWith(".gif") ||
						feed.GetCurrentItem(offset).Enclosure.ToLower().EndsWith(".png") ||
						feed.GetCurrentItem(offset).Enclosure.ToLower().EndsWith(".bmp") ||
						feed.GetCurrentItem(offset).Enclosure.ToLower().EndsWith(".tif")
						)) {
						((SCImage)ParentObject).LastImageCreationTime = feed.LastUpdate;
						// The image is downloaded synchronously on the executing thread.
						string url = feed.GetCurrentItem(offset).Enclosure;
						using (System.IO.Stream imageStream = new WebClient().OpenRead(url)) {
							Bitmap new_img = null;
							Bitmap img = new Bitmap(imageStream);
							// With MaintainAspectRatio the bitmap is scaled into the rectangle
							// returned by GetZoomedRectangle for the object's size; otherwise it
							// is stretched to the object's Size.
							if (((SCImage)ParentObject).MaintainAspectRatio) {
								new_img = new Bitmap(img, SCGraphicsGenerator.GetZoomedRectangle(img.Size, ParentObject.Width, ParentObject.Height).Size);
							} else {
								new_img = new Bitmap(img, ((SCImage)ParentObject).Size);
							}
							((SCImage)ParentObject).EnableImageLoop = false;
							((SCImage)ParentObject).Image = copyImage(new_img);
							((SCImage)ParentObject).ForceImageRegeneration = true;
							// The copy made by copyImage keeps the picture after both temporary
							// bitmaps and the stream are disposed.
							new_img.Dispose();
							img.Dispose();
						}
					} else {
						// A missing or non-image enclosure is turned into an exception so that the
						// same reset path handles it.
						throw new Exception();
					}
				}
			} catch (Exception) {
				((SCImage)ParentObject).EnableImageLoop = false;
				((SCImage)ParentObject).Image = null;
				((SCImage)ParentObject).LastImageCreationTime = System.DateTime.Now.AddYears(-10);
				((SCImage)ParentObject).ForceImageRegeneration = true;
			}
		}
		/// <summary>
		/// Shows the description of the feed item at the offset, but only when the feed was updated
		/// since the parent's LastTextUpdate and the text actually differs. Any failure shows "RSS
		/// Feed Error".
		/// </summary>
		void GetNextRSSItemText(int p, int offset) {
			try {
				SCDeviceProtocolRSSFeed feed = ((SCDeviceProtocolRSSFeed)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (feed.LastUpdate.CompareTo(ParentObject.LastTextUpdate) != 0) {
					if (feed.Connection.Connected) {
						// Writing LastTextUpdate before SetStatus marks this feed version as
						// shown, so later calls skip until the feed updates again.
						if (ParentObject == null || !ParentObject.Text.Equals(feed.GetCurrentItem(offset).Description)) {
							ParentObject.LastTextUpdate = feed.LastUpdate;
							SetStatus(feed.GetCurrentItem(offset).Description);
						}
					}
				}
			} catch (Exception) {
				SetStatus("RSS Feed Error");
			}
		}
		/// <summary>
		/// Same rules as GetNextRSSItemText, but reports the item title.
		/// </summary>
		void GetNextRSSItemHeadline(int p, int offset) {
			try {
				SCDeviceProtocolRSSFeed feed = ((SCDeviceProtocolRSSFeed)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (feed.LastUpdate.CompareTo(ParentObject.LastTextUpdate) != 0) {
					if (feed.Connection.Connected) {
						if (ParentObject == null || !ParentObject.Text.Equals(feed.GetCurrentItem(offset).Title)) {
							ParentObject.LastTextUpdate = feed.LastUpdate;
							SetStatus(feed.GetCurrentItem(offset).Title);
						}
					}
				}
			} catch (Exception) {
				SetStatus("RSS Feed Error");
			}
		}
		/// <summary>
		/// Shows up to max_number headlines joined with the separator, with line_break passed to
		/// the feed's formatting. The joined text is built once for the comparison and again for
		/// SetStatus.
		/// </summary>
		void GetAllRSSHeadlines(int p, int max_number, string separator, int line_break) {
			try {
				SCDeviceProtocolRSSFeed feed = ((SCDeviceProtocolRSSFeed)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (feed.LastUpdate.CompareTo(ParentObject.LastTextUpdate) != 0) {
					if (feed.Connection.Connected) {
						if (ParentObject == null || !ParentObject.Text.Equals(feed.GetAllRSSHeadlines(max_number, separator, line_break))) {
							ParentObject.LastTextUpdate = feed.LastUpdate;
							SetStatus(feed.GetAllRSSHeadlines(max_number, separator, line_break));
						}
					}
				}
			} catch (Exception) {
				SetStatus("RSS Feed Error");
			}
		}
		void VideoPrevious(int p) {
			// The object id is resolved to an image object, and the Previous, Next, Stop, Pause
			// and Play commands below are queued on that control's UI thread through its
			// VideoControlDelegate.
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCImage)obj).BeginInvoke(((SCImage)obj).VideoControlDelegate, new object[] { (int)VideoControlMode.PreviousElement });
		}
		void VideoNext(int p) {
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCImage)obj).BeginInvoke(((SCImage)obj).VideoControlDelegate, new object[] { (int)VideoControlMode.NextElement });
		}

		void DigitalSignageAdmin() {
			// Throws with the ONLY_VIEWER resource text, which Work shows as this event's error.
			throw new Exception(SCDesigner.RM.GetString("ONLY_VIEWER"));
		}
		void UPnPAdmin() {
			// Opens the UPnP admin window on the UI thread.
			SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.ShowUPnPAdmin));
		}
		/// <summary>
		/// Sets the loop flag on the Wings protocol object behind connection p; an argument of 1
		/// turns looping on and any other value turns it off.
		/// </summary>
		void LoopEnable(int p, int p_2) {
			((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).LoopCurrentTimeline = (p_2 == 1);
		}
		void GetLoopEnabled(int p) {
			// Reports the loop flag through the bool overload of SetStatus.
			SetStatus(((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).LoopCurrentTimeline);
		}
		void GetScreensaverEnabled() {
			// Reads the ScreenSaveActive value under the current user's Control Panel\Desktop key
			// and reports "0" when the value is absent.
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);
			SetStatus("" + key.GetValue("ScreenSaveActive", "0"));
		}
		void ScreensaverEnable(int enable) {
			// Writes "1" for enable == 1 and "0" otherwise into the same registry value.
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);
			if (enable == 1) {
				key.SetValue("ScreenSaveActive", "1");
			} else {
				key.SetValue("ScreenSaveActive", "0");
			}
			key.Close();
		}
		/// <summary>
		/// Reads every file in the folder into memory, with no filter on file type, and hands the
		/// byte arrays to the image object together with the folder's last write time. A missing
		/// folder is ignored.
		/// </summary>
		void LoadImageFolderToObject(int p, string folder) {
			if (System.IO.Directory.Exists(folder)) {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				// Files are read in the order Directory.GetFiles returns them, which sets the
				// order of the images.
				string[] img_files = System.IO.Directory.GetFiles(folder);
				byte[][] items = new byte[img_files.Length][];
				for (int i = 0; i < img_files.Length; i++) {
					using (System.IO.FileStream str = System.IO.File.OpenRead(img_files[i])) {
						items[i] = new byte[str.Length];
						str.Read(items[i], 0, items[i].Length);
					}
				}
				((SCImage)obj).UpdateImagesFromByteArray(items, System.IO.Directory.GetLastWriteTime(folder));
			}
		}
		void VideoStop(int p) {
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCImage)obj).BeginInvoke(((SCImage)obj).VideoControlDelegate, new object[] { (int)VideoControlMode.Stop });
		}
		void VideoPause(int p) {
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCImage)obj).BeginInvoke(((SCImage)obj).VideoControlDelegate, new object[] { (int)VideoControlMode.Pause });
		}
		void VideoPlay(int p) {
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCImage)obj).BeginInvoke(((SCImage)obj).VideoControlDelegate, new object[] { (int)VideoControlMode.Play });
		}
		void LoadQuickTimeToObject(int p, string path, int loop) {
			throw new Exception("The method or operation is not implemented.");
		}
		void LoadVideoToObject(int p, string path, int loop) {
			// Video playback is queued on the image control; the third parameter 1 selects
			// looping.
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCImage)obj).BeginInvoke(((SCImage)obj).PlayVideoDelegate, new object[] { path, loop == 1 });
		}
		void LoadLiveVideoToObject(int p) {
			throw new Exception(SCDesigner.RM.GetString("ONLY_VIEWER"));
		}
		void LoadPlaylistToObject(int p, string path, int loop) {
			// Playlists and PDF files both go through the application's PlayMediaDelegate with the
			// same argument layout, and loop 1 selects looping.
			SCDesigner.App.BeginInvoke(SCDesigner.App.PlayMediaDelegate, new object[] { p, path, loop == 1, false, null });
		}
		void LoadPDFToObject(int p, string path, int loop) {
			SCDesigner.App.BeginInvoke(SCDesigner.App.PlayMediaDelegate, new object[] { p, path, loop == 1, false, null });
		}

		void LoadTextToObject(int p, string path) {
			// Reads the file with Encoding.Default, which is the system ANSI code page on .NET
			// Framework.
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			((SCTextfield)obj).Text = System.IO.File.ReadAllText(path, Encoding.Default);
		}
		/// <summary>
		/// Loads the picture from disk, scales it the same way as GetNextRSSItemImage and stores a
		/// detached copy, so the source file is not kept open.
		/// </summary>
		void LoadImageToObject(int p, string path) {
			SCObject obj = SCDesigner.FindObjectInProject(p, false);
			Bitmap new_img = null;
			Image img = Image.FromFile(path);
			if (((SCImage)obj).MaintainAspectRatio) {
				new_img = new Bitmap(img, SCGraphicsGenerator.GetZoomedRectangle(img.Size, obj.Width, obj.Height).Size);
			} else {
				new_img = new Bitmap(img, obj.Size);
			}
			((SCImage)obj).Image = copyImage(new_img);
			img.Dispose();
			new_img.Dispose();
		}
		/// <summary>
		/// Redraws the source into a new bitmap of the same size, so the returned image does not
		/// depend on the source's stream or lifetime. It returns null on any failure.
		/// </summary>
		Image copyImage(Image org) {
			try {
				Image ret = new Bitmap(org.Width, org.Height);
				Graphics g = System.Drawing.Graphics.FromImage(ret);
				g.DrawImage(org, 0, 0, org.Width, org.Height);
				return ret;
			} catch (Exception) {
				return null;
			}
		}
		/// <summary>
		/// Runs the macro function at index p synchronously through a nested executor that has no
		/// parent. Only the macro's events whose trigger is OnChange run; an index out of range
		/// does nothing.
		/// </summary>
		void MacroFunctionExecute(int p) {
			if (ParentProject != null && ParentProject.MacroFunctions.Length > p && p >= 0) {
				// The using block disposes the nested executor after the inline run has completed.
				using (SCEventExecutor ex = new SCEventExecutor(ParentProject.MacroFunctions[p].Events, new EventTrigger[] { EventTrigger.OnChange })) {
					ex.Start(false);
				}
			}
		}
		/// <summary>
		/// Reports a chart statistic as text, or empty text when the object id is not found. A
		/// failed cast, when the object is not a chart, is ignored. The five chart getters below
		/// follow the same pattern.
		/// </summary>
		void GetChartWeekMax(int p) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				if (obj != null) {
					SetStatus("" + ((SCChart)obj).WeekMax);
				} else {
					SetStatus("");
				}
			} catch (Exception) { }
		}
		void GetChartWeekMin(int p) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				if (obj != null) {
					SetStatus("" + ((SCChart)obj).WeekMin);
				} else {
					SetStatus("");
				}
			} catch (Exception) { }
		}
		void GetChart24HourMax(int p) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				if (obj != null) {
					SetStatus("" + ((SCChart)obj).HourMax24);
				} else {
					SetStatus("");
				}
			} catch (Exception) { }
		}
		void GetChart24HourMin(int p) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				if (obj != null) {
					SetStatus("" + ((SCChart)obj).HourMin24);
				} else {
					SetStatus("");
				}
			} catch (Exception) { }
		}
		void GetChart12HourMax(int p) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				if (obj != null) {
					SetStatus("" + ((SCChart)obj).HourMax12);
				} else {
					SetStatus("");
				}
			} catch (Exception) { }
		}
		void GetChart12HourMin(int p) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(p, false);
				if (obj != null) {
					SetStatus("" + ((SCChart)obj).HourMin12);
				} else {
					SetStatus("");
				}
			} catch (Exception) { }
		}
		/// <summary>
		/// Normalises the group address into main/middle/sub form through EIB_Address. With refresh
		/// mode Always it sends a read request when the address is unknown or its last write is
		/// more than one second old. It then reports the value the connection currently holds for
		/// that address.
		/// </summary>
		void GroupAddressRead(SCDeviceProtocolABBIPGateway connection, string group_address, byte refresh) {
			ABB.i_bus.eibN146.EIB_Address gr_adr = new ABB.i_bus.eibN146.EIB_Address(group_address);
			gr_adr.isGroup = true;
			// Normalising means the same group address given in another notation hits the same
			// cache entry in FindGroupAddress and GetGroupAddressValue.
			group_address = gr_adr.getMainGroup() + "/" + gr_adr.getMiddleGroup() + "/" + gr_adr.getSubGroup8();

			SCEIBGroupAddress adr = connection.FindGroupAddress(group_address);
			if (refresh == (int)SCEIBGroupAddressRefresh.Always) {
				// LastWriteTime plus SCSecond.Second is compared with DateTime.Now.Ticks, so a
				// value written within the last second is reported from cache without a new
				// request.
				if (adr == null || (adr.LastWriteTime + SCSecond.Second < DateTime.Now.Ticks)) {
					PointPDUXlator_Boolean new_pdu = new PointPDUXlator_Boolean();
					new_pdu.setServiceType(0);
					ABB.i_bus.eibN146.EIB_Address dest = new ABB.i_bus.eibN146.EIB_Address(group_address);
					// Service type 0 is set on the PDU here, while the write path uses 2. This
					// overload builds a CEMI_L_DATA frame; the N146 and N148 overloads use
					// CEMI_L_DATA2 and CEMI_L_DATA3.
					ABB.i_bus.eibN146.CEMI_L_DATA mess = new ABB.i_bus.eibN146.CEMI_L_DATA(ABB.i_bus.eibN146.CEMI_L_DATA.MC_L_DATASET, connection.SenderAddress, dest, new_pdu.getAPDUByteArray());
					connection.ProcessOutput(mess.toByteArray());
				}
			}
			// The reply to a read sent just now is not awaited, so this reports the value that was
			// cached before the request.
			SetStatus(connection.GetGroupAddressValue(group_address));
		}
		/// <summary>
		/// Same as the gateway overload, but builds a CEMI_L_DATA2 frame for the N146 protocol.
		/// </summary>
		void GroupAddressRead(SCDeviceProtocolSiemensN146 connection, string group_address, byte refresh) {
			ABB.i_bus.eibN146.EIB_Address gr_adr = new ABB.i_bus.eibN146.EIB_Address(group_address);
			gr_adr.isGroup = true;
			group_address = gr_adr.getMainGroup() + "/" + gr_adr.getMiddleGroup() + "/" + gr_adr.getSubGroup8();

			SCEIBGroupAddress adr = connection.FindGroupAddress(group_address);
			if (refresh == (int)SCEIBGroupAddressRefresh.Always) {
				if (adr == null || (adr.LastWriteTime + SCSecond.Second < DateTime.Now.Ticks)) {
					PointPDUXlator_Boolean new_pdu = new PointPDUXlator_Boolean();
					new_pdu.setServiceType(0);
					ABB.i_bus.eibN146.EIB_Address dest = new ABB.i_bus.eibN146.EIB_Address(group_address);
					ABB.i_bus.eibN146.CEMI_L_DATA2 mess = new ABB.i_bus.eibN146.CEMI_L_DATA2(ABB.i_bus.eibN146.CEMI_L_DATA2.MC_L_DATASET, connection.SenderAddress, dest, new_pdu.getAPDUByteArray());
					connection.ProcessOutput(mess.toByteArray());
				}
			}
			SetStatus(connection.GetGroupAddressValue(group_address));
		}
		/// <summary>
		/// Same as the gateway overload, but builds a CEMI_L_DATA3 frame, which also receives the
		/// connection.
		/// </summary>
		void GroupAddressRead(SCDeviceProtocolSiemensN148 connection, string group_address, byte refresh) {
			ABB.i_bus.eibN146.EIB_Address gr_adr = new ABB.i_bus.eibN146.EIB_Address(group_address);
			gr_adr.isGroup = true;
			group_address = gr_adr.getMainGroup() + "/" + gr_adr.getMiddleGroup() + "/" + gr_adr.getSubGroup8();

			SCEIBGroupAddress adr = connection.FindGroupAddress(group_address);
			if (refresh == (int)SCEIBGroupAddressRefresh.Always) {
				if (adr == null || (adr.LastWriteTime + SCSecond.Second < DateTime.Now.Ticks)) {
					PointPDUXlator_Boolean new_pdu = new PointPDUXlator_Boolean();
					new_pdu.setServiceType(0);
					ABB.i_bus.eibN146.EIB_Address dest = new ABB.i_bus.eibN146.EIB_Address(group_address);
					ABB.i_bus.eibN146.CEMI_L_DATA3 mess = new ABB.i_bus.eibN146.CEMI_L_DATA3(ABB.i_bus.eibN146.CEMI_L_DATA.MC_L_DATASET, connection.SenderAddress, dest, new_pdu.getAPDUByteArray(), connection);
					connection.ProcessOutput(mess.toByteArray());
				}
			}
			SetStatus(connection.GetGroupAddressValue(group_address));
		}
		/// <summary>
		/// Encodes value with the translator chosen by value_type and sends one group write frame
		/// through the connection.
		/// </summary>
		void GroupAddressWrite(SCDeviceProtocolABBIPGateway connection, string group_address, byte value_type, string value) {
			ABB.i_bus.eibN146.PointPDUXlator point = null;
			// Type codes: 2 Boolean, 3 8-bit unsigned, 4 2-byte float, 6 3-bit controlled dimming;
			// any other code sends the value as an ASCII string.
			switch (value_type) {
				case 2:
					point = new ABB.i_bus.eibN146.PointPDUXlator_Boolean();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_Boolean.DPT_NONE;
					break;
				case 3:
					point = new ABB.i_bus.eibN146.PointPDUXlator_8BitUnsigned();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_8BitUnsigned.DPT_NONE;
					break;
				case 4:
					point = new ABB.i_bus.eibN146.PointPDUXlator_2ByteFloat();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_2ByteFloat.DPT_NONE;
					break;
				case 6:
					point = new ABB.i_bus.eibN146.PointPDUXlator_3BitControlled();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_3BitControlled.DPT_Control_Dimming;
					break;
				default:
					point = new ABB.i_bus.eibN146.PointPDUXlator_String();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_String.DPT_String_ASCII;
					break;
			}
			if (point != null) {
				try {
					// The translator parses the value text into its data, so for example "1" for
					// Boolean or "21.5" for 2-byte float. Text it cannot parse throws into the
					// catch below.
					point.setServiceType(2);
					point.setASDUfromString(value);
					ABB.i_bus.eibN146.EIB_Address dest = new ABB.i_bus.eibN146.EIB_Address(group_address);
					ABB.i_bus.eibN146.CEMI_L_DATA mess = new ABB.i_bus.eibN146.CEMI_L_DATA(ABB.i_bus.eibN146.CEMI_L_DATA.MC_L_DATASET, connection.SenderAddress, dest, point.getAPDUByteArray());
					connection.ProcessOutput(mess.toByteArray());
				} catch (Exception exc) {
					// Failures are shown in a message box with the stack trace instead of being
					// passed up, so Work does not report them as event errors.
					System.Windows.Forms.MessageBox.Show(exc.Message + "\r\n" + exc.StackTrace);
				}
			}
		}
		/// <summary>
		/// Same encoding as the gateway overload, sent as a CEMI_L_DATA2 frame.
		/// </summary>
		void GroupAddressWrite(SCDeviceProtocolSiemensN146 connection, string group_address, byte value_type, string value) {
			ABB.i_bus.eibN146.PointPDUXlator point = null;
			switch (value_type) {
				case 2:
					point = new ABB.i_bus.eibN146.PointPDUXlator_Boolean();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_Boolean.DPT_NONE;
					break;
				case 3:
					point = new ABB.i_bus.eibN146.PointPDUXlator_8BitUnsigned();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_8BitUnsigned.DPT_NONE;
					break;
				case 4:
					point = new ABB.i_bus.eibN146.PointPDUXlator_2ByteFloat();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_2ByteFloat.DPT_NONE;
					break;
				case 6:
					point = new ABB.i_bus.eibN146.PointPDUXlator_3BitControlled();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_3BitControlled.DPT_Control_Dimming;
					break;
				default:
					point = new ABB.i_bus.eibN146.PointPDUXlator_String();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_String.DPT_String_ASCII;
					break;
			}
			if (point != null) {
				try {
					point.setServiceType(2);
					point.setASDUfromString(value);
					ABB.i_bus.eibN146.EIB_Address dest = new ABB.i_bus.eibN146.EIB_Address(group_address);
					ABB.i_bus.eibN146.CEMI_L_DATA2 mess = new ABB.i_bus.eibN146.CEMI_L_DATA2(ABB.i_bus.eibN146.CEMI_L_DATA2.MC_L_DATASET, connection.SenderAddress, dest, point.getAPDUByteArray());
					connection.ProcessOutput(mess.toByteArray());
				} catch (Exception exc) {
					System.Windows.Forms.MessageBox.Show(exc.Message + "\r\n" + exc.StackTrace);
				}
			}
		}
		/// <summary>
		/// Same encoding as the gateway overload, sent as a CEMI_L_DATA3 frame that also receives
		/// the connection.
		/// </summary>
		void GroupAddressWrite(SCDeviceProtocolSiemensN148 connection, string group_address, byte value_type, string value) {
			ABB.i_bus.eibN146.PointPDUXlator point = null;
			switch (value_type) {
				case 2:
					point = new ABB.i_bus.eibN146.PointPDUXlator_Boolean();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_Boolean.DPT_NONE;
					break;
				case 3:
					point = new ABB.i_bus.eibN146.PointPDUXlator_8BitUnsigned();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_8BitUnsigned.DPT_NONE;
					break;
				case 4:
					point = new ABB.i_bus.eibN146.PointPDUXlator_2ByteFloat();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_2ByteFloat.DPT_NONE;
					break;
				case 6:
					point = new ABB.i_bus.eibN146.PointPDUXlator_3BitControlled();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_3BitControlled.DPT_Control_Dimming;
					break;
				default:
					point = new ABB.i_bus.eibN146.PointPDUXlator_String();
					point.pointType_Minor = ABB.i_bus.eibN146.PointPDUXlator_String.DPT_String_ASCII;
					break;
			}
			if (point != null) {
				try {
					point.setServiceType(2);
					point.setASDUfromString(value);
					ABB.i_bus.eibN146.EIB_Address dest = new ABB.i_bus.eibN146.EIB_Address(group_address);
					ABB.i_bus.eibN146.CEMI_L_DATA3 mess = new ABB.i_bus.eibN146.CEMI_L_DATA3(ABB.i_bus.eibN146.CEMI_L_DATA.MC_L_DATASET, connection.SenderAddress, dest, point.getAPDUByteArray(), connection);
					connection.ProcessOutput(mess.toByteArray());
				} catch (Exception exc) {
					System.Windows.Forms.MessageBox.Show(exc.Message + "\r\n" + exc.StackTrace);
				}
			}
		}
		/// <summary>
		/// Reports the location of the current appointment. A disconnected calendar, a missing
		/// appointment or any other failure gives empty text; the outlook getters below share this
		/// structure.
		/// </summary>
		void GetCurrentOutlookAppointmentLocation(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SetStatus(protocol.GetCurrentAppointment(p_2, p_3, allday, blank).Location);
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		void GetCurrentOutlookAppointmentActive(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SCOfflineOutlookAppointment app = protocol.GetCurrentAppointment(p_2, p_3, allday, blank);
						// Active means it has started and not yet ended: Start is at or before now
						// and End is after now. Any failure reports "0".
						if (app.Start.CompareTo(DateTime.Now) <= 0 && app.End.CompareTo(DateTime.Now) > 0) {
							SetStatus("1");
						} else {
							SetStatus("0");
						}
					} catch (Exception) {
						SetStatus("0");
					}
				} else {
					SetStatus("0");
				}
			} catch (Exception) {
				SetStatus("0");
			}
		}
		/// <summary>
		/// Dates and times are formatted with the current culture's short patterns.
		/// </summary>
		void GetCurrentOutlookAppointmentDateEnd(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SetStatus(protocol.GetCurrentAppointment(p_2, p_3, allday, blank).End.ToShortDateString());
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		void GetCurrentOutlookAppointmentDateStart(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SetStatus(protocol.GetCurrentAppointment(p_2, p_3, allday, blank).Start.ToShortDateString());
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		void GetCurrentOutlookAppointmentTimeEnd(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SetStatus(protocol.GetCurrentAppointment(p_2, p_3, allday, blank).End.ToShortTimeString());
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		/// <summary>
		/// Reports how far off the appointment's start is, as localised text. Whole days are
		/// counted between calendar dates; whole hours and minutes are truncated from the time
		/// left.
		/// </summary>
		void GetCurrentOutlookAppointmentTimeStartRelative(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SCOfflineOutlookAppointment app = protocol.GetCurrentAppointment(p_2, p_3, allday, blank);
						// Both dates are cut to midnight, so an appointment at 00:30 tomorrow
						// counts as one day away even if it is only a few hours ahead.
						DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
						DateTime tomorrow = new DateTime(app.Start.Year, app.Start.Month, app.Start.Day);
						TimeSpan daysspan = tomorrow.Subtract(today);
						TimeSpan hoursspan = app.Start.Subtract(DateTime.Now);
						// A day difference of 1 gives the TOMORROW text, and 3 gives the IN text,
						// 3 and the DAYS_4 text.
						if ((int)(daysspan.TotalDays) == 1) {
							SetStatus(SCDesigner.RM.GetString("TOMORROW"));
						} else if ((int)(daysspan.TotalDays) > 1) {
							SetStatus(SCDesigner.RM.GetString("IN") + " " + (int)daysspan.TotalDays + " " + SCDesigner.RM.GetString("DAYS_4"));
						} else if ((int)hoursspan.TotalHours == 1) {
							SetStatus(SCDesigner.RM.GetString("TODAY") + ", " + SCDesigner.RM.GetString("IN") + " " + (int)hoursspan.TotalHours + " " + SCDesigner.RM.GetString("HOUR"));
						} else if ((int)hoursspan.TotalHours > 1) {
							SetStatus(SCDesigner.RM.GetString("TODAY") + ", " + SCDesigner.RM.GetString("IN") + " " + (int)hoursspan.TotalHours + " " + SCDesigner.RM.GetString("HOURS"));
						} else if ((int)hoursspan.TotalMinutes == 1) {
							SetStatus(SCDesigner.RM.GetString("TODAY") + ", " + SCDesigner.RM.GetString("IN") + " " + (int)hoursspan.TotalMinutes + " " + SCDesigner.RM.GetString("MINUTE"));
						} else if ((int)hoursspan.TotalMinutes < 60 && hoursspan.TotalMinutes > 0) {
							SetStatus(SCDesigner.RM.GetString("TODAY") + ", " + SCDesigner.RM.GetString("IN") + " " + (int)hoursspan.TotalMinutes + " " + SCDesigner.RM.GetString("MINUTES"));
						} else if (DateTime.Now.CompareTo(app.End) <= 0) {
							SetStatus(SCDesigner.RM.GetString("ACTIVE"));
						} else {
							SetStatus(SCDesigner.RM.GetString("EXPIRED"));
						}
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		void GetCurrentOutlookAppointmentTimeStart(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SetStatus(protocol.GetCurrentAppointment(p_2, p_3, allday, blank).Start.ToShortTimeString());
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		/// <summary>
		/// Reports the appointment body, with one trailing CRLF removed so that the text field does
		/// not show an empty last line.
		/// </summary>
		void GetCurrentOutlookAppointmentText(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						string text = protocol.GetCurrentAppointment(p_2, p_3, allday, blank).Body;
						if (text.EndsWith("\r\n")) {
							text = text.Substring(0, text.Length - 2);
						}
						SetStatus(text);
					} catch (Exception) {
						SetStatus("");
					}
				} else {
					SetStatus("");
				}
			} catch (Exception) {
				SetStatus("");
			}
		}
		/// <summary>
		/// Shows the appointment's attachments in the parent image object, using their modified
		/// date as the change stamp. With no attachments, no connection or any error, the image is
		/// cleared and its stamp is moved ten years back so the next load is not skipped.
		/// </summary>
		void GetCurrentOutlookAppointmentImage(int p, int p_2, string p_3, int allday, int blank) {
			try {
				SCDeviceProtocolOutlookCalendar protocol = ((SCDeviceProtocolOutlookCalendar)ParentProject.Connections[p].Connection.DeviceProtocol);
				if (protocol.Connection.Connected) {
					try {
						SCOfflineOutlookAppointment app = protocol.GetCurrentAppointment(p_2, p_3, allday, blank);
						if (app.Attachments != null && app.Attachments.Length > 0) {
							((SCImage)ParentObject).UpdateImagesFromByteArray(app.Attachments, app.AttachmentModifiedDate);
						} else {
							((SCImage)ParentObject).EnableImageLoop = false;
							((SCImage)ParentObject).Image = null;
							((SCImage)ParentObject).LastImageCreationTime = System.DateTime.Now.AddYears(-10);
							((SCImage)ParentObject).ForceImageRegeneration = true;
						}
					} catch (Exception) {
						((SCImage)ParentObject).EnableImageLoop = false;
						((SCImage)ParentObject).Image = null;
						((SCImage)ParentObject).LastImageCreationTime = System.DateTime.Now.AddYears(-10);
						((SCImage)ParentObject).ForceImageRegeneration = true;
					}
				} else {
					((SCImage)ParentObject).EnableImageLoop = false;
					((SCImage)ParentObject).Image = null;
					((SCImage)ParentObject).LastImageCreationTime = System.DateTime.Now.AddYears(-10);
					((SCImage)ParentObject).ForceImageRegeneration = true;
				}
			} catch (Exception) {
				((SCImage)ParentObject).EnableImageLoop = false;
				((SCImage)ParentObject).Image = null;
				((SCImage)ParentObject).LastImageCreationTime = System.DateTime.Now.AddYears(-10);
				((SCImage)ParentObject).ForceImageRegeneration = true;
			}
		}
		void GetCurrentOutlookAppointmentStatus(int p, int p_2, string p_3, int allday, int blank) {
		}
		void GetCurrentOutlookAppointmentAttendees(int p, int p_2, string p_3, int allday, int blank) {
		}
		void GetCurrentOutlookAppointmentName(int p, int p_2, string p_3, int allday, int blank) {
		}
		void GetLastErrorOrWarning(int p) {

			// Reports the last error or warning text from the Wings protocol object, or empty text
			// when the lookup fails.
			try {
				SetStatus(((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).LastErrorOrWarningString);
			} catch (Exception) {
				SetStatus("");
			}
		}
		/// <summary>
		/// Turns calendar execution back on and restarts the current appointment when a calendar is
		/// present.
		/// </summary>
		void CalendarReactivate() {
			ParentProject.CalendarExecutionEnabled = true;
			if (ParentProject.Calendar != null) {
				ParentProject.Calendar.RestartCurrentAppointment();
			}
		}
		/// <summary>
		/// Writes the text of the text field with the given id into the file, using
		/// Encoding.Default. A missing object writes nothing.
		/// </summary>
		void SaveTextfieldContent(int objectid, string file, int append) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				// Append mode puts a CRLF before the text, so each saved content starts on a new
				// line.
				if (append == 0) {
					System.IO.File.WriteAllText(file, ((SCTextfield)obj).Text, Encoding.Default);
				} else {
					System.IO.File.AppendAllText(file, "\r\n" + ((SCTextfield)obj).Text, Encoding.Default);
				}
			}
		}
		/// <summary>
		/// Runs the project's stop trigger if one is set, sends the Wings Stop command, forgets the
		/// playing playlist and reactivates the calendar. Nothing happens without a Wings player.
		/// </summary>
		public void WingsAppointmentStop() {
			if (ParentProject != null && ParentProject.ParentWP != null) {
				ParentProject.ExecuteWingsStopTriggerIfSet();
				ParentProject.ParentWP.Connection.Send(SCWings.Stop.Value, true);
				ParentProject.ParentWP.CurrentPlayingPlaylist = null;
				CalendarReactivate();
			}
		}
		/// <summary>
		/// Steps back one timeline only when the index is above 0, refreshes the playback viewer,
		/// fires the stop trigger and plays again from the new index.
		/// </summary>
		void PlaylistPrev() {
			if (ParentProject.ParentWP != null && ParentProject.ParentWP.CurrentPlayingPlaylist != null && ParentProject.ParentWP.CurrentPlayingPlaylist.CurrentPlayingIndex > 0) {
				ParentProject.ParentWP.CurrentPlayingPlaylist.CurrentPlayingIndex--;
				ParentProject.ParentWP.UpdatePlaybackViewer();
				ParentProject.ExecuteWingsStopTriggerIfSet();
				ParentProject.ParentWP.CurrentPlayingPlaylist.Play(false);
			}
		}
		/// <summary>
		/// Steps forward one timeline under the same sequence as PlaylistPrev.
		/// </summary>
		void PlaylistNext() {
			if (ParentProject.ParentWP != null && ParentProject.ParentWP.CurrentPlayingPlaylist != null && ParentProject.ParentWP.CurrentPlayingPlaylist.CurrentPlayingIndex < ParentProject.ParentWP.CurrentPlayingPlaylist.Timelines.Length) {
				ParentProject.ParentWP.CurrentPlayingPlaylist.CurrentPlayingIndex++;
				ParentProject.ParentWP.UpdatePlaybackViewer();
				ParentProject.ExecuteWingsStopTriggerIfSet();
				ParentProject.ParentWP.CurrentPlayingPlaylist.Play(false);
			}
		}
		/// <summary>
		/// Restarts the current playlist with Play(true), which PlaylistPlay also uses.
		/// </summary>
		void PlaylistRestart() {
			if (ParentProject.ParentWP != null && ParentProject.ParentWP.CurrentPlayingPlaylist != null) {
				ParentProject.ParentWP.CurrentPlayingPlaylist.Play(true);
			}
		}
		/// <summary>
		/// Looks up the slave by index on the Wings protocol of connection p. Indicators get
		/// Indic_Red when the slave's status is not Offline and Indic_Grey otherwise; text fields
		/// get the status text and system variables the numeric status. Lookup failures are
		/// ignored.
		/// </summary>
		void GetSlaveStatus(int p, long slave_id) {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Indicator:
						try {
							bool online = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).Status != (long)SCWingsPlayerStatus.Offline;
							if (online) {
								TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
							} else {
								TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
							}
						} catch (Exception) { }
						break;
					case ObjectType.Textfield:
						try {
							ParentObject.Text = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).StatusText;
						} catch (Exception) { }
						break;
				}
			}
			if (ParentSystemVariable != null) {
				try {
					ParentSystemVariable.Value = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).Status;
				} catch (Exception) { }
			}
		}
		/// <summary>
		/// Writes the slave's IP into a text field parent and into a system variable parent.
		/// </summary>
		void GetSlaveIP(int p, long slave_id) {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Textfield:
						try {
							ParentObject.Text = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).IP;
						} catch (Exception) { }
						break;
				}
			}
			if (ParentSystemVariable != null) {
				try {
					ParentSystemVariable.Value = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).IP;
				} catch (Exception) { }
			}
		}
		/// <summary>
		/// Writes the slave's name into a text field parent and into a system variable parent.
		/// </summary>
		void GetSlaveName(int p, long slave_id) {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Textfield:
						try {
							ParentObject.Text = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).Name;
						} catch (Exception) { }
						break;
				}
			}
			if (ParentSystemVariable != null) {
				try {
					ParentSystemVariable.Value = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).FindSlave(slave_id).Name;
				} catch (Exception) { }
			}
		}
		/// <summary>
		/// Setting IgnoreOnFinish on the Wings protocol before stopping the playlist keeps the
		/// protocol from acting on the end of the current timeline.
		/// </summary>
		void AbortTimelineLoopsAndPlaylistPlayback(int p) {
			((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).IgnoreOnFinish = true;
			PlaylistStop();
		}
		/// <summary>
		/// Reports the name of the current timeline, or "-" when the lookup fails, for instance
		/// when no timeline is selected.
		/// </summary>
		void GetCurrentTimeline(int p) {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Textfield:
						try {
							ParentObject.Text = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).Timelines[((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).CurrentTimeline].Name;
						} catch (Exception) {
							ParentObject.Text = "-";
						}
						break;
				}
			}
			if (ParentSystemVariable != null) {
				try {
					ParentSystemVariable.Value = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).Timelines[((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).CurrentTimeline].Name;
				} catch (Exception) {
					ParentSystemVariable.Value = "-";
				}
			}
		}
		/// <summary>
		/// Text fields get the locator position relative to the start of the current timeline,
		/// formatted by ParseTime. Status bars get absolute seconds scaled by 100, so a locator at
		/// 12.34 s gives a Value of 1234.
		/// </summary>
		void GetCurrentLocatorPosition(int p) {
			if (ParentObject != null) {
				try {
					switch (ParentObject.Type) {
						case ObjectType.Textfield:
							ParentObject.Text = ParseTime(((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).LocatorPosition - ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).CurrentTimelineOffset);
							break;
						case ObjectType.Statusbar:
							ParentObject.MinValue = (int)(((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).CurrentTimelineOffset * 100);
							ParentObject.MaxValue = (int)(((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).CurrentTimelineDuration * 100);
							ParentObject.Value = (int)(((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).LocatorPosition * 100);
							break;
					}
				} catch (Exception) { }
			}
			if (ParentSystemVariable != null) {
				try {
					ParentSystemVariable.Value = ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).LocatorPosition - ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).CurrentTimelineOffset;
				} catch (Exception) { }
			}
		}
		/// <summary>
		/// Splits seconds into hh:mm:ss with two-digit padding. For example, 3725.4 gives hours 1,
		/// minutes 62 - 60 = 2 and seconds (int)(3725.4 - 3600 - 120) = 5, so the result is
		/// "01:02:05".
		/// </summary>
		string ParseTime(double p) {
			int hours = (int)Math.Floor((p / (3600)));
			int minutes = (int)Math.Floor(p / (60)) - hours * 60;
			int seconds = (int)(p - (hours * 3600) - (minutes * 60));
			string hour = "" + hours;
			if (hour.Length == 1) {
				hour = "0" + hour;
			}
			string min = "" + minutes;
			if (min.Length == 1) {
				min = "0" + min;
			}
			string sec = "" + seconds;
			if (sec.Length == 1) {
				sec = "0" + sec;
			}
			return hour + ":" + min + ":" + sec;
		}
		/// <summary>
		/// Deletes the appointment selected in the project calendar, and throws CALENDAR_NOT_FOUND
		/// when there is no project or calendar.
		/// </summary>
		void DeleteSelectedCalendarItem() {
			if (ParentProject != null && ParentProject.Calendar != null) {
				ParentProject.Calendar.DeleteAppointment();
			} else {
				throw new Exception(SCDesigner.RM.GetString("CALENDAR_NOT_FOUND"));
			}
		}
		/// <summary>
		/// The main path by which getters return a result: the text is converted to suit the
		/// parent's type. Indicators do not change at once but add to TemporaryIndicatorStatus,
		/// which Work combines at the end of the run.
		/// </summary>
		public void SetStatus(string status_text) {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Textfield:
						ParentObject.Text = status_text;
						break;
					case ObjectType.Indicator:
						// Only "1" and "0" produce an indicator entry; any other text adds
						// nothing.
						if (status_text.Equals("1")) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
						} else if (status_text.Equals("0")) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
						}
						break;
					case ObjectType.Button:
						// Buttons take only "1" or "0" and pass them to UpdateValueMethod; other
						// text is ignored.
						if (status_text.Equals("1")) {
							((SCButton)ParentObject).UpdateValueMethod(1);
						} else if (status_text.Equals("0")) {
							((SCButton)ParentObject).UpdateValueMethod(0);
						}
						break;
					case ObjectType.FaderVertical:
					case ObjectType.FaderHorizontal:
					case ObjectType.Statusbar:
						// Numeric controls parse the text as a double in the current culture and
						// round it, so "42.6" gives 43 where '.' is the decimal separator. Text
						// that cannot be parsed leaves the value unchanged.
						try {
							ParentObject.Value = (int)Math.Round(Double.Parse(status_text));
						} catch (Exception) { }
						break;
				}
			}
			if (ParentSystemVariable != null) {
				ParentSystemVariable.Value = status_text;
			}
		}
		/// <summary>
		/// Bool version of SetStatus: indicators get Indic_Red or Indic_Grey, text fields "1" or
		/// "0", and system variables 1 or 0. Other parent types are left unchanged.
		/// </summary>
		public void SetStatus(bool status_bool) {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Indicator:
						if (status_bool) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
						} else {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
						}
						break;
					case ObjectType.Textfield:
						if (status_bool) {
							ParentObject.Text = "1";
						} else {
							ParentObject.Text = "0";
						}
						break;
				}
			}
			if (ParentSystemVariable != null) {
				if (status_bool) {
					ParentSystemVariable.Value = 1;
				} else {
					ParentSystemVariable.Value = 0;
				}
			}
		}
		/// <summary>
		/// Reports the name of the playing playlist, or empty text when none is playing. Without a
		/// Wings player nothing is reported.
		/// </summary>
		void GetPlaylistPlayingName() {
			if (ParentProject != null && ParentProject.ParentWP != null) {
				if (ParentProject.ParentWP.CurrentPlayingPlaylist != null) {
					SetStatus(ParentProject.ParentWP.CurrentPlayingPlaylist.Name);
				} else {
					SetStatus("");
				}
			}
		}
		/// <summary>
		/// The appointment getters read the project's CurrentStartAppointment and report empty text
		/// when none is set, for example after code 230 turns calendar execution off.
		/// </summary>
		void GetCurrentAppointmentName() {
			if (ParentProject != null && ParentProject.ParentWP != null) {
				if (ParentProject.CurrentStartAppointment != null) {
					SetStatus(ParentProject.CurrentStartAppointment.Title);
				} else {
					SetStatus("");
				}
			}
		}
		void GetCurrentAppointmentStart() {
			if (ParentProject != null && ParentProject.ParentWP != null) {
				if (ParentProject.CurrentStartAppointment != null) {
					SetStatus(ParentProject.CurrentStartAppointment.StartDate.ToShortTimeString());
				} else {
					SetStatus("");
				}
			}
		}
		void GetCurrentAppointmentEnd() {
			if (ParentProject != null && ParentProject.ParentWP != null) {
				if (ParentProject.CurrentStartAppointment != null) {
					SetStatus(ParentProject.CurrentStartAppointment.EndDate.ToShortTimeString());
				} else {
					SetStatus("");
				}
			}
		}
		/// <summary>
		/// Reports true while a playlist is playing, through the bool SetStatus overload.
		/// </summary>
		void GetPlaylistPlayingStatus() {
			if (ParentProject != null && ParentProject.ParentWP != null) {
				if (ParentProject.ParentWP.CurrentPlayingPlaylist != null) {
					SetStatus(true);
				} else {
					SetStatus(false);
				}
			}
		}
		/// <summary>
		/// Stops the playlist and clears the reference, so later playlist getters report that
		/// nothing is playing.
		/// </summary>
		void PlaylistStop() {
			if (ParentProject != null && ParentProject.ParentWP != null && ParentProject.ParentWP.CurrentPlayingPlaylist != null) {
				ParentProject.ParentWP.CurrentPlayingPlaylist.Stop();
				ParentProject.ParentWP.CurrentPlayingPlaylist = null;
			}
		}

		/// <summary>
		/// Finds the playlist by name in the playlist editor, ties it to the current start
		/// appointment when a calendar exists, and plays it from the start. Any failure, including
		/// a name that is not found, throws PLAYLIST_NOT_FOUND.
		/// </summary>
		void PlaylistPlay(string p) {
			if (ParentProject != null && ParentProject.PlaylistEditor != null) {
				try {
					SCWingsPlatinumPlaylist playlist = ParentProject.PlaylistEditor.FindPlaylist(p);
					if (playlist != null && ParentProject.Calendar != null) {
						playlist.ParentAppointment = ParentProject.CurrentStartAppointment;
					}
					playlist.Play(true);
				} catch (Exception) {
					throw new Exception(SCDesigner.RM.GetString("PLAYLIST_NOT_FOUND"));
				}
			} else {
				throw new Exception(SCDesigner.RM.GetString("PLAYLIST_EDITOR_NOT_FOUND"));
			}
		}
		/// <summary>
		/// Plays a single timeline by name through the playlist editor; failures throw the same
		/// PLAYLIST_NOT_FOUND text as PlaylistPlay.
		/// </summary>
		void TimelinePlay(string p) {
			if (ParentProject != null && ParentProject.PlaylistEditor != null) {
				try {
					SCWingsPlatinumTimeline timeline = ParentProject.PlaylistEditor.FindTimeline(p);
					timeline.Play(false);
				} catch (Exception) {
					throw new Exception(SCDesigner.RM.GetString("PLAYLIST_NOT_FOUND"));
				}
			} else {
				throw new Exception(SCDesigner.RM.GetString("PLAYLIST_EDITOR_NOT_FOUND"));
			}
		}
		/// <summary>
		/// The web browser commands resolve the object id and queue the action on that browser
		/// control's UI thread. A missing object is ignored.
		/// </summary>
		void WebBrowserStop(int objectid) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				((SCWebBrowser)obj).BeginInvoke(new EventHandler(((SCWebBrowser)obj).Stop));
			}
		}
		void WebBrowserRefresh(int objectid) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				((SCWebBrowser)obj).BeginInvoke(new EventHandler(((SCWebBrowser)obj).Refresh));
			}
		}
		void WebBrowserBack(int objectid) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				((SCWebBrowser)obj).BeginInvoke(new EventHandler(((SCWebBrowser)obj).BrowseBack));
			}
		}
		void WebBrowserForward(int objectid) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				((SCWebBrowser)obj).BeginInvoke(new EventHandler(((SCWebBrowser)obj).BrowseForward));
			}
		}
		void WebBrowserSetURL(int objectid, string url) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				((SCWebBrowser)obj).BeginInvoke(((SCWebBrowser)obj).SetURLDelegate, new object[] { url });
			}
		}
		/// <summary>
		/// Copies the connection's last received string into the parent's Text and into a system
		/// variable parent.
		/// </summary>
		void GetLastReceivedString(int p) {
			if (ParentObject != null) {
				ParentObject.Text = ParentProject.Connections[p].LastReceivedString;
			}
			if (ParentSystemVariable != null) {
				ParentSystemVariable.Value = ParentProject.Connections[p].LastReceivedString;
			}
		}
		/// <summary>
		/// Removes the overlay drawing of the given object and invalidates the object so it
		/// repaints without the overlay.
		/// </summary>
		void ClearOverlayDrawing(int objectid) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				obj.OverlayDrawing = null;
				obj.Invalidate();
			}
		}
		/// <summary>
		/// Replaces every parameter that contains "%" with the output of ParentProject.ParseString,
		/// passing the parent object or system variable when there is one. It works in place on
		/// evt.Parameter, which is why ExecuteEvent keeps copies for the restore.
		/// </summary>
		void ParseAllEventParametersAndValue(SCEvent evt) {
			if (evt != null && evt.Parameter != null) {
				for (int i = 0; i < evt.Parameter.Length; i++) {
					try {
						// Parameters that hold a system variable name are not parsed, because the
						// later call must look them up by name: both parameters of codes 209 and
						// 211, index 3 of Logic codes 0 and 2, and index 2 of Logic code 3. The
						// 209 and 211 rule applies on every protocol, because the connection type
						// is not checked for those codes.
						if (evt.Value[0] != 209 && evt.Value[0] != 211 && !(ParentProject.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.Logic && (evt.Value[0] == 0 || evt.Value[0] == 2) && i == 3) && !(ParentProject.Connections[evt.ConnectionIndex].DeviceType == DeviceProtocolType.Logic && evt.Value[0] == 3 && i == 2)) {
							// A value without "%" is left untouched, and a failure on one
							// parameter skips only that parameter.
							if (evt.Parameter[i].Value != null && evt.Parameter[i].Value.ToString().IndexOf("%") > -1) {
								if (ParentObject != null) {
									evt.Parameter[i].Value = ParentProject.ParseString("" + evt.Parameter[i].Value, ParentObject);
								} else if (ParentSystemVariable != null) {
									evt.Parameter[i].Value = ParentProject.ParseString("" + evt.Parameter[i].Value, ParentSystemVariable);
								} else {
									evt.Parameter[i].Value = ParentProject.ParseString("" + evt.Parameter[i].Value);
								}
							}
						}
					} catch (Exception) { }
				}
			}
		}
		/// <summary>
		/// Already runs on the UI thread through ObjectVisibleDelegate, and queues the visibility
		/// change on the target object's own thread as well. Unknown ids and errors are ignored.
		/// </summary>
		void ObjectVisibleMethod(int objectid, bool visible) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
				if (obj != null) {
					obj.BeginInvoke(obj.SetVisibleDelegate, new object[] { visible });
				}
			} catch (Exception) { }
		}
		/// <summary>
		/// Remote indexes are first converted to local page indexes. Out-of-range indexes and jumps
		/// to the page that is already active do nothing.
		/// </summary>
		public void PageJumpMethod(int index, bool ForceAllowAccess, bool is_remote_index) {
			if (is_remote_index) {
				index = ParentProject.GetPageIndexFromRemoteIndex(index);
			}
			if (index > -1 && index < ParentProject.Pages.Length) {
				if (!ParentProject.Pages[index].Equals(ParentProject.ActivePage)) {
					// A page with a password is opened directly only when ForceAllowAccess is set;
					// otherwise its password prompt is shown with the current and target page
					// indexes.
					if (ForceAllowAccess || SCDesigner.Project.Pages[index].Password == null) {
						if (ParentObject != null) {
							// Resetting the parent to Normal before the switch keeps the
							// triggering button from staying drawn as pressed.
							ParentObject.Status = ObjectStatus.Normal;
						}
						SCDesigner.App.BeginInvoke(SCDesigner.App.ChangePageSelectorIndexDelegate, new object[] { index });
					} else {
						SCDesigner.App.BeginInvoke(SCDesigner.Project.Pages[index].ShowPasswordInputDelegate, new object[] { SCDesigner.Project.ActivePageIndex, index });
					}
				}
			}
		}
		/// <summary>
		/// The first parameter is either a literal audio index or, when it starts with "%", the
		/// name of a system variable whose Int value is the index. Indexes outside the project's
		/// audio list are ignored.
		/// </summary>
		void PlayAudioFromString(SCEvent evt) {
			int index = -1;
			if (("" + evt.Parameter[0].Value).StartsWith("%")) {
				index = ParentProject.FindSystemVariable("" + evt.Parameter[0].Value).Int;
			} else {
				index = int.Parse("" + evt.Parameter[0].Value);
			}

			if (index > -1 && index < ParentProject.Audio.Length) {
				PlayAudio(index);
			}
		}
		/// <summary>
		/// Runs only while connections are enabled in the application. It stops the connection,
		/// waits 100 ms and starts it again, ignoring failures in either step.
		/// </summary>
		void ConnectionReconnect(int p) {
			if (SCDesigner.App.ConnectionsEnabled) {
				try {
					ParentProject.Connections[p].Stop();
				} catch (Exception) { }
				System.Threading.Thread.Sleep(100);
				try {
					ParentProject.Connections[p].Start();
				} catch (Exception) { }
			}
		}
		/// <summary>
		/// Stops the connection whether or not connections are enabled, ignoring failures.
		/// </summary>
		void ConnectionDisconnect(int p) {
			try {
				ParentProject.Connections[p].Stop();
			} catch (Exception) { }
		}
		/// <summary>
		/// Starts the connection only while connections are enabled in the application.
		/// </summary>
		void ConnectionConnect(int p) {
			if (SCDesigner.App.ConnectionsEnabled) {
				try {
					ParentProject.Connections[p].Start();
				} catch (Exception) { }
			}
		}
		/// <summary>
		/// Throws ERROR_FUNCTION_NOT_SUPPORTED, so Work reports these control server commands as
		/// errors.
		/// </summary>
		void ControlServerDisconnect() {
			throw new Exception(SCDesigner.RM.GetString("ERROR_FUNCTION_NOT_SUPPORTED"));
		}
		void ControlServerConnect(string p, int p_2) {
			throw new Exception(SCDesigner.RM.GetString("ERROR_FUNCTION_NOT_SUPPORTED"));
		}
		/// <summary>
		/// Reads the value of another object and gives it to the parent. Indicators give their
		/// IndicatorStatus minus Indic_Grey, so a grey indicator reads 0; text fields give their
		/// Text; other objects give Value.
		/// </summary>
		void GetObjectValue(int objectid) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				if (ParentObject != null || ParentSystemVariable != null) {
					object value = obj.Value;
					if (obj.Type == ObjectType.Indicator) {
						value = ((SCIndicator)obj).IndicatorStatus - (int)SCIndicatorStatus.Indic_Grey;
					} else if (obj.Type == ObjectType.Textfield) {
						value = ((SCTextfield)obj).Text;
					}
					if (ParentObject != null) {
						switch (ParentObject.Type) {
							case ObjectType.Textfield:
								ParentObject.Text = "" + value;
								break;
							case ObjectType.Indicator:
								// An indicator parent turns on for "1" or a case-insensitive
								// "true" and turns off for anything else.
								if (value.ToString().Equals("1") || value.ToString().ToLower().Equals("true")) {
									TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
								} else {
									TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
								}
								break;
							case ObjectType.Statusbar:
								try {
									// A status bar parent needs integer text; any other text
									// throws ERROR_SYSVAR_WRONG_FORMAT, which Work reports.
									ParentObject.Value = int.Parse("" + value);
								} catch (Exception) {
									throw new Exception(SCDesigner.RM.GetString("ERROR_SYSVAR_WRONG_FORMAT"));
								}
								break;
						}
					} else if (ParentSystemVariable != null) {
						// A system variable parent receives the value object unchanged.
						ParentSystemVariable.Value = value;
					}
				}
			}
		}
		/// <summary>
		/// Copies a system variable into an object parent. Text that contains a decimal part is cut
		/// to two decimals. If the variable is not found, the text stays empty and the integer
		/// stays 0.
		/// </summary>
		void GetSystemVariable(string var_name) {
			if (ParentObject != null) {
				SCSystemVariable var = ParentProject.FindSystemVariable(var_name);
				int var_int = 0;
				object var_object = "";
				try {
					var_object = var.Value;
					try {
						// The patterns keep the leading digits and two digits after the separator.
						// For example, "3,14159" becomes "3,14" with the first pattern and
						// "21.456" becomes "21.45" with the second; text without a match is kept
						// whole.
						System.Text.RegularExpressions.Regex regspecial = new System.Text.RegularExpressions.Regex("0*[0-9]*,[0-9][0-9]");
						System.Text.RegularExpressions.Regex regspecial2 = new System.Text.RegularExpressions.Regex("0*[0-9]*.[0-9][0-9]");
						if (regspecial.IsMatch("" + var_object)) {
							var_object = regspecial.Match("" + var_object).Value;
						} else if (regspecial2.IsMatch("" + var_object)) {
							var_object = regspecial2.Match("" + var_object).Value;
						}
					} catch (Exception) {
						var_object = var.Value;
					}
					// The integer value is read separately for status bar parents, so the
					// two-decimal cut does not affect them.
					var_int = var.Int;
				} catch (Exception) { }
				// Text fields get the cut text; indicators follow the same "1" or "true" rule as
				// GetObjectValue; status bars get the integer.
				switch (ParentObject.Type) {
					case ObjectType.Textfield:
						ParentObject.Text = "" + var_object;
						break;
					case ObjectType.Indicator:
						if (var_object.ToString().Equals("1") || var_object.ToString().ToLower().Equals("true")) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
						} else {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
						}
						break;
					case ObjectType.Statusbar:
						try {
							ParentObject.Value = var_int;
						} catch (Exception) {
							throw new Exception(SCDesigner.RM.GetString("ERROR_SYSVAR_WRONG_FORMAT"));
						}
						break;
				}
			}
		}
		/// <summary>
		/// Shows SCDesigner.MulticastDeviceString in a text field parent; other parent types are
		/// left unchanged.
		/// </summary>
		void GetMulticastDevices() {
			if (ParentObject != null && (ParentObject.Type == ObjectType.Textfield)) {
				((SCTextfield)ParentObject).Text = SCDesigner.MulticastDeviceString;
			}
		}
		/// <summary>
		/// Parses the value here, because ParseAllEventParametersAndValue skips code 209.
		/// Placeholders are resolved against the parent, or against the project alone when there is
		/// no parent.
		/// </summary>
		void AssignSystemVariable(string var_name, object value) {
			//parse value
			if (ParentObject != null) {
				value = ParentProject.ParseString("" + value, ParentObject);
			} else if (ParentSystemVariable != null) {
				value = ParentProject.ParseString("" + value, ParentSystemVariable);
			} else {
				value = ParentProject.ParseString("" + value);
			}
			// An unknown variable name makes the lookup return nothing usable and the assignment
			// throws, which Work reports as an event error.
			ParentProject.FindSystemVariable(var_name).Value = value;
			ParentProject.UpdateCurrentPage(ParentObject);
		}
		/// <summary>
		/// Sets the target's innerEnabled flag and invalidates it so it is redrawn in its enabled
		/// or disabled look.
		/// </summary>
		void ObjectEnable(int objectid, bool enable) {
			SCObject obj = SCDesigner.FindObjectInProject(objectid, false);
			if (obj != null) {
				obj.innerEnabled = enable;
				obj.Invalidate();
			}
		}
		/// <summary>
		/// Shows a blocking message box with the text after placeholder parsing. The executing
		/// thread waits until it is closed.
		/// </summary>
		void MessageBox(string p) {
			System.Windows.Forms.MessageBox.Show(ParentProject.ParseString(p), "Stageworks");
		}
		/// <summary>
		/// Queues a click on the object with the given index on the UI thread through the project's
		/// ButtonClickObjectIndexDelegate.
		/// </summary>
		void ButtonExecute(int p) {
			SCDesigner.App.BeginInvoke(ParentProject.ButtonClickObjectIndexDelegate, new object[] { p });
		}
		/// <summary>
		/// Writes the Wings version into a text field parent, as empty text when the version is not
		/// known (0 or less). The version and revision strings are joined and every comma becomes a
		/// dot.
		/// </summary>
		void GetWingsApplicationVersion(int p) {
			try {
				if (ParentObject != null//any object
					&& ParentObject.Type == ObjectType.Textfield //textfield
					&& SCDesigner.Project.Connections.Length > p //connection exists
					&& SCDesigner.Project.Connections[p].DeviceType == DeviceProtocolType.WingsPlatinum //connection is of type wings platinum
					) {
					if (((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[p].Connection.DeviceProtocol).Version <= 0) {
						ParentObject.Text = "";
					} else {
						string version_with_revision = ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[p].Connection.DeviceProtocol).VersionString + ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[p].Connection.DeviceProtocol).RevisionString;
						version_with_revision = version_with_revision.Replace(',', '.');
						ParentObject.Text = version_with_revision;
					}
				}
			} catch (Exception) { }
		}
		/// <summary>
		/// Maps the Wings application status to a fixed English word for text field parents, with
		/// -1 giving empty text and unlisted values leaving the text unchanged. A system variable
		/// parent gets the raw number as text.
		/// </summary>
		void GetWingsApplicationStatus(int p) {
			try {
				if (ParentObject != null//any object
					&& ParentObject.Type == ObjectType.Textfield //textfield
					&& SCDesigner.Project.Connections.Length > p //connection exists
					&& SCDesigner.Project.Connections[p].DeviceType == DeviceProtocolType.WingsPlatinum //connection is of type wings platinum
					) {
					switch (((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[p].Connection.DeviceProtocol).ApplicationStatus) {
						case -1:
							ParentObject.Text = "";
							break;
						case (int)SCWingsApplicationStatus.Stopped:
							ParentObject.Text = "Stopped";
							break;
						case (int)SCWingsApplicationStatus.Play:
							ParentObject.Text = "Play";
							break;
						case (int)SCWingsApplicationStatus.Pause:
							ParentObject.Text = "Pause";
							break;
						case (int)SCWingsApplicationStatus.Record:
							ParentObject.Text = "Record";
							break;
						case (int)SCWingsApplicationStatus.RecordPause:
							ParentObject.Text = "Record Pause";
							break;
						case (int)SCWingsApplicationStatus.Busy:
							ParentObject.Text = "Busy";
							break;
					}
				}
				// The exact type check means a variable of a derived type does not receive the
				// status.
				if (ParentSystemVariable != null && ParentSystemVariable.GetType() == typeof(SCSystemVariable)
					&& SCDesigner.Project.Connections.Length > p //connection exists
					&& SCDesigner.Project.Connections[p].DeviceType == DeviceProtocolType.WingsPlatinum //connection is of type wings platinum
					) {
					ParentSystemVariable.Value = "" + ((SCDeviceProtocolWingsPlatinum)ParentProject.Connections[p].Connection.DeviceProtocol).ApplicationStatus;
				}
			} catch (Exception) { }
		}
		void TimerDisable(int p) {
			SCDesigner.App.BeginInvoke(TimerStatusDelegate, new object[] { p, false });
		}
		void TimerEnable(int p) {
			SCDesigner.App.BeginInvoke(TimerStatusDelegate, new object[] { p, true });
		}
		/// <summary>
		/// Runs on the UI thread through TimerStatusDelegate and enables or disables the project
		/// timer at index p.
		/// </summary>
		void TimerStatusMethod(int p, bool enabled) {
			if (enabled) {
				SCDesigner.Project.Timers[p].Enable();
			} else {
				SCDesigner.Project.Timers[p].Disable(false);
			}
		}
		/// <summary>
		/// Starts the path through the shell, so a document opens in its associated program.
		/// </summary>
		void RunLocalFile(string p) {
			Process.Start(p);
		}
		/// <summary>
		/// Replaces strftime-style codes with parts of the current local time and reports the
		/// result. Day and month names come from resources, and two-digit fields are zero-padded by
		/// Expand.
		/// </summary>
		void GetDateTime(string p) {
			if (p != null) {
				// The combined codes %#x and %#c are replaced first and insert "%A, ", which the
				// %A step below then turns into the weekday name.
				p = p.Replace("%#x", "%A, " + DateTime.Now.ToLongDateString());
				p = p.Replace("%#c", "%A, " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString());
				p = p.Replace("%H", Expand(DateTime.Now.Hour));
				p = p.Replace("%M", Expand(DateTime.Now.Minute));
				p = p.Replace("%S", Expand(DateTime.Now.Second));
				p = p.Replace("%d", Expand(DateTime.Now.Day));
				p = p.Replace("%m", Expand(DateTime.Now.Month));
				p = p.Replace("%Y", "" + DateTime.Now.Year);
				// A four-digit year gives its last two digits.
				p = p.Replace("%y", ("" + DateTime.Now.Year).Substring(2));
				p = p.Replace("%A", SCDesigner.RM.GetString("" + DateTime.Now.DayOfWeek));
				p = p.Replace("%a", SCDesigner.RM.GetString("" + DateTime.Now.DayOfWeek + "Short"));
				p = p.Replace("%b", SCDesigner.RM.GetString("MonthShort" + DateTime.Now.Month));
				p = p.Replace("%B", SCDesigner.RM.GetString("Month" + DateTime.Now.Month));
				p = p.Replace("%c", DateTime.Now.ToString());
				p = p.Replace("%I", Hour12(DateTime.Now.Hour));
				p = p.Replace("%j", "" + DateTime.Now.DayOfYear);
				p = p.Replace("%p", GetAMorPM());
				// %U counts weeks starting on Sunday and %W weeks starting on Monday, both with
				// the first week beginning on the first day of the year.
				p = p.Replace("%U", "" + System.Threading.Thread.CurrentThread.CurrentCulture.Calendar.GetWeekOfYear(DateTime.Now, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday));
				p = p.Replace("%W", "" + System.Threading.Thread.CurrentThread.CurrentCulture.Calendar.GetWeekOfYear(DateTime.Now, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday));
				p = p.Replace("%w", SCDesigner.RM.GetString("" + DateTime.Now.DayOfWeek + "Number"));
				p = p.Replace("%x", DateTime.Now.ToShortDateString());
				p = p.Replace("%X", DateTime.Now.ToShortTimeString());
				// "%%" is collapsed to "%" last, after every other code has been replaced.
				p = p.Replace("%%", "%");
				SetStatus(p);
			}
		}
		/// <summary>
		/// Returns "a.m." for times before noon in minutes since midnight: 11:59 gives 719, which
		/// is below 720, and 12:00 gives 720, which gives "p.m.".
		/// </summary>
		string GetAMorPM() {
			DateTime now = DateTime.Now;
			TimeSpan time = now.TimeOfDay;
			if (time.Minutes + DateTime.Now.TimeOfDay.Hours * 60 < 12 * 60) {
				return "a.m.";
			} else {
				return "p.m.";
			}
		}
		/// <summary>
		/// Pads numbers below 10 with a leading zero, for example 7 gives "07" and 12 gives "12".
		/// </summary>
		string Expand(long i) {
			if (i < 10) return "0" + i; else return "" + i;
		}
		/// <summary>
		/// Converts to a 12-hour clock by subtracting 12 above 12, so 15 gives "3" and 12 stays
		/// "12".
		/// </summary>
		string Hour12(long i) {
			if (i <= 12) return "" + i; else return "" + (i - 12);
		}
		/// <summary>
		/// Plays the project audio entry at index p and disposes the player at the end of the using
		/// block; indexes at or beyond the list throw ERROR_INVALID_INDEX.
		/// </summary>
		void PlayAudio(int p) {
			if (p < SCDesigner.Project.Audio.Length) {
				using (System.Media.SoundPlayer player = new System.Media.SoundPlayer(SCDesigner.Project.Audio[p])) {
					player.Play();
				}
			} else {
				throw new Exception(SCDesigner.RM.GetString("ERROR_INVALID_INDEX"));
			}
		}
		void SetFullscreenStatus(int p) {
			throw new Exception(SCDesigner.RM.GetString("ERROR_FUNCTION_NOT_SUPPORTED"));
		}
		void SetScreenOrientation(int p) {
			throw new Exception(SCDesigner.RM.GetString("ERROR_FUNCTION_NOT_SUPPORTED"));
		}
		/// <summary>
		/// Lists every address of the local host name, each followed by a space, so two addresses
		/// give "a b ". Only text field parents are updated; GetLocalIP below does the same.
		/// </summary>
		void GetControlServerIP() {
			switch (ParentObject.Type) {
				case ObjectType.Textfield:
					string myHost = Dns.GetHostName();
					string myIP = "";
					System.Net.IPAddress[] ipList = Dns.GetHostAddresses(myHost);
					for (int i = 0; i < ipList.Length; i++) {
						myIP += ipList[i].ToString() + " ";
					}
					ParentObject.Text = ("" + myIP);
					break;
			}
		}
		/// <summary>
		/// Writes the local host name into a text field parent.
		/// </summary>
		void GetControlServerName() {
			switch (ParentObject.Type) {
				case ObjectType.Textfield:
					string myHost = Dns.GetHostName();
					ParentObject.Text = ("" + myHost);
					break;
			}
		}
		void GetLocalIP() {
			switch (ParentObject.Type) {
				case ObjectType.Textfield:
					string myHost = Dns.GetHostName();
					string myIP = "";
					System.Net.IPAddress[] ipList = Dns.GetHostAddresses(myHost);
					for (int i = 0; i < ipList.Length; i++) {
						myIP += ipList[i].ToString() + " ";
					}
					ParentObject.Text = ("" + myIP);
					break;
			}
		}
		void GetControlServerStatus() {
		}
		/// <summary>
		/// Maps a level in tenths onto the system range: 10 gives 65530 and 5 gives 32765.
		/// </summary>
		void SetVolume(int p) {
			SCAudioControl.SetVolume(p * 6553);
		}
		void SetBacklight(int p) {
		}
		void GetWatchdogStatus() {
		}
		/// <summary>
		/// Reports SCDesigner.LANStatus: an indicator entry, the status text for text fields, and 1
		/// or 0 for system variables.
		/// </summary>
		void GetLANAdapterStatus() {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Indicator:
						if (SCDesigner.LANStatus) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
						} else {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
						}
						break;
					case ObjectType.Textfield:
						((SCTextfield)ParentObject).Text = SCDesigner.LANStatusText;
						break;
				}
			}
			if (ParentSystemVariable != null) {
				if (SCDesigner.LANStatus) {
					ParentSystemVariable.Value = 1;
				} else {
					ParentSystemVariable.Value = 0;
				}
			}
		}
		/// <summary>
		/// Same as GetLANAdapterStatus, using the wireless status and its text.
		/// </summary>
		void GetWlanAdapterStatus() {
			if (ParentObject != null) {
				switch (ParentObject.Type) {
					case ObjectType.Indicator:
						if (SCDesigner.WirelessStatus) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
						} else {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
						}
						break;
					case ObjectType.Textfield:
						((SCTextfield)ParentObject).Text = SCDesigner.WirelessStatusText;
						break;
				}
			}
			if (ParentSystemVariable != null) {
				if (SCDesigner.WirelessStatus) {
					ParentSystemVariable.Value = 1;
				} else {
					ParentSystemVariable.Value = 0;
				}
			}
		}
		/// <summary>
		/// Reports whether calendar execution is enabled: an indicator entry, the localised ENABLED
		/// or DISABLED text, or 1 or 0 for a system variable.
		/// </summary>
		void GetCalendarExecutionStatus() {
			if (ParentProject != null) {
				if (ParentObject != null) {
					switch (ParentObject.Type) {
						case ObjectType.Indicator:
							if (ParentProject.CalendarExecutionEnabled) {
								TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
							} else {
								TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
							}
							break;
						case ObjectType.Textfield:
							if (ParentProject.CalendarExecutionEnabled) {
								ParentObject.Text = SCDesigner.RM.GetString("ENABLED");
							} else {
								ParentObject.Text = SCDesigner.RM.GetString("DISABLED");
							}
							break;
					}
				}
				if (ParentSystemVariable != null) {
					if (ParentProject.CalendarExecutionEnabled) {
						ParentSystemVariable.Value = 1;
					} else {
						ParentSystemVariable.Value = 0;
					}
				}
			}
		}
		/// <summary>
		/// Writes the MAC address held by SCMacAddress into a text field parent.
		/// </summary>
		void GetMacAddress() {
			switch (ParentObject.Type) {
				case ObjectType.Textfield:
					ParentObject.Text = SCMacAddress.MacAddress;
					break;
			}
		}
		/// <summary>
		/// Reads the memory load in percent through GlobalMemoryStatus and shows it as a status bar
		/// value, as text such as "63%", or as an indicator. Failures are ignored.
		/// </summary>
		void GetMemoryUsage() {
			try {
				MemoryStatus mem = new MemoryStatus();
				ExternalFunctionality.GlobalMemoryStatus(out mem);
				switch (ParentObject.Type) {
					case ObjectType.Statusbar:
						ParentObject.Value = (int)(mem.MemoryLoad);
						break;
					case ObjectType.Textfield:
						ParentObject.Text = "" + (int)(mem.MemoryLoad) + "%";
						break;
					case ObjectType.Indicator:
						// The indicator turns on while the load is below 98 percent and off at 98
						// or above.
						if (((int)(mem.MemoryLoad)) < 98) {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
						} else {
							TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
						}
						break;
				}
			} catch (Exception) { }
		}
		/// <summary>
		/// Stops every connection and starts them again only when either connection toolbar button
		/// is enabled. The connection status display is then refreshed on the UI thread.
		/// </summary>
		void ReconnectAll() {
			SCDesigner.Project.ConnectionsStop(true);
			// The toolbar buttons are used as the sign that connections may be started; when both
			// are disabled the connections stay stopped.
			if (SCDesigner.App.tb_button_connection_start.Enabled || SCDesigner.App.tb_button_connection_stop.Enabled) {
				SCDesigner.Project.ConnectionsStart(true);
			}
			SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.UpdateDeviceConnectionStatusItems));
		}
		/// <summary>
		/// Stops every connection and refreshes the status display on the UI thread.
		/// </summary>
		void DisconnectAll() {
			SCDesigner.Project.ConnectionsStop(true);
			SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.UpdateDeviceConnectionStatusItems));
		}
		/// <summary>
		/// Starts every connection under the same toolbar condition as ReconnectAll, and refreshes
		/// the status display only when it did start them.
		/// </summary>
		void ConnectAll() {
			if (SCDesigner.App.tb_button_connection_start.Enabled || SCDesigner.App.tb_button_connection_stop.Enabled) {
				SCDesigner.Project.ConnectionsStart(true);
				SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.UpdateDeviceConnectionStatusItems));
			}
		}
		/// <summary>
		/// Throws ERROR_FUNCTION_NOT_SUPPORTED, so these device-only commands are reported as event
		/// errors.
		/// </summary>
		public static void Vibrate(int time) {
			throw new Exception(SCDesigner.RM.GetString("ERROR_FUNCTION_NOT_SUPPORTED"));
		}
		public static void SetLEDState(int led_id, int state) {
			throw new Exception(SCDesigner.RM.GetString("ERROR_FUNCTION_NOT_SUPPORTED"));
		}
		/// <summary>
		/// Reports SCDesigner.WirelessStrength as a status bar value, as percent text or as an
		/// indicator that is on above 0. System variables get the raw value.
		/// </summary>
		void GetWirelessStrength() {
			if (ParentObject != null) {
				try {
					switch (ParentObject.Type) {
						case ObjectType.Statusbar:
							ParentObject.Value = (int)(SCDesigner.WirelessStrength);
							break;
						case ObjectType.Textfield:
							ParentObject.Text = "" + ((int)(SCDesigner.WirelessStrength)) + "%";
							break;
						case ObjectType.Indicator:
							if (((int)(SCDesigner.WirelessStrength)) > 0) {
								TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
							} else {
								TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
							}
							break;
					}
				} catch (Exception) { }
			}
			if (ParentSystemVariable != null) {
				ParentSystemVariable.Value = SCDesigner.WirelessStrength;
			}
		}
		/// <summary>
		/// Reads the battery charge through SCPowerStatus. The indicator is on above 10 percent,
		/// and status bars and text fields show the percentage.
		/// </summary>
		void GetBatteryState() {
			SCPowerStatus sts = new SCPowerStatus();
			switch (ParentObject.Type) {
				case ObjectType.Statusbar:
					ParentObject.Value = sts.BatteryLifePercent;
					break;
				case ObjectType.Textfield:
					ParentObject.Text = "" + sts.BatteryLifePercent + "%";
					break;
				case ObjectType.Indicator:
					if (sts.BatteryLifePercent > 10) {
						TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
					} else {
						TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
					}
					break;
			}
			sts = null;
		}
		/// <summary>
		/// Sends a wake packet to the MAC address given as text. It accepts 12 characters (hex
		/// digits only) or 17 characters (with separators); other lengths and empty text throw
		/// ERROR_PARAMETER_WRONG_LENGTH, while send failures are ignored.
		/// </summary>
		public void WakeOnLan(SCParameter[] Parameter) {
			if (Parameter.Length > 0 && ((string)Parameter[0].Value).Length != 0) {
				if (((string)Parameter[0].Value).Length == 12 || ((string)Parameter[0].Value).Length == 17) {
					try {
						MagicPacket pac = new MagicPacket("" + Parameter[0].Value);
						pac.WakeUp();
					} catch (Exception) { }
				} else {
					//Wrong Parameter-Length
					throw new Exception(SCDesigner.RM.GetString("ERROR_PARAMETER_WRONG_LENGTH"));
				}
			} else {
				//No or empty Parameter
				throw new Exception(SCDesigner.RM.GetString("ERROR_PARAMETER_WRONG_LENGTH"));
			}
		}
		/// <summary>
		/// Reports the state of the connection at the given index. Indicators turn on when it is
		/// connected; text fields show CONNECTED, the connection's error message when there is one,
		/// or DISCONNECTED.
		/// </summary>
		public void GetConnectionState(int connection_index) {
			if (SCDesigner.Project != null && connection_index < SCDesigner.Project.Connections.Length) {
				if (ParentObject != null || ParentSystemVariable != null) {
					if (ParentObject != null) {
						switch (ParentObject.Type) {
							case ObjectType.Indicator:
								if (SCDesigner.Project.Connections[connection_index].Connected) {
									TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Red);
								} else {
									TemporaryIndicatorStatus = SCDesigner.@add(TemporaryIndicatorStatus, (int)SCIndicatorStatus.Indic_Grey);
								}
								break;
							case ObjectType.Textfield:
								if (SCDesigner.Project.Connections[connection_index].Connected) {
									((SCTextfield)ParentObject).Text = SCDesigner.RM.GetString("CONNECTED");
								} else if (SCDesigner.Project.Connections[connection_index].ErrorMessage.Length > 0) {
									ParentObject.Text = SCDesigner.Project.Connections[connection_index].ErrorMessage;
								} else {
									((SCTextfield)ParentObject).Text = SCDesigner.RM.GetString("DISCONNECTED");
								}
								break;
						}
					} else {
						// System variables are updated only when there is no object parent,
						// because this branch is the else of the object-parent check.
						if (SCDesigner.Project.Connections[connection_index].Connected) {
							ParentSystemVariable.Value = 1;
						} else {
							ParentSystemVariable.Value = 0;
						}
					}
				}
			}
		}
		/// <summary>
		/// Every command reads the project through this property, which returns the current
		/// SCDesigner.Project or null if reading it throws.
		/// </summary>
		SCProject ParentProject {
			get {
				try {
					return SCDesigner.Project;
				} catch (Exception) { }
				return null;
			}
		}
		/// <summary>
		/// Runs on the UI thread through SetObjectPropertyDelegate. Property index 1 with string
		/// input sets the object's status by name; other properties are parsed as integers where
		/// their type is vt_int. Any failure, including an index beyond the property list, is
		/// absorbed by the outer catch, and the call then has no effect.
		/// </summary>
		void SetObjectPropertyMethod(int ObjectId, int ObjectProperty, object ObjectValue) {
			try {
				SCObject obj = SCDesigner.FindObjectInProject(ObjectId, false);
				if (obj != null && obj.Properties.Length > ObjectProperty) {
					object old_value = obj.Properties[ObjectProperty].Value;
					// Status names map to ObjectStatus values and both Status and
					// StatusBeforeMouseDown are set. A name not listed leaves a string, whose cast
					// throws into the outer catch.
					if (ObjectValue.GetType() == typeof(string) && ObjectProperty == 1) {
						//set status via string
						switch ((string)ObjectValue) {
							case "Normal":
								ObjectValue = (int)ObjectStatus.Normal;
								break;
							case "MouseOver":
								ObjectValue = (int)ObjectStatus.MouseOver;
								break;
							case "MouseDown":
								ObjectValue = (int)ObjectStatus.MouseDown;
								break;
						}
						obj.Status = (ObjectStatus)ObjectValue;
						obj.StatusBeforeMouseDown = (ObjectStatus)ObjectValue;
					} else {
						//set property via string
						if (obj.Properties[ObjectProperty].ValueType == (int)SCObjectPropertyValueType.vt_int) {
							// Integer properties take the parsed number, so "25" becomes 25 and
							// text that cannot be parsed throws into the outer catch.
							obj.Properties[ObjectProperty].Value = Int32.Parse("" + ObjectValue);
						} else if (ParentObject != null && ParentObject.Type == ObjectType.Keyboard) {
							obj.Properties[ObjectProperty].Value = "" + obj.Properties[ObjectProperty].Value + ObjectValue;
						} else {
							obj.Properties[ObjectProperty].Value = ObjectValue;
						}
					}
					obj.Invalidate();
					try {
						// A changed Value property fires the target's own OnChange and
						// OnSpecialValue events, so linked controls respond as if the user had
						// moved it. Non-numeric values skip this step silently.
						if (obj.Properties[ObjectProperty].Name.Equals("Value")) {
							if (!old_value.Equals(Int32.Parse("" + ObjectValue))) {
								obj.ExecuteEvents(new EventTrigger[] { EventTrigger.OnChange, EventTrigger.OnSpecialValue });
							}
						}
					} catch (Exception) { }
				} else {
					// A missing object or an index beyond the property list is turned into an
					// exception, which the catch below absorbs.
					throw new Exception(SCDesigner.RM.GetString("NOT_SUPPORTED"));
				}
			} catch (Exception) {

			}
		}
		/// <summary>
		/// Moves a fader one step towards its MinValue and fires its change events, but only if the
		/// result stays in range; a step that would pass the limit is not clamped and changes
		/// nothing. For example, with Min 0, Max 100, Value 5 and step 10 the result -5 is refused.
		/// </summary>
		void FaderDecrementMethod(int objectid, int step) {
			SCObject faderobj = SCDesigner.FindObjectInProject(objectid, false);
			if (faderobj != null) {
				// When MaxValue is not above MinValue the fader runs the other way, so moving
				// towards MinValue means adding the step: with Min 100, Max 0, Value 80 and step
				// 10 the value becomes 90.
				if (faderobj.MaxValue > faderobj.MinValue) {
					if (faderobj.Value - step >= faderobj.MinValue) {
						faderobj.Value = faderobj.Value - step;
						faderobj.ExecuteEvents(new EventTrigger[] { EventTrigger.OnChange, EventTrigger.OnSpecialValue });
					}
				} else if (faderobj.Value + step <= faderobj.MinValue) {
					faderobj.Value = faderobj.Value + step;
					faderobj.ExecuteEvents(new EventTrigger[] { EventTrigger.OnChange, EventTrigger.OnSpecialValue });
				}
			}
			faderobj = null;
		}
		/// <summary>
		/// Moves a fader one step towards its MaxValue under the same rules: with Min 0, Max 100,
		/// Value 95 and step 10 the result 105 is refused; with Min 100, Max 0, Value 30 and step
		/// 10 the value becomes 20.
		/// </summary>
		void FaderIncrementMethod(int objectid, int step) {
			SCObject faderobj = SCDesigner.FindObjectInProject(objectid, false);
			if (faderobj != null) {
				if (faderobj.MaxValue > faderobj.MinValue) {
					if (faderobj.Value + step <= faderobj.MaxValue) {
						faderobj.Value = faderobj.Value + step;
						faderobj.ExecuteEvents(new EventTrigger[] { EventTrigger.OnChange, EventTrigger.OnSpecialValue });
					}
				} else if (faderobj.Value - step >= faderobj.MaxValue) {
					faderobj.Value = faderobj.Value - step;
					faderobj.ExecuteEvents(new EventTrigger[] { EventTrigger.OnChange, EventTrigger.OnSpecialValue });
				}
			}
			faderobj = null;
		}

		// Use C# destructor syntax for finalization code.
		~SCEventExecutor() {
			// Simply call Dispose(false).
			Dispose(false);
		}


		/// <summary>
		/// Releases the event list and the parent references and aborts a worker thread that may
		/// still be running. SuppressFinalize skips the finalizer because the cleanup has already
		/// happened.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Makes repeated Dispose calls, and the finalizer after a Dispose, do nothing.
		/// </summary>
		private bool disposed = false;


		/// <summary>
		/// The same cleanup runs for both values of disposing, because the only resources handled
		/// are managed references and the worker thread.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!this.disposed) {
				Events = null;
				ParentObject = null;
				Triggers = null;
				// Aborting here stops a run that is still in progress; Work's error handlers do
				// not report the abort, because ThreadAbortException is caught separately.
				if (Thread != null) {
					Thread.Abort();
					Thread = null;
				}
			}
			disposed = true;
		}
	}
}
