/*
 * Points the sibling level changer at Tutorial until the skip flag is stored, then at Game.
 */
using UnityEngine;

public class TutorialChooser : MonoBehaviour 
{
	void Start()
	{
		int skip = PlayerPrefs.GetInt("com.aldeno.spacemissile.tutorial.skip", 0);

		if (skip == 0)
		{
			GetComponent<Aldeno.ChangeLevelOnTouchBehaviour>().levelName = "Tutorial";
		}
		else
		{
			GetComponent<Aldeno.ChangeLevelOnTouchBehaviour>().levelName = "Game";
		}
	}
}
