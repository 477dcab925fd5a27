namespace AnimationOrTween
{
	/// <summary>
	/// Tween trigger condition -- when is the animation supposed to play?
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// There are no explicit values, so members count up from zero in order, and inserting or
		/// reordering members changes their numbers.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
