/*
 * Tick counts for one second and one millisecond, in 100-nanosecond DateTime ticks.
 */
namespace SharedLibrary.Helper
{
    public class SCSecond
    {
        public static long Second = 10000000;
        public static long Millisecond = 10000;
    }
}
