namespace AnimationOrTween
{
	/// <summary>
	/// How to treat the enable flag of the target object upon activation
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is zero, so a field that is never assigned does nothing.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
