// The start: builds the levels from the game's classes as Unity's scenes would, then plays them to game over.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	static string level, shown = "";

	// The argument names a PlayerPrefs file, as another installation; QUICKRANKING_URL the ranking server
	static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			PlayerPrefs.path = args[0];
		}
		Aldeno.QuickrankingManager.address = Environment.GetEnvironmentVariable("QUICKRANKING_URL") ?? Aldeno.QuickrankingManager.address;
		Play();
	}

	public static void Play()
	{
		Engine.levels = new[] { "Menu", "Tutorial", "Game" };
		Engine.build = Build;
		Engine.Load("Menu");
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Input.mouseButtons[0] = true;
		Frame();
		Input.mouseButtons[0] = false;
		Frame();
		if (level == "Tutorial")
		{
			Touch(TouchPhase.Began);
			Touch(TouchPhase.Ended);
		}
		for (int i = 0; i < 9000 && Aldeno.GameStatusManager.main.Status != Aldeno.GameStatus.GameOver; i++)
		{
			Touch(TouchPhase.Moved);
		}
		Input.touches.Clear();
		Frame();
		Frame();
	}

	// A touch at the centre of the screen: the missile circles it
	static void Touch(TouchPhase phase)
	{
		Input.touches = new List<Touch> { new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2), phase = phase } };
		Frame();
	}

	static void Frame()
	{
		Engine.Frame(Time.fixedDeltaTime);
		string labels = string.Join(" | ", GUI.labels);
		if (labels != shown)
		{
			Console.WriteLine(shown = labels);
		}
	}

	static void Build(string name)
	{
		Console.WriteLine("Level " + name);
		level = name;
		GameObject root = new GameObject(name);
		if (name == "Menu")
		{
			root.transform.localScale = new Vector3(3, 1, 1);
			root.AddComponent<SpriteRenderer>();
			root.AddComponent<Aldeno.ChangeLevelOnTouchBehaviour>();
			root.AddComponent<TutorialChooser>();
		}
		else if (name == "Tutorial")
		{
			root.AddComponent<SaveSkipTutorial>();
			Aldeno.ChangeLevelOnTouchBehaviour next = root.AddComponent<Aldeno.ChangeLevelOnTouchBehaviour>();
			next.fullScreen = true;
			next.levelName = "Game";
		}
		else
			BuildGame(root);
	}

	static void BuildGame(GameObject root)
	{
		root.AddComponent<PointsManager>();
		GameObject highscore = new GameObject("Highscore"), ranking = new GameObject("Ranking");
		highscore.SetActive(false);
		ranking.SetActive(false);
		highscore.AddComponent<ShowGUIHighscore>().scoreGuiStyle = new GUIStyle();
		ranking.AddComponent<ShowGUIOnlineRanking>().scoreGuiStyle = new GUIStyle();
		root.AddComponent<Aldeno.GameStatusManager>().gameOverObjects = new[] { highscore, ranking };
		ShowGUIPoints points = root.AddComponent<ShowGUIPoints>();
		points.scoreGuiStyle = new GUIStyle();
		points.pointsPrefix = "Points: ";
		root.AddComponent<ShowGUILiveOnlineRanking>().scoreGuiStyle = new GUIStyle();

		GameObject missile = new GameObject("Missile");
		missile.AddComponent<Aldeno.TouchableBehaviour>().fullScreen = true;
		FollowTouchBehaviour follow = missile.AddComponent<FollowTouchBehaviour>();
		follow.speed = 2;
		follow.rotationSpeed = 3;
		missile.AddComponent<ExplodeOnCollisionBehaviour>().explosionPrefab = Explosion(true);
		missile.AddComponent<CircleCollider2D>();

		GameObject explosion = Explosion(false), enemy = Engine.Prefab("Enemy"), alert = Engine.Prefab("Alert");
		enemy.AddComponent<TurnAndFollowBehaviour>();
		enemy.AddComponent<ExplodeOnCollisionBehaviour>().explosionPrefab = explosion;
		enemy.AddComponent<ExplodeOnDamageBehaviour>().explosionPrefab = explosion;
		enemy.AddComponent<CircleCollider2D>();
		alert.AddComponent<EnemyAlertIcon>().alertTime = 1;
		EnemyGenerator generator = new GameObject("Enemies").AddComponent<EnemyGenerator>();
		generator.enemyPrefab = enemy;
		generator.alertPrefab = alert;
		generator.target = missile;
		for (int i = 0; i < 4; i++)
		{
			GameObject point = new GameObject("Spawn point");
			point.transform.position = new Vector3(i % 2 * 6 - 3, i / 2 * 10 - 5, 0);
			point.transform.parent = generator.transform;
		}
	}

	public static GameObject Explosion(bool player)
	{
		GameObject explosion = Engine.Prefab("Explosion");
		explosion.AddComponent<global::Explosion>().playerExplosion = player;
		explosion.AddComponent<CircleCollider2D>();
		explosion.AddComponent<AudioSource>();
		return explosion;
	}
}
