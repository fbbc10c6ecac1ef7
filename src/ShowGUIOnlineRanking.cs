/*
 * Posts the current points each time it is enabled and draws the server's reply, delivered through
 * SendMessage to OnRankingResponse; layout is sized once in Start from the screen's longer side.
 */
using UnityEngine;

public class ShowGUIOnlineRanking : MonoBehaviour
{
	public float leftOffset;
	public float topOffset;
	public float sizeMultiplier = 1f;
	public GUIStyle scoreGuiStyle;
	public string onlineRanking;

	void Start()
	{
		int newSizeBasedOnAspectRatio = Camera.main.aspect > 1 ? (int)Camera.main.pixelWidth : (int)Camera.main.pixelHeight;

		float size = sizeMultiplier * newSizeBasedOnAspectRatio /30;
		scoreGuiStyle.fontSize = (int)size;

		scoreGuiStyle.contentOffset = new Vector2(leftOffset * newSizeBasedOnAspectRatio/640, topOffset * newSizeBasedOnAspectRatio / 640);
	}

	void OnEnable()
	{
		StartCoroutine(Aldeno.QuickrankingManager.PostScore(PointsManager.instance.points, gameObject));
	}
	
	void OnGUI()
	{

		// Blank until the first reply; later enables keep showing the old reply meanwhile.
		if (onlineRanking != null)
		{
			GUI.Label(new Rect(0, 0, Camera.main.pixelWidth, Camera.main.pixelHeight), onlineRanking, scoreGuiStyle);
		}
	}

	void OnRankingResponse(string response)
	{
		onlineRanking = response;
	}
	
}
