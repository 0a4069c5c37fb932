/*
 * Builds the game-event timeline for one level from a list of music events. It picks music events
 * through the mapper, either by the two numeric selection arguments alone or inside windows
 * bounded by the local constants 31f, 40f, 70f, 79f, 94f and 103f. PopulateGE turns each pick into
 * game events of a chosen GameEventType, and the results are appended block by block rather than
 * in time order. The final sort is what puts the list in timestamp order before it is returned.
 */
using System.Collections.Generic;
using static AssemblyCSharpfirstpass.LevelConfig;

namespace AssemblyCSharpfirstpass {
	public class LevelId03 : LevelConfig {

		/// <summary>
		/// Every block that reads element [0] of a selection needs that selection to be non-empty,
		/// since List indexing throws ArgumentOutOfRangeException otherwise and no game events are
		/// returned at all.
		/// </summary>
		public List<GameEvent> MapMusicEventsToGameEvents ( MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude ) {
			List<GameEvent> gEFlat			= new List<GameEvent>();
			List<MusicEvent> mEAltitudeSorted	= new List <MusicEvent>( mEAltitude );
			mEAltitudeSorted.Sort( MEComparator.TimeStampComparator );



			// Boundaries ascend, and consecutive pairs bound the selections below, e.g. 31f to 40f
			// for the burst blocks and 79f to 94f for the direction and trail blocks.
			float mEBGColorRandomizeMajorEnds	= 31f;

			float mECameraRotationMajorBegins	= 40f;
			float mECameraRotationMinorBegins	= 70f;

			float mECameraRotationDirSwitchMajorEnds	= 79f;
			float mECameraRotationSpeedUpDownEndsMinor	= 94f;

			float mEFadeMajorBegins			= 103f;

			// No time window here, so PlayerRotation is drawn from the whole input with arguments
			// 0f and 1f.
			List<MusicEvent> mEPPlayerRotations		= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0f, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPPlayerRotations, GameEventType.PlayerRotation ) );

			// A time of -1 lies before every non-negative timestamp, so the three game events
			// built from it set starting states ahead of the music-driven ones.
			MusicEvent mEInit				= mapper.PopulateMEWithTime( -1 );
			gEFlat.AddRange( mapper.PopulateGE( mEInit, GameEventType.BGColorRandomize ) );
			gEFlat.AddRange( mapper.PopulateGE( mEInit, GameEventType.CameraRotationStartStopElectric2D ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame( mEInit ), GameEventType.CameraRotationSpeedUpDownElectric2D, true ) );

			List<MusicEvent> mECBGColorRandomize			= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.7f, BEAT_FULL, 0f, mEBGColorRandomizeMajorEnds );

			gEFlat.AddRange( mapper.PopulateGE( mECBGColorRandomize, GameEventType.BGColorRandomize ) );


			List<MusicEvent> mECBGColorFirstBurstM			= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, BEAT_FULL, mEBGColorRandomizeMajorEnds, mECameraRotationMajorBegins );

			// The burst uses element [0] of the 31f–40f selection, and the burst-mode flag sits
			// POST_EXPLOSION_COUNTDOWN earlier than that event; that time is not clamped to the
			// window, so it can fall before 31f.
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECBGColorFirstBurstM[0]), GameEventType.BGColorBurst ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEWithTime(mECBGColorFirstBurstM[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame( mECBGColorFirstBurstM ), GameEventType.CameraChangeRotationDirElectric2D ) );


			List<MusicEvent> mECBGColorSecondBurstM			= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, BEAT_FULL, mEBGColorRandomizeMajorEnds, mECameraRotationMajorBegins );
			gEFlat.AddRange( mapper.PopulateGE( mECBGColorSecondBurstM, GameEventType.BGColorBurst ) );


			// GetNearestMETimeByExact yields one event for a single boundary rather than a list,
			// so 40f, 70f and 94f each anchor their own group of game events.
			MusicEvent mECameraChangeRotationDirStart		= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationMajorBegins );
			gEFlat.AddRange( mapper.PopulateGE( mECameraChangeRotationDirStart, GameEventType.TrailTimeSet, 1.9f ) );

			MusicEvent mECameraRotationChangeBGColorRandomizeM	= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationMinorBegins );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationChangeBGColorRandomizeM), GameEventType.TrailTimeSet, 10f ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationChangeBGColorRandomizeM), GameEventType.CameraRotationStartStopElectric2D, false ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationChangeBGColorRandomizeM), GameEventType.BGColorRandomize ) );


			List<MusicEvent> mECameraChangeRotationDirM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, MEL_FULL, mECameraRotationDirSwitchMajorEnds, mECameraRotationSpeedUpDownEndsMinor );
			// Sorted here so that [0] is the earliest event of the 79f–94f window, which then
			// receives the direction change, the rotation start and the colour randomize.
			mECameraChangeRotationDirM.Sort( MEComparator.TimeStampComparator );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame( mECameraChangeRotationDirM[0] ), GameEventType.CameraChangeRotationDirElectric2D ) );

			MusicEvent mECameraRotationStartStopM	= mapper.PopulateMESame( mECameraChangeRotationDirM[0] );
			// The start event carries "value" and "maxSpeed" in its Params instead of the third
			// PopulateGE argument that the other calls use.
			mECameraRotationStartStopM.Params.Add( "value", true );
			mECameraRotationStartStopM.Params.Add( "maxSpeed", CAMERA_SPEED_FAST );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationStartStopM, GameEventType.CameraRotationStartStopElectric2D ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraChangeRotationDirM[0]), GameEventType.BGColorRandomize ) );


			List<MusicEvent> mECameraRotationTrailWidthM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, MEL_FULL, mECameraRotationDirSwitchMajorEnds, mECameraRotationSpeedUpDownEndsMinor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationTrailWidthM, GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MIN ) );


			List<MusicEvent> mECameraRotationChangeDirTrailM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, RHYTHM_UNTIL_079, mECameraRotationDirSwitchMajorEnds, mECameraRotationSpeedUpDownEndsMinor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationChangeDirTrailM), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MAX ) );


			MusicEvent mECameraRotationStartStopStopM	= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationSpeedUpDownEndsMinor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationStartStopStopM, GameEventType.TrailTimeSet, 10f ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationStartStopStopM), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MAX ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationStartStopStopM), GameEventType.CameraRotationStartStopElectric2D, false ) );


			List<MusicEvent> mECameraRotationMinorM		= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, 1f, mECameraRotationSpeedUpDownEndsMinor, mEFadeMajorBegins );
			mECameraRotationMinorM.Sort( MEComparator.TimeStampComparator );
			// Sorted so [0] is the earliest event between 94f and 103f, which gets the fade,
			// direction change and rotation start; the 0.9f selection just below adds more fades
			// in the same window.
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationMinorM[0]), GameEventType.BGColorRandomizeFade, 0.5f ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationMinorM[0]), GameEventType.CameraChangeRotationDirElectric2D ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationMinorM[0]), GameEventType.CameraRotationStartStopElectric2D, true ) );

			List<MusicEvent> mECameraRotationMMinorM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.9f, BEAT_FULL, mECameraRotationSpeedUpDownEndsMinor, mEFadeMajorBegins );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationMMinorM), GameEventType.BGColorRandomizeFade, 0.5f ) );



			// List.Sort is not stable, so game events that compare equal need not keep the order
			// in which they were added.
			gEFlat.Sort( GameEventComparator.TimeStampComparator );
			return gEFlat;
		}
	}
}
