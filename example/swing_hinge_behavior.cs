// The host's part: what the swing's hinge gives it in Unity. While the rigidbody uses gravity,
// gravity swings it back toward hanging straight down, as a pendulum of the swing's length.
using UnityEngine;

public class swing_hinge_behavior : MonoBehaviour {

	public float length = 2f;
	public float gravity = 9.81f;
	public float damping = 0.2f;

	void FixedUpdate ()
	{
		if (rigidbody.useGravity) {
			// Forward's height is 0 when the swing hangs, so pull is 0 there; damping slows the x
			// spin.
			float pull = gravity / length * transform.TransformDirection (0, 0, 1).y - damping * rigidbody.angularVelocity.x;
			rigidbody.angularVelocity += new Vector3 (pull * Time.deltaTime, 0, 0);
		}
	}
}
