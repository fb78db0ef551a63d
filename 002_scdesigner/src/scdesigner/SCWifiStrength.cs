/*
 * Always reports signal strength 100 without measuring anything.
 */
using System.Management;

namespace scdesigner
{
	public class SCWiFiStrength
	{
	    public static int Strength {get {return 100;}}

	    public SCWiFiStrength()
		{
		}
	}
}
