using System.Collections;
using System.Globalization;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class MusicEvent
    {
        public Hashtable Params;
        public float Altitude;
        public float TimeStamp;
        public MusicEvent(string alt, string timeStamp)
        {
            // Altitude is stored scaled by 1000, e.g. "0.25" becomes 250; the data always uses a
            // decimal point, whatever the device's culture.
            Altitude = float.Parse(alt, CultureInfo.InvariantCulture) * 1000;
            TimeStamp = float.Parse(timeStamp, CultureInfo.InvariantCulture);
            Params = new Hashtable();
        }
        
        public MusicEvent(float alt, float timeStamp)
        {
            // Scales by 1000 too, so a value that is already scaled gets multiplied again.
            Altitude = alt*1000;
            TimeStamp = timeStamp;
            Params = new Hashtable();
        }
       
    }
}
