namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// One entry of the levels list. id picks the level script; idRelease (1-20) is the level's place
    /// in order, its unlock rank and the index of its saved score.
    /// </summary>
    public class LevelXml
    {
        public int id;
        public int idRelease;
        public EmotionType emotion;
        public string songNameUI;
        public string artist;
        public string songNameSC;
        public string linkSC;
        public string endOfLevelMsg;
        public bool isPaidOnly;

        /// <summary>
        /// Resources name of the level's song: its clip and its analysed music events.
        /// </summary>
        public string songResource;
    }
}
