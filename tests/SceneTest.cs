/*
 * Base class for scene tests. Its constructor resets the engine's shared static state before each
 * test, and its helpers advance frames and feed touches. Recorder collects, in order, the messages
 * its object receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene, with PlayerPrefs of its own and no ranking server at the game's address
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();

	protected SceneTest()
	{
		// The build callback does nothing, so loading leaves the scene empty.
		Engine.build = level => { };
		Engine.Load(null);
		Input.mouseButtons = new bool[3];
		Engine.Frame(0);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		Aldeno.QuickrankingManager.address = "http://127.0.0.1:5199";
		// Console output goes into log, where tests look for warnings and level loads.
		Console.SetOut(log);
	}

	protected static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(deltaTime);
		}
	}

	protected static void Touch(float x, float y, TouchPhase phase)
	{
		Input.touches = new List<Touch> { new Touch { position = new Vector2(x, y), phase = phase } };
		Frames(1);
		// Clearing the touches after the frame means later frames see no touch.
		Input.touches.Clear();
	}
}

public class Recorder : MonoBehaviour
{
	/// <summary>
	/// This holds the names of the messages received, or the ranking response text itself, in the
	/// order they arrived.
	/// </summary>
	public List<string> got = new List<string>();

	void OnTouchStart(Vector2 position) { got.Add("start"); }
	void OnTouch(Vector2 position) { got.Add("touch"); }
	void OnTouchEnd(Vector2 position) { got.Add("end"); }
	void OnNoTouch() { got.Add("none"); }
	void OnButtonClick() { got.Add("click"); }
	void OnRankingResponse(string response) { got.Add(response); }
}
