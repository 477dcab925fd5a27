/// <summary>
/// Names six stages, including transitions between room and mine in each direction.
/// </summary>
public enum spring_state_enum
{
	start,
	room,
	room_to_mine,
	mine,
	mine_to_room,
	end
}
