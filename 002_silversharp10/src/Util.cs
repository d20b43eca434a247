/*
 * Exchanges two doubles in place through a temporary, using ref parameters.
 */
namespace SilverSharp
{
    public static class Util
    {
        public static void Swap(ref double d1, ref double d2)
        {
            double d = d1; d1 = d2; d2 = d;
        }
    }
}
