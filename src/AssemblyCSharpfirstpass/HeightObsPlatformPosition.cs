using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// A HeightObs standing on the platform, the bottom of the ground band.
    /// </summary>
    public class HeightObsPlatformPosition : HeightObs
    {
        public HeightObsPlatformPosition(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        protected override float GetHeight()
        {
            return GameConfig.GLOBAL_MIN_POS_Y + gameGeometry.transform.localScale.y / 2f;
        }
    }
}
