/*
 * Camera pose the winter scene glides into and compares yaw with on entry.
 */
using UnityEngine;

public class winter_igloo_behavior : MonoBehaviour {

	public Transform camera_pos;

}
