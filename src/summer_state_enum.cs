/// <summary>
/// Stages summer_maingame_behavior steps through, in declared order.
/// </summary>
public enum summer_state_enum
{
	starting,
	swing,
	flying,
	end_flying,
	zoom_out,
	ending
}
