using System.Windows.Forms;
using Calendar;

namespace Calendar
{
	/// <summary>
	/// Handler used when appointments for a view are resolved.
	/// </summary>
	public delegate void ResolveAppointmentsEventHandler(object sender, ResolveAppointmentsEventArgs args);
}
