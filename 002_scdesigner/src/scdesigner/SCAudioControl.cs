using System;
using System.Runtime.InteropServices;

namespace scdesigner
{
	/// <summary>
	/// The master volume of this computer's wave output, 0..65535 (the left channel; both channels
	/// are set alike).
	/// </summary>
	public class SCAudioControl
	{
		[DllImport("winmm.dll")]
		private static extern int waveOutGetVolume(IntPtr hwo, out uint dwVolume);

		[DllImport("winmm.dll")]
		private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

		public static int GetVolume()
		{
			uint volume;
			waveOutGetVolume(IntPtr.Zero, out volume);
			return (int)(volume & 0xFFFF);
		}

		public static void SetVolume(int volume)
		{
			uint value = (uint)Math.Max(0, Math.Min(65535, volume));
			waveOutSetVolume(IntPtr.Zero, (value << 16) | value);
		}
	}
}
