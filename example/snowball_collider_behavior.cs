// The host's part: what the colliders give the winter scene in Unity. The kid's body pushes the snowball out of its way.
using UnityEngine;

public class snowball_collider_behavior : MonoBehaviour {

	public Transform kid;
	public float kid_radius = 0.5f;

	void Update ()
	{
		Vector3 away = transform.position - kid.position;
		away.y = 0;
		float reach = kid_radius + transform.localScale.x / 2f;
		if (away.magnitude < reach) {
			// Pushes out horizontally to exactly reach: 0.5 away with reach 1 ends 1 away.
			transform.position += away * (reach / away.magnitude - 1f);
		}
	}
}
