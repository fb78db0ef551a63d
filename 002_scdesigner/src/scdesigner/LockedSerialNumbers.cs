/*
 * Holds one static string of space-separated serial tokens; the class has no other behavior.
 */
namespace scdesigner
{
	public class LockedSerialNumbers
	{

		public LockedSerialNumbers()
		{
		}

		public static string Serials = "C1A0BB56901A0C0599AE 4509BD7A1F2705E64744 9A88063A93F1E3B5F830 55CB3D2660D66BF07D4C AB58963D17F5D327DF89 55CBBD2660D66BF07D4C CA255329E09B28C69DA6 E3BD13F19B031EB46FF6 E3BD13F19B031EB46FF6";
	}
}
