/*
 * Static helpers for headings and Euler angles, all in degrees as Unity's eulerAngles are.
 */
using UnityEngine;

public static class globals {

	public static Vector2 xz (Vector3 v)
	{
		return new Vector2 (v.x, v.z);
	}

	// heading about y, as eulerAngles.y: 0 looks along +z, 90 along +x
	public static float get_y_angle (Vector3 from, Vector3 to)
	{
		return Mathf.Atan2 (to.x - from.x, to.z - from.z) * Mathf.Rad2Deg;
	}

	public static float angle_diff (float a, float b)
	{
		return Mathf.Abs (Mathf.DeltaAngle (a, b));
	}

	public static Vector3 clamp_euler_xz (Vector3 euler, float limit)
	{
		return new Vector3 (clamp_angle (euler.x, limit), euler.y, clamp_angle (euler.z, limit));
	}

	static float clamp_angle (float angle, float limit)
	{
		// For example, 200 with a limit of 85 gives a DeltaAngle of -160, which clamps to -85 and
		// comes back as 275; 100 gives 85.
		return (Mathf.Clamp (Mathf.DeltaAngle (0, angle), -limit, limit) + 360f) % 360f;
	}
}
