/*
 * Contract for a DayView tool: it can be reset, is bound to a DayView, and is driven by mouse
 * move, up and down events.
 */
using System.Windows.Forms;

namespace Calendar
{
	public interface ITool
	{
		void Reset();
		DayView DayView
		{
			set;
			get;
		}
		// Handle mouse events
		void MouseMove(MouseEventArgs e);
		void MouseUp(MouseEventArgs e);
		void MouseDown(MouseEventArgs e);
	}
}
