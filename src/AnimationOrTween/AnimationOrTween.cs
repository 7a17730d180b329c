using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Signed values, so a direction can be multiplied into a step, and Reverse undoes Forward.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing. Do not enable the object.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Gets enabled and animation will be played.
		/// </summary>

		EnableThenPlay = 1,
	}

	/// <summary>
	/// When animation completes, specifies whether the game object gets disabled or not.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Never gets disabled at the end of the animation.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Object gets disabled at the end of the animation, if the animation was playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Object gets disabled at the end of the animation, if the animation was playing in a forward direction.
		/// </summary>

		DisableAfterForward = 1
	}
}
