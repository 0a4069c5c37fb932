/*
 * Scores one move: with an Electric2D manager and a close enough player it adds mode and turn
 * points and returns true. Otherwise it banks and resets the combo and returns false.
 */
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using UnityEngine;

public class ScoreLogicManagerElectric2D
{
    public static bool ChangeScore(float playerToTargetDist, List<GameEvent> gameEvents, int nextGameEvent)
    {
        var scoreManager = GameConfig.ScoreGUIManager as ScoreGUIManagerElectric2D;
        // Unity's bool conversion is false for null, so other manager types skip scoring.
        if (scoreManager) {
            if (playerToTargetDist < GameConfig.MIN_DISTANCE_FOR_POINT) {
                // burst
                if (GameConfig.CurrentGPMode == GPModeElectric2D.Burst) {
                    scoreManager.ChangeScore(ScoreTypeElectric2D.Burst);
                }
                // trails time
                if (GameConfig.CurrentGPMode == GPModeElectric2D.TrailTime) {
                    scoreManager.ChangeScore(ScoreTypeElectric2D.TrialWidth);
                }
                // Each award is a separate call, so each enters the combo; e.g. a close Burst move
                // with a same-type event within COMBO_TIME_DIFF_MIN earns 4 + 1 + 2 = 7.
                scoreManager.ChangeScore(ScoreTypeElectric2D.OneTurn);
                if (nextGameEvent > 0) {
                    var prevOfSameTypeEventIndex = FindPreviousOfSameType(gameEvents, gameEvents[nextGameEvent], nextGameEvent);
                    if (prevOfSameTypeEventIndex != -1 && (gameEvents[nextGameEvent].MusicEvent.TimeStamp - gameEvents[prevOfSameTypeEventIndex].MusicEvent.TimeStamp) < GameConfig.COMBO_TIME_DIFF_MIN) {
                        scoreManager.ChangeScore(ScoreTypeElectric2D.DoubleTurn);
                    }
                }
                return true;
            } else {
                scoreManager.ClearAccumulation();
                // Scoring None adds 0 but still shows an unsigned white combo and marks the
                // manager as scored.
                scoreManager.ChangeScore(ScoreTypeElectric2D.None);
            }
        }
        return false;
    }

    private static int FindPreviousOfSameType(List<GameEvent> gameEvents, object objRef, int nextGameEvent)
    {
        // Returns the nearest earlier index whose runtime type equals objRef's, or -1.
        for (int i = nextGameEvent - 1; i > -1; i--) {
            if (gameEvents[i].GetType() == objRef.GetType()) {
                return i;
            }
        }
        return -1;
    }
}
