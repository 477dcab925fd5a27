/// <summary>
/// Names three stages of a scene: starting, main and ending.
/// </summary>
public enum init_scene_state_enum
{
	starting,
	main,
	ending
}
