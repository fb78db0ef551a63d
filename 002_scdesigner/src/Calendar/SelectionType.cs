/*
 * Three selection kinds: a date range, an appointment, or nothing selected.
 */
namespace Calendar
{
	public enum SelectionType
	{
		DateRange,
		Appointment,
		None
	}
}
