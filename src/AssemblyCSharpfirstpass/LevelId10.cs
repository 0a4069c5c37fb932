/*
 * Builds a level's game-event timeline from music events with the same select, convert, append and
 * sort flow. A camera start is chosen from the 14.5f–30f window, and CameraOrientationChangePlat2D
 * then fires at the events nearest 18.5f, 22f and 26.5f. A speed-up at 30f and colour randomizing
 * up to 45f follow. From 45f on, bursts, trail settings and a second speed-up entry come from
 * several overlapping selections that run to DURATION_MAX, and orientation changes return for the
 * 0.9f/MEL_FULL selection from 60f onward.
 */
using System.Collections.Generic;
using static AssemblyCSharpfirstpass.LevelConfig;

namespace AssemblyCSharpfirstpass {
	public class LevelId10 : LevelConfig {

		public List<GameEvent> MapMusicEventsToGameEvents ( MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude ) {
			List<GameEvent> gEFlat		= new List<GameEvent>();
			List<MusicEvent> mEAltitudeSorted	= new List<MusicEvent>( mEAltitude );
			mEAltitudeSorted.Sort( MEComparator.TimeStampComparator );



			// Four orientation boundaries: 14.5f opens the camera-start window, while the other
			// three are each resolved to one nearest event.
			float mEOrientationChangeMajor1	= 14.5f;
			float mEOrientationChangeMajor2	= 18.5f;
			float mEOrientationChangeMajor3	= 22f;
			float mEOrientationChangeMajor4	= 26.5f;

			float mECameraRotationSpeedUpBeginsMinor	= 30f;
			float mEBGColorRandomizeMinor			= 45f;

			float mECameraRotationSpeedUpEndsMajor	= 60f;




			List<MusicEvent> mEPPlayerRot	= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPPlayerRot, GameEventType.PlayerRotation ) );

			List<MusicEvent> mEPCameraZoom	= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0.7f, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPCameraZoom, GameEventType.CameraZoomDownUpElectric2D ) );


			MusicEvent mEInit	= mapper.PopulateMEWithTime( -1 );
			gEFlat.AddRange( mapper.PopulateGE( mEInit, GameEventType.BGColorRandomize ) );

			List<MusicEvent> mECameraStart	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.7f, 1f , mEOrientationChangeMajor1, mECameraRotationSpeedUpBeginsMinor );
			// Sorted so [0] is the earliest and [Count - 1] the latest event in 14.5f–30f. The
			// camera starts and the trail width drops to the minimum at the first, and it returns
			// to the maximum at the last. With a single event, both widths land on the same
			// timestamp.
			mECameraStart.Sort( MEComparator.TimeStampComparator );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[0]), GameEventType.CameraRotationStartStopElectric2D, true ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[0]), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MIN ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraStart[mECameraStart.Count - 1]), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MAX ) );



			MusicEvent mECameraChangeRotationDir	= mapper.GetNearestMETimeByExact( mEAltitude, mEOrientationChangeMajor2 );
			gEFlat.AddRange( mapper.PopulateGE( mECameraChangeRotationDir, GameEventType.CameraOrientationChangePlat2D ) );


			MusicEvent mECameraRotationOrientationChange2	= mapper.GetNearestMETimeByExact( mEAltitude, mEOrientationChangeMajor3 );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationOrientationChange2, GameEventType.CameraOrientationChangePlat2D ) );


			MusicEvent mECameraRotationOrientationChange3	= mapper.GetNearestMETimeByExact( mEAltitude, mEOrientationChangeMajor4 );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationOrientationChange3, GameEventType.CameraOrientationChangePlat2D ) );


			// At 30f the speed-up is switched on by a plain true argument, not through Params as
			// at 45f.
			MusicEvent mECameraRotationSpeedUpBeginsM	= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationSpeedUpBeginsMinor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationSpeedUpBeginsM, GameEventType.CameraRotationSpeedUpDownElectric2D, true ) );



			List<MusicEvent> mECameraRotationSpeedUpBeginsBGColorRandomizeM		= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0, 1f, mECameraRotationSpeedUpBeginsMinor, mEBGColorRandomizeMinor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationSpeedUpBeginsBGColorRandomizeM, GameEventType.BGColorRandomize ) );



			List<MusicEvent> mECameraRotationSpeedUpEndsBGColorBurstM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0, RHYTHM, mEBGColorRandomizeMinor, DURATION_MAX );
			// Element [0] of this sorted selection from 45f on anchors the burst, direction
			// change, rotation start and speed-up event, plus the burst-mode flag placed
			// POST_EXPLOSION_COUNTDOWN before it.
			mECameraRotationSpeedUpEndsBGColorBurstM.Sort( MEComparator.TimeStampComparator );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationSpeedUpEndsBGColorBurstM[0]), GameEventType.BGColorBurst ) );


			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationSpeedUpEndsBGColorBurstM[0]), GameEventType.CameraChangeRotationDirElectric2D, true ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationSpeedUpEndsBGColorBurstM[0]), GameEventType.CameraRotationStartStopElectric2D, true ) );
			MusicEvent mECameraRotationSpeedUpEndsM	= mapper.PopulateMESame( mECameraRotationSpeedUpEndsBGColorBurstM[0] );
			mECameraRotationSpeedUpEndsM.Params.Add( "value", true );
			// A literal 170f goes under "maxSpeed" here, where LevelId03 and LevelId11 pass
			// CAMERA_SPEED_FAST under the same key.
			mECameraRotationSpeedUpEndsM.Params.Add( "maxSpeed", 170f );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationSpeedUpEndsM, GameEventType.CameraRotationSpeedUpDownElectric2D ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEWithTime(mECameraRotationSpeedUpEndsBGColorBurstM[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D ) );


			List<MusicEvent> mECameraRotationSpeedUpEndsBGColorBurstX	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.9f, 1f, mEBGColorRandomizeMinor, DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpEndsBGColorBurstX), GameEventType.BGColorBurst ) );


			// The 0.8f/RHYTHM and 0f/RHYTHM_UNTIL_079 selections from 45f on set trail values at
			// opposite ends: 1.9f with the maximum width, versus TRAIL_TIME_LATE_MIN with the
			// minimum width.
			List<MusicEvent> mECameraRotationSpeedUpEndsBGColorBurstY	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, RHYTHM, mEBGColorRandomizeMinor, DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpEndsBGColorBurstY), GameEventType.TrailTimeSet, 1.9f ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpEndsBGColorBurstY), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MAX ) );



			List<MusicEvent> mECameraRotationSpeedUpEndsTrailM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, RHYTHM_UNTIL_079, mEBGColorRandomizeMinor, DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpEndsTrailM), GameEventType.TrailTimeSet, TRAIL_TIME_LATE_MIN ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpEndsTrailM), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MIN ) );



			// This is the only window starting at 60f; it adds orientation changes, not a speed
			// change.
			List<MusicEvent> mECField	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.9f, MEL_FULL, mECameraRotationSpeedUpEndsMajor, DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECField), GameEventType.CameraOrientationChangePlat2D ) );



			// Blocks were appended out of time order, and List.Sort does not keep insertion order
			// among equal game events.
			gEFlat.Sort( GameEventComparator.TimeStampComparator );
			return gEFlat;
		}
	}
}
