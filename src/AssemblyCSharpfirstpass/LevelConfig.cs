using System.Collections.Generic;

namespace AssemblyCSharpfirstpass
{
	/// <summary>
	/// Turns the given music events into this level's gameplay events.
	/// </summary>
	public interface LevelConfig
	{
		List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude);
	}
}
