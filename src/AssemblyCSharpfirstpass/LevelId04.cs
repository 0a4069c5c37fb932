/*
 * Builds the game-event timeline for another level in the same pattern: select music events
 * through the mapper, convert them with PopulateGE, append them, then sort by timestamp. It also
 * adds whole-track CameraZoomDownUpElectric2D events. The timeline is split at 11.5f, 22.5f, 36f,
 * 59f, 85f, 96f, 108f, 112.5f and 118.5f, and the last window runs to DURATION_MAX. Several blocks
 * place a start/stop, a burst or a burst-mode flag at the earliest event of a window, so those
 * windows must yield at least one event.
 */
using System.Collections.Generic;
using static AssemblyCSharpfirstpass.LevelConfig;

namespace AssemblyCSharpfirstpass {
	public class LevelId04 : LevelConfig {

		public List<GameEvent> MapMusicEventsToGameEvents ( MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude ) {
			List<GameEvent> gEFlat		= new List<GameEvent>();
			List<MusicEvent> mEAltitudeSorted	= new List<MusicEvent>( mEAltitude );
			mEAltitudeSorted.Sort( MEComparator.TimeStampComparator );



			// Boundaries such as 22.5f, 85f, 108f and 112.5f go to GetNearestMETimeByExact for one
			// event each; the others also bound windows for list selections.
			float mECameraRotationBeginsMajor	= 11.5f;

			float mECameraChangeRotationDirMajor	= 22.5f;
			float mECameraRotationMinorBegins	= 36f;
			float mECameraRotationChangeDirMinor	= 59f;

			float mECameraRotationStopMinor		= 85f;

			float mECameraRotationSpeedUpBeginsMinor	= 96f;
			float mECameraRotationSpeedUpEndsMajor	= 108f;

			float mEBackgroudColorRandomizeMinor	= 112.5f;

			float mECameraStopMinor		= 118.5f;



			List<MusicEvent> mEPPlayerRot	= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPPlayerRot, GameEventType.PlayerRotation ) );

			List<MusicEvent> mEPCameraZoom	= mapper.GetMusicEventsAltByPercentage( mEAltitude, 0.5f, 1f );
			gEFlat.AddRange( mapper.PopulateGE( mEPCameraZoom, GameEventType.CameraZoomDownUpElectric2D ) );


			MusicEvent mEInit = mapper.PopulateMEWithTime( -1 );
			gEFlat.AddRange( mapper.PopulateGE( mEInit, GameEventType.BGColorRandomize ) );

