using System.Drawing;

namespace SharedLibrary.Properties
{
    /// <summary>
    /// Pictures of the library. The original artwork is not available: each picture is a blank
    /// placeholder of the right size.
    /// </summary>
    public static class Resources
    {
        private static Bitmap lock2_16Image;

        /// <summary>
        /// 16x16 lock sign drawn on previews of password-protected pages (blank placeholder).
        /// </summary>
        public static Bitmap lock2_16
        {
            get
            {
                if (lock2_16Image == null)
                    lock2_16Image = new Bitmap(16, 16);
                return lock2_16Image;
            }
        }
    }
}
