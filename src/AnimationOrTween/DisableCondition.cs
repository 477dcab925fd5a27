namespace AnimationOrTween
{
	/// <summary>
	/// Whether the target object will be disabled upon completion
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The signs follow Direction: negative acts after reverse play, positive after forward
		/// play, and zero never.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
