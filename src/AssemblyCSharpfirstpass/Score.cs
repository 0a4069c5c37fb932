/*
 * Holds one run's results: total points, the player's and reference pure scores, the longest combo
 * and whether the run finished. Both methods read GameConfig.Score rather than the instance they
 * are called on.
 */
namespace AssemblyCSharpfirstpass
{
    public class Score
	{
        public int maxAccumulated;

        public bool isCompleteRun;

        public int points = 0;

        public int userPureScore;

        public int refPureScore;

        public Score(int points, int userPureScore, int refPureScore, int maxAccumulated, bool isCompleteRun) {
        	this.points = points;
        	this.userPureScore = userPureScore;
            this.refPureScore = refPureScore;
            this.isCompleteRun = isCompleteRun;
            this.maxAccumulated = maxAccumulated;
        }

        public int GetMatchedMapping()
        {
            // Truncates the ratio to a whole percentage, e.g. userPureScore 45 and refPureScore 60
            // give 4500 / 60f = 75.
            return (int)((100 * GameConfig.Score.userPureScore) / (float)GameConfig.Score.refPureScore);
        }

        public string GetShareMessage()
        {
            return "I've just got " + GameConfig.Score.GetMatchedMapping() + "% correct moves and a score of " + GameConfig.Score.points + " pts," + " Level " + GameConfig.CurrentLevelXml.idRelease + ", @Sync_Seven game!";
        }
        
	}

}
