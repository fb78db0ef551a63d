using System.Diagnostics;
using System.Resources;

namespace SharedLibrary.Code
{
    /// <summary>
    /// Shared services of the library: the string table and the error log.
    /// </summary>
    public static class Components
    {
        /// <summary>
        /// The string table src/Components/RM.resx; the build names the embedded table after its
        /// path in the project.
        /// </summary>
        public static readonly ResourceManager RM = new ResourceManager("SharedLibrary.src.Components.RM", typeof(Components).Assembly);

        /// <summary>
        /// Writes message to the trace log, as an error or as information.
        /// </summary>
        public static void WriteToEventLog(string message, bool isError)
        {
            if (isError)
                Trace.TraceError(message);
            else
                Trace.TraceInformation(message);
        }
    }
}
