/*
 * Builds a level's game-event timeline from music events, split at a single boundary, 37f. Before
 * 37f, selections with different first two arguments drive orientation changes, colour randomizing
 * and paired TrailTimeSet and CameraChasingLatency settings. From 37f to DURATION_MAX, the
 * earliest event starts the main section with trail, latency, burst, direction, speed-up and
 * start/stop events, while further selections add bursts and orientation changes. All results are
 * sorted by timestamp before return.
 */
using System.Collections.Generic;
using static AssemblyCSharpfirstpass.LevelConfig;

namespace AssemblyCSharpfirstpass {
	public class LevelId11 : LevelConfig {

		public List<GameEvent> MapMusicEventsToGameEvents ( MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude ) {
			List<GameEvent> gEFlat		= new List<GameEvent>();
			List<MusicEvent> mEAltitudeSorted	= new List<MusicEvent>( mEAltitude );
			mEAltitudeSorted.Sort( MEComparator.TimeStampComparator );



			float mECameraOrientationChangeMajor	= 37f;
			float mECameraRotationSpeedUpMajor		= 63f;

			List<MusicEvent> mEPPlayerRot	= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPPlayerRot, GameEventType.PlayerRotation ) );

			List<MusicEvent> mEPCameraZoom	= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0.3f, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPCameraZoom, GameEventType.CameraZoomDownUpElectric2D ) );


			MusicEvent mEInit	= mapper.PopulateMEWithTime( -1 );
			gEFlat.AddRange( mapper.PopulateGE( mEInit, GameEventType.BGColorRandomize ) );
			

			List<MusicEvent> mECameraOrientationChangeM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, RHYTHM, 0 , mECameraOrientationChangeMajor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraOrientationChangeM), GameEventType.CameraOrientationChangePlat2D ) );



			List<MusicEvent> mECBGColorRandomize	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.3f, 1f, 0 , mECameraOrientationChangeMajor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECBGColorRandomize), GameEventType.BGColorRandomize ) );



			// Events from 0.8f/1f get long trails (1.9f) with CAMERA_LATENCY_LATE_SHORT, while
			// 0f/RHYTHM_UNTIL_079 events get TRAIL_TIME_LATE_MIN with latency 0.25f; an event in
			// both selections receives both pairs at one time.
			List<MusicEvent> mECTrailTime	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, 1f, 0 , mECameraOrientationChangeMajor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECTrailTime), GameEventType.TrailTimeSet, 1.9f ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECTrailTime), GameEventType.CameraChasingLatency, CAMERA_LATENCY_LATE_SHORT ) );



			List<MusicEvent> mECTrailTime2	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, RHYTHM_UNTIL_079, 0 , mECameraOrientationChangeMajor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECTrailTime2), GameEventType.TrailTimeSet, TRAIL_TIME_LATE_MIN ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECTrailTime2), GameEventType.CameraChasingLatency, 0.25f ) );



			List<MusicEvent> mECameraStart	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0, 1f, mECameraOrientationChangeMajor , DURATION_MAX );
			// Sorted so [0] is the earliest event in the 37f–DURATION_MAX selection; it must
			// exist, since it is read here and again for the speed-up, start/stop and burst-mode
			// flag below.
			mECameraStart.Sort( MEComparator.TimeStampComparator );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[0]), GameEventType.TrailTimeSet, TRAIL_TIME_LATE_MIN ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[0]), GameEventType.CameraChasingLatency, CAMERA_LATENCY_LATE_SHORT ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[0]), GameEventType.BGColorBurst ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[0]), GameEventType.CameraChangeRotationDirElectric2D, true ) );



			List<MusicEvent> mECameraRotationBGColorBurstM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, RHYTHM, mECameraOrientationChangeMajor , DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationBGColorBurstM), GameEventType.BGColorBurst ) );

			// This selection uses the same arguments as the one above; the two lists feed
			// BGColorBurst and CameraOrientationChangePlat2D respectively.
			List<MusicEvent> mECameraRotationBGColorBurstX	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, RHYTHM, mECameraOrientationChangeMajor , DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationBGColorBurstX), GameEventType.CameraOrientationChangePlat2D ) );



			// Params carry "value" and "maxSpeed" set to CAMERA_SPEED_FAST for the speed-up, while
			// the start/stop two lines down gets no third argument.
			MusicEvent mECameraSpeedUpM	= mapper.PopulateMESame( mECameraStart[0] );
			mECameraSpeedUpM.Params.Add( "value", true );
			mECameraSpeedUpM.Params.Add( "maxSpeed", CAMERA_SPEED_FAST );
			gEFlat.AddRange( mapper.PopulateGE(  mECameraSpeedUpM, GameEventType.CameraRotationSpeedUpDownElectric2D ) );
			gEFlat.AddRange( mapper.PopulateGE(  mapper.PopulateMESame(mECameraStart[0]), GameEventType.CameraRotationStartStopElectric2D ) );


			// The burst-mode flag precedes the section start by POST_EXPLOSION_COUNTDOWN and is
			// not clamped, so it can fall before 37f.
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEWithTime(mECameraStart[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D ) );


			// Sorting is required because the pre-37f and post-37f blocks were appended in section
			// order, not time order.
			gEFlat.Sort( GameEventComparator.TimeStampComparator );
			return gEFlat;
		}
	}
}
