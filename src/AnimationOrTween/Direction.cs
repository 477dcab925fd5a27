namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to play an animation
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward have equal size and opposite sign, and Toggle sits between them at
		/// zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
