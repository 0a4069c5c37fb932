/*
 * Builds the level's events from the music events: events in the mapper's 0–1 band rotate the
 * player, and those in the 0.7–1 band also zoom the camera. One background randomize is placed at
 * time -1, ahead of any event stamped at zero or later, and the list is then sorted by timestamp.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using UnityEngine.SceneManagement;

public class LevelId53 : LevelConfig
{
	public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
	{
        List<GameEvent> gameEvents = new List<GameEvent>();
        List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
        musicEvents.Sort(MEComparator.TimeStampComparator);


        //PlayerRotation
        List<MusicEvent> mERotation = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.0f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mERotation, GameEventType.PlayerRotation));

        //CameraZoom
        List<MusicEvent> mECameraZoom = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mECameraZoom, GameEventType.CameraZoomDownUpElectric2D));

        //BGRandom
        MusicEvent mEStartRotation = mapper.PopulateMEWithTime(-1);
        gameEvents.AddRange(mapper.PopulateGE(mEStartRotation, GameEventType.BGColorRandomize));

        gameEvents.Sort(GameEventComparator.TimeStampComparator);
        return gameEvents;
	}
}
