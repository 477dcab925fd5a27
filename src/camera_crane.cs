/// <summary>
/// A serializable holder of one value, current, which starts at 1.
/// </summary>
[System.Serializable]
public class camera_crane {

	public float current = 1.0f;
}
