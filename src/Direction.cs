/// <summary>
/// Names seven directions; None is last at value 6, so the default is Right.
/// </summary>
public enum Direction
{
	Right,
	Up,
	Left,
	Down,
	zRight,
	zLeft,
	None
}
