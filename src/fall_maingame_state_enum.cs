/// <summary>
/// Names five stages of a sequence, from start through forest and balloons to ending.
/// </summary>
public enum fall_maingame_state_enum
{
	start,
	forest,
	transition,
	balloons,
	ending
}
