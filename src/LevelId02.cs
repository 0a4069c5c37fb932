/// <summary>
/// Level script of level id 2, in the minimal form of LevelId13: player rotation on every event,
/// zoom on the loudest 30 percent and one colour randomise at the start.
/// </summary>
public class LevelId02 : LevelId13
{
}
