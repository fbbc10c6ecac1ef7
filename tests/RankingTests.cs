/*
 * Checks the online ranking against a local Quickranking server. Each test starts the server on
 * its own port, posts scores by running the posting coroutine to completion, then advances frames
 * and reads the rank from the GUI labels or from the responses a listener records. Scores posted
 * earlier fill the server's table, so the rank shown counts them.
 */
using System.Collections;
using UnityEngine;
using Xunit;
using Aldeno;

public class RankingTests : SceneTest
{
	static void Post(int score, GameObject listener = null)
	{
		IEnumerator post = QuickrankingManager.PostScore(score, listener);
		// This runs the coroutine to its end on the calling thread, so the post has finished
		// before Post returns.
		while (post.MoveNext())
		{
		}
	}

	static void Serve(int port)
	{
		new Quickranking.Server(port);
		QuickrankingManager.address = "http://127.0.0.1:" + port;
	}

	[Fact]
	public void GameOverShowsTheRankingOfThePostedScoreOrWarnsWhenTheServerIsDown()
	{
		new GameObject("Points").AddComponent<PointsManager>().points = 10;
		GameObject screen = new GameObject("Ranking");
		screen.SetActive(false);
		screen.AddComponent<ShowGUIOnlineRanking>().scoreGuiStyle = new GUIStyle();
		screen.SetActive(true);
		Frames(2);
		Assert.Contains("Warning", log.ToString());
		Assert.Empty(GUI.labels);
		Serve(5101);
		Post(20);
		// PlayerPrefs now uses a different file, so nothing the first post stored is seen here.
		PlayerPrefs.path += ".second.json";
		screen.SetActive(false);
		screen.SetActive(true);
		Frames(1);
		Assert.Equal(new[] { "2/2" }, GUI.labels);
	}

	[Fact]
	public void TheLiveRankingShowsThePositionAndThePlayersOnceBothHaveCome()
	{
		Serve(5102);
		Post(20);
		PlayerPrefs.path += ".second.json";
		new GameObject("Points").AddComponent<PointsManager>().points = 10;
		new GameObject("HUD").AddComponent<ShowGUILiveOnlineRanking>().scoreGuiStyle = new GUIStyle();
		// At the default 0.02 s per frame, 200 frames are 4 s with nothing shown yet, and 60 more
		// frames reach 5.2 s.
		Frames(200);
		Assert.Empty(GUI.labels);
		Frames(60);
		Assert.Equal(new[] { "Pos: 2/1" }, GUI.labels);
	}

	[Fact]
	public void EveryPostCarriesTheSameInstallationIdInThisRunAndTheNext()
	{
		Serve(5103);
		Recorder listener = new GameObject("Listener").AddComponent<Recorder>();
		Post(5, listener.gameObject);
		string id = PlayerPrefs.GetString("com.aldeno.spacemissile.installation.id");
		Post(8, listener.gameObject);
		// Each post sees only its own score on the table, so both responses are 1/1.
		Assert.Equal(new[] { "1/1", "1/1" }, listener.got);
		Assert.Equal(id, GuidManager.GetInstallationId());
	}
}
