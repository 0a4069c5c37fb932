/*
 * Holds process-wide static state: references that scene components register in their Start
 * methods, tuning constants, and flags such as DoUpdate, IsPaused and IsAlreadySignedIn.
 * References stay null until their owner runs, so callers depend on the order in which scene
 * objects start. Being static, the values persist across scene loads.
 */
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using UnityEngine;

public class GameConfig
{
    public static ScoreSetter ScoreSetter;

    public static LeaderboardController LeaderBoardController;

    public static AchievementsController AchievementsController;
    public static string UNITY_ADS_ID = "YOUR_UNITY_ADS_GAME_ID";

    public static GameObject PaidOnlyMsg;

    public static UnityAdsManager UnityAdsManager;

    public static string LEADERBOARD_STRING = "YOUR_LEADERBOARD_ID";

    public static float SONG_MAX_TIME;
    /// <summary>
    /// Gates every Social report in AchievementsController and LeaderboardController; the sign-in
    /// controllers' callbacks set it.
    /// </summary>
    public static bool IsAlreadySignedIn = false;
    public static int ArtistsSceneCameraCurrent = 0;
    public static List<GameObject> ArtistsSceneContainer;
    /// <summary>
    /// Chooses whether LeaderboardController.GetAvg averages 10 or 20 level scores.
    /// </summary>
    public static bool IsFreeVersion = false;
    public static int LEVEL_ID_TEST = 9;
    public static LevelXml CurrentLevelXml;

    public static EndOfLevelMsgController EndOfLevelMsgController;

    public static ResumeMenuManager ResumeMenuManager;

    public static PauseMenuManager PauseMenuManager;

    public static CameraSmoothFollowElectric2D CameraSmoothFollow;

    /// <summary>
    /// Null until InitializerManager.Start creates it, so components that add themselves must start
    /// after that.
    /// </summary>
    public static List<MonoBehaviour> AnimationScripts;

    public static Camera CameraBG;

    public static Camera CameraMain;

    public static ComboTextGUIHandler ComboTextManager;

    public static TerminationManager TerminationManager;

    public static TrackerArrow TrackerArrow;

    public static float LevelActualStartTime;

    public static GameEventsDeployer GameEventsDeployer;

    public static CameraEffectsElectric2D CameraEffectsElectric2D;

    public static GPModeElectric2D CurrentGPMode = GPModeElectric2D.Normal;

    public static BurstModeTextManager BurstModeTextManager;

    public static string SongName;
    public static int CameraCurrentStation;

    public static TransitionsController TransitionsController;

    public static SwipeController SwipeController;

    public static GyroController GyroController;

    public static ScoreGUIManager ScoreGUIManager;

    public static bool IsPaused = false;

    public static float PLAYER_MOVE_SPEED_ELECTRIC_2D = 27f;

    public static float MIN_DISTANCE_FOR_POINT = 4.5f;

    public static GameObject PlayerAutomated;

    public static GameObject PlayerPathGenAgent;

    public static GameObject PlayerReal;

    public static GameObject CurrentAgent;

    public static Score Score;
    
    /// <summary>
    /// Update methods such as CameraEffectsElectric2D's return early while this is false;
    /// InitializerManager.Start turns it on.
    /// </summary>
    public static bool DoUpdate = false;

    public static float TIME_BURST_MODE = 3f;

    public static float MIN_DIFF_EVENTS_TIME_IGNORE = .2f;

    public static float MAX_DIFF_EVENTS_TIME_GROUP = .5f;

    /// <summary>
    /// Static initializers run in textual order, so this reads the value above: 0.2 + 0.1 = 0.3.
    /// </summary>
    public static float COMBO_TIME_DIFF_MIN = MIN_DIFF_EVENTS_TIME_IGNORE + .1f;

    /// <summary>
    /// Defaults used until GameSetupInitializerPlat2D overwrites them from the ground object
    /// positions.
    /// </summary>
    public static float GLOBAL_MAX_POS_Y = 10f;

    public static float GLOBAL_MIN_POS_Y = 0f;

    public static float MIN_ALT = 0;

    public static float MAX_ALT = 0;

    public static float RemovedFirstME = 4; //4 secs is AAAALLLLLLOOOOT

    public static float TIME_TO_START = 1.5f; //HC

    public static float PATH_GEN_AGENT_LOOKAHEAD = 2;

    public static float LOOKAHEAD_TIME_DELTA = PATH_GEN_AGENT_LOOKAHEAD;

    /// <summary>
    /// 1.5 + 2 = 3.5 seconds, computed once at type initialization; later changes to the inputs do
    /// not update it.
    /// </summary>
    public static float PLAYER_INPUT_INVALID_TIME = TIME_TO_START + PATH_GEN_AGENT_LOOKAHEAD;
    
    public static float ALT_THRESHOLD_MIN = 0;

    public static float ALT_THRESHOLD_MAX = 0;
    
}
