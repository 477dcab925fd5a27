/*
 * Animated camera pose that pins the camera during the kitchen stage.
 */
using UnityEngine;

public class winter_kitchen_behavior : MonoBehaviour {

	public Transform camera_pos;
}
