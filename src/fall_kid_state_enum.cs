/// <summary>
/// Names six kid states, from waiting through the two jumping phases to ready.
/// </summary>
public enum fall_kid_state_enum
{
	waiting,
	down,
	jumping_up,
	jumping_down,
	up,
	ready
}
