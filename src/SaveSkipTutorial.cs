/*
 * Stores the tutorial-skip flag that TutorialChooser reads on Start.
 */
using UnityEngine;

public class SaveSkipTutorial : MonoBehaviour 
{
	void Start()
	{
		PlayerPrefs.SetInt("com.aldeno.spacemissile.tutorial.skip", 1);
	}
}
