/*
 * Polls the ranking server while running and shows "Pos: position/total". Every updateLife seconds
 * it posts the current points asking for the position, and every updateTotalLife seconds it asks
 * for the player count. Each reply arrives through SendMessage into OnRankingPosition or
 * OnTotalPlayers. Font size and offsets are fixed once in Start from the screen's longer side.
 */
using UnityEngine;

public class ShowGUILiveOnlineRanking : MonoBehaviour 
{
	public float leftOffset;
	public float topOffset;
	public float sizeMultiplier = 1f;
	public float updateLife = 5f;
	public float updateTotalLife = 20f;
	public GUIStyle scoreGuiStyle;
	
	public string totalPlayers;
	public string position;

	public float lastUpdate;
	public float lastUpdateTotal;

	void Start()
	{
		int newSizeBasedOnAspectRatio = Camera.main.aspect > 1 ? (int)Camera.main.pixelWidth : (int)Camera.main.pixelHeight;
		
		float size = sizeMultiplier * newSizeBasedOnAspectRatio /30;
		scoreGuiStyle.fontSize = (int)size;
		
		scoreGuiStyle.contentOffset = new Vector2(leftOffset * newSizeBasedOnAspectRatio/640, topOffset * newSizeBasedOnAspectRatio / 640);
		
		lastUpdate = Time.timeSinceLevelLoad;
		// Backdating makes the player-count request fire on the first frame after Start, while the
		// position request waits a full updateLife.
		lastUpdateTotal = Time.timeSinceLevelLoad - updateTotalLife;
	}

	void OnEnable()
	{

	}

	void Update()
	{
		if (Time.timeSinceLevelLoad > lastUpdate + updateLife)
		{
			lastUpdate = Time.timeSinceLevelLoad;
			StartCoroutine(Aldeno.QuickrankingManager.Post(PointsManager.instance.points, gameObject, "OnRankingPosition", "/score/getPosition"));
		}

		if (Time.timeSinceLevelLoad > lastUpdateTotal + updateTotalLife)
		{
			lastUpdateTotal = Time.timeSinceLevelLoad;
			StartCoroutine(Aldeno.QuickrankingManager.Post(PointsManager.instance.points, gameObject, "OnTotalPlayers", "/score/countPlayers"));
		}
	}

	void OnTotalPlayers(string resp)
	{
		totalPlayers = resp;
	}
	void OnRankingPosition(string resp)
	{
		position = resp;
	}

	void OnGUI()
	{
	
		// Nothing is drawn until both replies have arrived non-empty.
		if (totalPlayers != null && position != null && totalPlayers.Length > 0 && position.Length > 0)
		{
			GUI.Label(new Rect(0, 0, Camera.main.pixelWidth, Camera.main.pixelHeight), "Pos: " + position + "/" + totalPlayers, scoreGuiStyle);
		}
	}
}
