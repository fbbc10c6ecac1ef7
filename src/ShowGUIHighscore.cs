/*
 * Each time it is enabled, loads the saved classic high score, replaces and saves it when current
 * points beat it, and draws it with a font scaled to the screen.
 */
using UnityEngine;

public class ShowGUIHighscore : MonoBehaviour
{
	public float leftOffset;
	public float topOffset;
	public float sizeMultiplier = 1f;
	public GUIStyle scoreGuiStyle;
	public int currentHighScore;
	public bool newHighScore;

	public GameObject quickrankingHandler;

	void OnDisable()
	{
	}

	void OnEnable()
	{
		currentHighScore = PlayerPrefs.GetInt("com.aldeno.spacemissile.highscore.classic", 0);

		if (PointsManager.instance!=null && PointsManager.instance.points > currentHighScore)
		{
			currentHighScore = PointsManager.instance.points;
			PlayerPrefs.SetInt("com.aldeno.spacemissile.highscore.classic", currentHighScore);
			newHighScore = true;
		}
		else
		{
			newHighScore = false;
		}
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(0, 0, Camera.main.pixelWidth, Camera.main.pixelHeight), currentHighScore.ToString(), scoreGuiStyle);
	}

	void Update()
	{
		// Scales to the longer screen side: at 1280×720, font is sizeMultiplier × 1280 / 30 (42
		// when 1) and offsets double.
		int newSizeBasedOnAspectRatio = Camera.main.aspect > 1 ? (int)Camera.main.pixelWidth : (int)Camera.main.pixelHeight;
		
		float size = sizeMultiplier * newSizeBasedOnAspectRatio /30;
		scoreGuiStyle.fontSize = (int)size;
		
		scoreGuiStyle.contentOffset = new Vector2(leftOffset * newSizeBasedOnAspectRatio/640, topOffset * newSizeBasedOnAspectRatio / 640);
	}
}
