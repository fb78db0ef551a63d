/*
 * Delegate signature for handlers that get a NewAppointmentEventArgs from a sender.
 */
using System.Windows.Forms;
using Calendar;

namespace Calendar
{
	public delegate void NewAppointmentEventHandler(object sender, NewAppointmentEventArgs args);
}
