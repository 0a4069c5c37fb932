/*
 * Maps the music events over the whole song by altitude band alone, with no time sections. After
 * player rotation, camera zoom and a leading background randomize, the 0.7–1 band and the 0–0.69
 * band each set trail time, chasing latency and camera rotation to contrasting values. The
 * combined list is sorted by timestamp before it is returned.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using UnityEngine.SceneManagement;

public class LevelId52 : LevelConfig
{
	public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
	{
        List<GameEvent> gameEvents = new List<GameEvent>();
        List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
        musicEvents.Sort(MEComparator.TimeStampComparator);

        //PlayerRotation
        List<MusicEvent> mEsRotation = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.0f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mEsRotation, GameEventType.PlayerRotation));

        //CameraZoom
        List<MusicEvent> mECameraZoom = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mECameraZoom, GameEventType.CameraZoomDownUpElectric2D));

        //BGRandom
        MusicEvent mEStartRotation = mapper.PopulateMEWithTime(-1);
        gameEvents.AddRange(mapper.PopulateGE(mEStartRotation, GameEventType.BGColorRandomize));

        //TrailTimeSet +BGColorRandomize
        List<MusicEvent> mETrailTimeSet = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);

        // High events (0.7–1) get trail time 10, latency 0.3, a rotation start/stop carrying
        // maxSpeed 500 and value true, and a background randomize.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet), GameEventType.TrailTimeSet, 10.0f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet), GameEventType.CameraChasingLatency, 0.3f));

        List<MusicEvent> mE = mapper.PopulateMEsSame(mETrailTimeSet);
        // Both parameters are added to every event in mE before PopulateGE reads them, so these
        // lines must stay ahead of that call.
        mE.ForEach((MusicEvent mE1) => { mE1.Params.Add("maxSpeed", 500f); });
        mE.ForEach((MusicEvent mE2) => { mE2.Params.Add("value", true); });
        gameEvents.AddRange(mapper.PopulateGE(mE, GameEventType.CameraRotationStartStopElectric2D));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet), GameEventType.BGColorRandomize));


        List<MusicEvent> mETrailTimeSet0 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 0.69f);
        // Low events (0–0.69) get trail time 1.9, latency 0.05, a rotation start/stop with false
        // and a direction change with no extra argument.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet0), GameEventType.TrailTimeSet, 1.9f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet0), GameEventType.CameraChasingLatency, 0.05f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet0), GameEventType.CameraRotationStartStopElectric2D, false));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETrailTimeSet0), GameEventType.CameraChangeRotationDirElectric2D));

        List<MusicEvent> mESetRotationSpeedUp = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.9f, 1f);

        // Sorting interleaves the high-band and low-band events into timestamp order.
        gameEvents.Sort(GameEventComparator.TimeStampComparator);

        return gameEvents;	
	}
}
