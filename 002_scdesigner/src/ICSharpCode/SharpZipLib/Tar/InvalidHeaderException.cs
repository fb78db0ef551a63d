namespace ICSharpCode.SharpZipLib.Tar
{
    /// <summary>
    /// Exception used for an invalid tar header.
    /// </summary>
    public class InvalidHeaderException : TarException
    {
        /// <summary>
        /// Constructor for a default <see cref="InvalidHeaderException"></see>
        /// </summary>
        public InvalidHeaderException()
        {
        }

        /// <summary>
        /// Constructor with a string message.
        /// </summary>
        /// <param name="msg"></param>
		public InvalidHeaderException(string msg) : base(msg)
        {
        }
    }
}
