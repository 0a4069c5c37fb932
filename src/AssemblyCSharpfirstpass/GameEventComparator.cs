/*
 * Comparison for sorting game events by their music event's TimeStamp, earliest first. Equal
 * stamps compare as 0, so List.Sort may order them either way.
 */
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class GameEventComparator
    {
        public GameEventComparator() { }

        public static int TimeStampComparator(GameEvent m1, GameEvent m2)
        {
            if (m1.MusicEvent.TimeStamp > m2.MusicEvent.TimeStamp)
                return 1;
            if (m1.MusicEvent.TimeStamp < m2.MusicEvent.TimeStamp)
                return -1;
            return 0;
        }
    }
}
