/*
 * Exposes the Windows kernel32 GlobalMemoryStatus call, which fills a MemoryStatus structure with
 * current memory figures.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace scdesigner
{
    public class ExternalFunctionality
    {
        [DllImport("kernel32.dll")]
        public static extern void GlobalMemoryStatus(out MemoryStatus stat);
    }
}
