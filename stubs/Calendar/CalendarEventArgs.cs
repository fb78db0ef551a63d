// Stands in for the event argument classes of the Calendar DayView control library.
using System;
using System.Collections.Generic;

namespace Calendar
{
	/// <summary>
	/// Details of an appointment created in the day view.
	/// </summary>
	public class NewAppointmentEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Asks the handler for the appointments between StartDate and EndDate; the handler sets
	/// Appointments.
	/// </summary>
	public class ResolveAppointmentsEventArgs : EventArgs
	{
		private DateTime startDate;
		private DateTime endDate;
		private List<Appointment> appointments = new List<Appointment>();

		public ResolveAppointmentsEventArgs(DateTime startDate, DateTime endDate)
		{
			this.startDate = startDate;
			this.endDate = endDate;
		}

		public DateTime StartDate
		{
			get { return startDate; }
		}

		public DateTime EndDate
		{
			get { return endDate; }
		}

		public List<Appointment> Appointments
		{
			get { return appointments; }
			set { appointments = value; }
		}
	}
}
