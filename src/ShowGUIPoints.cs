/*
 * Draws pointsPrefix and the current points, recomputing font size and offsets every frame so they
 * follow screen changes.
 */
using UnityEngine;

public class ShowGUIPoints : MonoBehaviour
{
	public float leftOffset;
	public float topOffset;
	public float sizeMultiplier = 1f;
	public GUIStyle scoreGuiStyle;
	public string pointsPrefix;

	void Start()
	{
		
	}

	void OnGUI()
	{
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), pointsPrefix + PointsManager.instance.points.ToString(), scoreGuiStyle);
	}

	void Update()
	{
		// Sizes follow the longer screen side against a 640-pixel reference: on 960×640, offsets
		// scale by 1.5.
		int newSizeBasedOnAspectRatio = Camera.main.aspect > 1 ? (int)Camera.main.pixelWidth : (int)Camera.main.pixelHeight;
		
		float size = sizeMultiplier * newSizeBasedOnAspectRatio /30;
		scoreGuiStyle.fontSize = (int)size;
		
		scoreGuiStyle.contentOffset = new Vector2(leftOffset * newSizeBasedOnAspectRatio/640, topOffset * newSizeBasedOnAspectRatio / 640);
	}
}
