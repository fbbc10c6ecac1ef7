/*
 * Plays the example twice against a local ranking server. It checks the saved high score and the
 * labels shown, and that the log lists Menu, Tutorial and Game for the first run but goes from
 * Menu straight to Game in the second.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void TheExamplePlaysFromTheMenuThroughTheTutorialToGameOverAndSavesAndShowsTheScores()
	{
		new Quickranking.Server(5104);
		Aldeno.QuickrankingManager.address = "http://127.0.0.1:5104";
		Program.Play();
		Assert.Equal(Aldeno.GameStatus.GameOver, Aldeno.GameStatusManager.main.Status);
		Assert.Equal(PointsManager.instance.points, PlayerPrefs.GetInt("com.aldeno.spacemissile.highscore.classic"));
		Assert.Contains("1/1", GUI.labels);
		Assert.Contains("Points: " + PointsManager.instance.points, GUI.labels);
		Program.Play();
		Assert.Matches(@"^Level Menu\s+Level Tutorial\s+Level Game[\s\S]*Level Menu\s+Level Game", log.ToString());
	}
}
