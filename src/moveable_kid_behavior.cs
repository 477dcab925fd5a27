/*
 * Turns about y toward the heading of the last direction given to lookat_by_cart, by at most
 * turn_speed degrees a second, the short way round.
 */
using UnityEngine;

public class moveable_kid_behavior : MonoBehaviour {

	public float turn_speed = 360f;

	private float _target_angle;

	public void lookat_by_cart (Vector3 cart)
	{
		_target_angle = globals.get_y_angle (Vector3.zero, cart);
	}

	public void update_rotation ()
	{
		transform.eulerAngles = new Vector3 (0, Mathf.MoveTowardsAngle (transform.eulerAngles.y, _target_angle, turn_speed * Time.deltaTime), 0);
	}
}
