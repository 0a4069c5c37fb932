namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// Base of every timed event: the deployer activates it when the song reaches its music event's
    /// time. The music event's Params carry the event's settings, such as "value".
    /// </summary>
    public class GameEvent : UnityEngine.Object
    {
        public MusicEvent MusicEvent;

        public GameEvent(MusicEvent musicEvent)
        {
            MusicEvent = musicEvent;
        }

        public virtual void ActivateSelf()
        {
        }
    }
}
