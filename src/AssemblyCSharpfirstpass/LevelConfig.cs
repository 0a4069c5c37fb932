using System.Collections.Generic;

namespace AssemblyCSharpfirstpass
{
	/// <summary>
	/// Turns the given music events into this level's gameplay events.
	/// </summary>
	public interface LevelConfig
	{
		/// <summary>
		/// Tops of the loudness bands; the bands below them run up to RHYTHM_UNTIL_079, so the two
		/// meet without overlap.
		/// </summary>
		public const float BEAT_FULL = 1f;
		public const float MEL_FULL = 1f;
		public const float RHYTHM = 1f;
		public const float RHYTHM_UNTIL_079 = 0.79f;

		/// <summary>
		/// A window end past any song, read as "to the end of the song".
		/// </summary>
		public const float DURATION_MAX = 1000f;

		/// <summary>
		/// Seconds by which a burst flag goes ahead of its burst.
		/// </summary>
		public const float POST_EXPLOSION_COUNTDOWN = 3f;

		public const float TRAIL_WIDTH_LATE_MAX = 7f;
		public const float TRAIL_WIDTH_LATE_MIN = 4.5f;
		public const float TRAIL_TIME_LATE_MIN = 1f;
		public const float CAMERA_LATENCY_LATE_SHORT = 0.05f;
		public const float CAMERA_SPEED_FAST = 300f;

		List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude);
	}
}
