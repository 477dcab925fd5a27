// Stand-in for the two NGUI widgets that the scripts use; not NGUI.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
