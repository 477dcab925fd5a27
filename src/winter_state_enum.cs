/// <summary>
/// Stages winter_maingame_behavior steps through, in declared order.
/// </summary>
public enum winter_state_enum
{
	start,
	snowball,
	igloo,
	transition,
	palace,
	end_palace,
	cocoa,
	kitchen
}
