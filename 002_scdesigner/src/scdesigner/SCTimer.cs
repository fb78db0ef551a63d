/*
 * Named, serializable timer that runs its events on the OnTimer trigger every Interval
 * milliseconds once enabled. Enable and Disable start and stop a thread-pool timer and set Status
 * to the localized ACTIVE or INACTIVE text. They also ask the main window to reload its timer
 * list. Each tick starts a new SCEventExecutor unless the last one is still running.
 */
using System;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// This class defines a SCTimer object.
	/// </summary>
	[Serializable]
	public class SCTimer :  ISerializable
	{
		private System.Threading.Timer Timer;
		private SCEventExecutor Executor;

		public SCEvent[] Events = new SCEvent[0];
		public string Name = "";	
		public EventTrigger[] Trigger = new EventTrigger[] { EventTrigger.OnTimer, EventTrigger.OnTimer };
		public EventType[] AllowedEventTypes = new EventType[] { EventType.Send, };
		public int Interval = 1000;
		public string Status = "";
			
		public SCTimer()
		{
			this.Status = SCDesigner.RM.GetString("INACTIVE");
		}

		#region "Serializable"
		/// <summary>
		/// Status is reset, so a loaded timer always starts inactive. Unlike SCSystemVariable these
		/// reads are not guarded, so data missing any of the three keys throws and fails to load.
		/// </summary>
		public SCTimer(SerializationInfo info, StreamingContext ctxt)
		{
			this.Status = SCDesigner.RM.GetString("INACTIVE");
			this.Events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			this.Interval = (int)info.GetValue("Interval", typeof(int));
			this.Name = (string)info.GetValue("Name", typeof(string));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{                         
			info.AddValue("Events", (object)this.Events);		
			info.AddValue("Interval", (int)this.Interval);
			info.AddValue("Name", (object)this.Name);
		}
		#endregion

		private void Timer_Tick(object state)
		{                                     
			if( (Executor == null) || (!Executor.IsRunning) ) {
				Executor = new SCEventExecutor(this.Events, new EventTrigger[] { EventTrigger.OnTimer });
				Executor.Start(true);
			}
		}
		
		public void Enable()
		{
			if (this.Timer == null) {
				// The first tick comes one Interval after enabling, not at once.
				this.Timer = new System.Threading.Timer(new System.Threading.TimerCallback(Timer_Tick), null, this.Interval, this.Interval);	
			}
			
			this.Status = SCDesigner.RM.GetString("ACTIVE");
	        
			// update UI in the ListView
			SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.LoadTimerList));			
		}

		public void Disable(bool silent)
		{							
			if (this.Timer != null) {
				try { Timer.Dispose(); } 
				catch (Exception) { }
				Timer = null;
			}
			
			this.Status = SCDesigner.RM.GetString("INACTIVE");
			
			// A silent Disable updates Status but skips the list refresh.
			if( ! silent)
				SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.LoadTimerList));
		}

		internal SCTimer Clone()
		{
			SCTimer Timer = new SCTimer();
			
			// Array.Clone copies only the array, so the copy shares the same SCEvent objects with
			// this timer.
			Timer.Events = (SCEvent[])Events.Clone();
			Timer.Name = this.Name + "_" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllTimerNames(), this.Name);
            Timer.Interval = this.Interval;

			return Timer;			
		}
	}	
}
