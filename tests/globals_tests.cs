/*
 * Checks the angle helpers on wrap-round cases: 350 and 10 lie 20 apart either way, headings along
 * +x and -x read 90 and -90 whatever y is, and clamping leaves 300, which is already -60, as it
 * is.
 */
using UnityEngine;
using Xunit;

public class globals_tests {

	[Fact]
	public void headings_wrap_and_clamp ()
	{
		Assert.Equal (20f, globals.angle_diff (350f, 10f), 3);
		Assert.Equal (20f, globals.angle_diff (10f, 350f), 3);
		Assert.Equal (90f, globals.get_y_angle (new Vector3 (1, 0, 1), new Vector3 (5, 9, 1)), 3);
		Assert.Equal (-90f, globals.get_y_angle (new Vector3 (1, 0, 1), new Vector3 (-5, 0, 1)), 3);
		Vector3 clamped = globals.clamp_euler_xz (new Vector3 (100, 200, 200), 85f);
		Assert.Equal (85f, clamped.x, 3);
		Assert.Equal (200f, clamped.y, 3);
		Assert.Equal (275f, clamped.z, 3);
		Assert.Equal (300f, globals.clamp_euler_xz (new Vector3 (300, 0, 0), 85f).x, 3);
	}
}
