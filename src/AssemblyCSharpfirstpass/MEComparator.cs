/*
 * Comparison methods for sorting music events ascending by Altitude or by TimeStamp, returning -1,
 * 0 or 1 in the form List<T>.Sort accepts. Ties give 0 and keep no guaranteed order.
 */
namespace AssemblyCSharpfirstpass
{
    public class MEComparator
    {
        public MEComparator() { }

        public static int AltitudeComparator(MusicEvent m1, MusicEvent m2)
        {
            if (m1.Altitude > m2.Altitude)
                return 1;
            if (m1.Altitude < m2.Altitude)
                return -1;
            return 0;
        }

        public static int TimeStampComparator(MusicEvent m1, MusicEvent m2)
        {
            if (m1.TimeStamp > m2.TimeStamp)
                return 1;
            if (m1.TimeStamp < m2.TimeStamp)
                return -1;
            return 0;   
        }
    }
}
