/*
 * Carries one Appointment as event data, returned unchanged by the property.
 */
using System;

namespace Calendar
{
	public class AppointmentEventArgs : EventArgs 
	{
		
		private Appointment m_Appointment;

		public AppointmentEventArgs(Appointment appointment)

		{
			
			m_Appointment = appointment;
		
		}

		public Appointment Appointment
		{

			get 
			{  
				return m_Appointment;
			}

		}
	
	}
}
