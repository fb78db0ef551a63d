/*
 * Declares an internal Win32 class that has only an empty public constructor.
 */
using System.Windows.Forms;

namespace norlania
{
	internal class Win32
	{
		public Win32()
		{
		}
	}
}