			MusicEvent mECameraStart	= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationBeginsMajor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraStart, GameEventType.CameraRotationStartStopElectric2D, true ) );

			// Colour randomizing spans from 11.5f up to 36f, so it overlaps the single direction
			// switch at 22.5f.
			List<MusicEvent> mECBGColorRandomize	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.6f, BEAT_FULL, mECameraRotationBeginsMajor, mECameraRotationMinorBegins );
			gEFlat.AddRange( mapper.PopulateGE( mECBGColorRandomize, GameEventType.BGColorRandomize ) );


			//major interval rotation dir
			MusicEvent mECameraRotationDirSwitchMajor	= mapper.GetNearestMETimeByExact( mEAltitude, mECameraChangeRotationDirMajor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationDirSwitchMajor, GameEventType.CameraChangeRotationDirElectric2D ) );



			//minor interval rotation dir
			List<MusicEvent> mECameraRotationDirSwitchMinor	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0f, MEL_FULL, mECameraRotationMinorBegins, mECameraRotationChangeDirMinor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationDirSwitchMinor, GameEventType.CameraChangeRotationDirElectric2D ) );



			//minor interval half
			List<MusicEvent> mEMinorHalfStopM		= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.7f, BEAT_FULL, mECameraRotationChangeDirMinor, mECameraRotationStopMinor );
			// Sorted so [0] is the earliest event between 59f and 85f, where rotation is stopped
			// with false; the whole selection also gets fades.
			mEMinorHalfStopM.Sort( MEComparator.TimeStampComparator );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mEMinorHalfStopM[0]), GameEventType.CameraRotationStartStopElectric2D, false ) );

			gEFlat.AddRange( mapper.PopulateGE( mEMinorHalfStopM, GameEventType.BGColorRandomizeFade ) );



			//stop
			MusicEvent mECameraRotationStop		= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationStopMinor );
			// At 85f the rotation is started again with true on a PopulateMESame event, while the
			// nearest event itself carries the trail width.
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationStop), GameEventType.CameraRotationStartStopElectric2D, true ) );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationStop, GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MIN ) );



			//speed up
			List<MusicEvent> mECameraRotationSpeedUpM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0 , 1f, mECameraRotationSpeedUpBeginsMinor, mECameraRotationSpeedUpEndsMajor );
			mECameraRotationSpeedUpM.Sort( MEComparator.TimeStampComparator );
			// Element [0] of the sorted 96f–108f selection goes straight to PopulateGE for the
			// burst, unlike most single picks, which pass through PopulateMESame first; the
			// burst-mode flag below sits POST_EXPLOSION_COUNTDOWN before that same timestamp.
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationSpeedUpM[0], GameEventType.BGColorBurst ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpM), GameEventType.CameraRotationSpeedUpDownElectric2D, true ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEWithTime(mECameraRotationSpeedUpM[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D ) );


			// Selections over 96f–108f with different first two arguments set the trail width to
			// TRAIL_WIDTH_LATE_MIN or TRAIL_WIDTH_LATE_MAX; where two selections share an event,
			// both widths are set at one time.
			List<MusicEvent> mECBGColorRandomizeLate	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0, RHYTHM_UNTIL_079, mECameraRotationSpeedUpBeginsMinor, mECameraRotationSpeedUpEndsMajor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECBGColorRandomizeLate), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MIN ) );


			List<MusicEvent> mECameraRotationSpeedUpEndsBGColorBurstM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, 1f, mECameraRotationSpeedUpBeginsMinor, mECameraRotationSpeedUpEndsMajor );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEsSame(mECameraRotationSpeedUpEndsBGColorBurstM), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MAX ) );



			MusicEvent mECameraRotationSpeedUpEnds	= mapper.GetNearestMETimeByExact( mEAltitude, mECameraRotationSpeedUpEndsMajor );
			gEFlat.AddRange( mapper.PopulateGE( mECameraRotationSpeedUpEnds, GameEventType.BGColorBurst ) );



			MusicEvent mECBGColorRandomizeMinor	= mapper.GetNearestMETimeByExact( mEAltitude, mEBackgroudColorRandomizeMinor );
			gEFlat.AddRange( mapper.PopulateGE( mECBGColorRandomizeMinor, GameEventType.BGColorRandomize ) );


			// From 118.5f to DURATION_MAX the earliest event sets the trail width, start and
			// speed-up, plus a burst-mode flag POST_EXPLOSION_COUNTDOWN before it; the
			// 0.8f/MEL_FULL selection adds bursts in the same span.
			List<MusicEvent> mECameraRotationStopM	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0, 1f, mECameraStopMinor, DURATION_MAX );
			mECameraRotationStopM.Sort( MEComparator.TimeStampComparator );

			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationStopM[0]), GameEventType.TrailWidthSet, TRAIL_WIDTH_LATE_MAX ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationStopM[0]), GameEventType.CameraRotationStartStopElectric2D, true ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMESame(mECameraRotationStopM[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true ) );
			gEFlat.AddRange( mapper.PopulateGE( mapper.PopulateMEWithTime(mECameraRotationStopM[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D ) );


			List<MusicEvent> mECameraStopBGColorBurst	= mapper.GetMusicEventsAltByPercentageTimeByExact( mEAltitude, 0.8f, MEL_FULL, mECameraStopMinor, DURATION_MAX );
			gEFlat.AddRange( mapper.PopulateGE( mECameraStopBGColorBurst, GameEventType.BGColorBurst ) );


			// Blocks were appended section by section and the -1 init event was added early, so
			// this sort alone gives the returned list its timestamp order.
			gEFlat.Sort( GameEventComparator.TimeStampComparator );
			return gEFlat;
		}
	}
}
