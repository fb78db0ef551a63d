/*
 * Named project variable whose Value can be read as a rounded double or as an int, and which can
 * run its attached events on a timer. Enable starts a thread-pool timer that fires at once and
 * then every Interval milliseconds. Each tick launches an SCEventExecutor for the OnChange trigger
 * unless the previous one is still running. Custom serialization stores the five public fields but
 * not the timer or executor.
 */
using System;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// This class defines a SCSystemVariable object.
	/// </summary>
	[Serializable]
	public class SCSystemVariable : ISerializable
	{
		public string Name = "";
		public object InitialValue = "";
		public object Value = "";
		public SCEvent[] Events = new SCEvent[0];
		public int Interval = 1000;

		private System.Threading.Timer Timer;
		private SCEventExecutor Executor;

		public SCSystemVariable()
		{
			this.Name = "";
			this.InitialValue = "";
			this.Value = "";
			this.Events = new SCEvent[0];
		}

		#region "Serializable"
		public SCSystemVariable(SerializationInfo info, StreamingContext ctxt)
		{
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.InitialValue = (object)info.GetValue("InitialValue", typeof(object));
			this.Value = (object)info.GetValue("Value", typeof(object));

			// Events and Interval are read inside try blocks so data saved without them still
			// loads, keeping the defaults of no events and 1000 ms.
			try { this.Events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[])); }
			catch (Exception) { }

			try { this.Interval = (int)info.GetValue("Interval", typeof(int)); }
			catch (Exception) { }
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Name", (object)this.Name);
			info.AddValue("InitialValue", (object)this.InitialValue);
			info.AddValue("Value", (object)this.Value);
			info.AddValue("Events", (object)this.Events);
			info.AddValue("Interval", (int)this.Interval);
		}
		#endregion

		public double Double
		{
			get { return (double)(System.Math.Round(double.Parse(this.Value.ToString()), 2)); }
		}

		public int Int
		{
			get
			{
				// Parsing as int first and then as double truncates decimals: "3.7" fails
				// int.Parse and becomes 3, and "-3.7" becomes -3.
				try { return int.Parse(this.Value.ToString()); }
				catch (Exception) { } // convert to double if needed

				return (int)(double.Parse(this.Value.ToString()));                
			}
		}

		private void Timer_Tick(object state)
		{
            // Ticks can arrive while a long run is still going, so a running executor is left
            // alone and that tick does nothing; a finished one is disposed before being replaced.
            if ((Executor == null) || (!Executor.IsRunning)) {
                if (Executor != null)
                {
                    try {
                        Executor.Dispose();
                    } catch (Exception) { }              
                    Executor = null;
                }

                Executor = new SCEventExecutor(this.Events, this, new EventTrigger[] { EventTrigger.OnChange, });
                Executor.Start(false);
            }
		}

		public void Enable()
		{
			// Nothing is scheduled when there are no events, and a second Enable keeps the
			// existing timer.
			if ((this.Timer == null) && (this.Events.Length > 0)){
				Timer = new System.Threading.Timer(new System.Threading.TimerCallback(Timer_Tick), null, 0, this.Interval);
			}
		}

		public void Disable()
		{							
			if (Timer != null) {
				try { Timer.Dispose(); } 
				catch (Exception) { }
				Timer = null;
			}
		}
		
		internal SCSystemVariable Clone(){
		
			SCSystemVariable copy = new SCSystemVariable();
			// Events are copied one by one through SCEvent.copyTemplate, and the name gets a
			// suffix from FindUniqueIndex over all system variable names. Value and Interval are
			// not copied, so the copy starts with their defaults.
			copy.Events = new SCEvent[Events.Length];
			
			for (int i = 0; i < copy.Events.Length; i++) {
				copy.Events[i] = SCEvent.copyTemplate(Events[i]);			
			}		
			
			copy.Name = this.Name + "_" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllSystemVariableNames(), this.Name);
			copy.InitialValue = this.InitialValue;
			
			return copy;			
		}
	}
}
