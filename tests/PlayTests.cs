using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	static GameObject Exploding(float x, GameObject explosion)
	{
		GameObject go = new GameObject("Enemy");
		go.transform.position = new Vector3(x, 0, 0);
		go.AddComponent<ExplodeOnCollisionBehaviour>().explosionPrefab = explosion;
		go.AddComponent<CircleCollider2D>();
		return go;
	}

	[Fact]
	public void ATouchSetsTheTargetAndTheMissileTurnsAtMostItsRotationSpeedAndFliesOn()
	{
		GameObject missile = new GameObject("Missile");
		missile.AddComponent<Aldeno.TouchableBehaviour>().fullScreen = true;
		FollowTouchBehaviour follow = missile.AddComponent<FollowTouchBehaviour>();
		Touch(416, 480, TouchPhase.Began);
		Assert.True(follow.target.transform.position.x >= follow.targetMinDistance);
		Frames(1);
		Assert.Equal(-0.02f, missile.transform.rotation.angle, 4);
		follow.target.SetActive(false);
		Frames(10);
		Assert.Equal(-0.02f, missile.transform.rotation.angle, 4);
		Assert.Equal(0.24f, missile.transform.position.y, 3);
	}

	[Fact]
	public void TheJoystickAxesPlaceTheTargetBesideTheMissileAndTheLabelShowsTheHorizontalAxis()
	{
		GameObject missile = new GameObject("Missile");
		TurnAndFollowBehaviour turn = missile.AddComponent<TurnAndFollowBehaviour>();
		missile.AddComponent<JoystickControlledBehaviour>();
		GameObject aim = new GameObject("Aim"), aimed = new GameObject("Aimed");
		aimed.AddComponent<TurnAndFollowBehaviour>().target = aim;
		aimed.AddComponent<JoystickControlledBehaviour>();
		Input.axes["joystick 1Horizontal"] = 1;
		Input.axes["Horizontal"] = 0.5f;
		Frames(2);
		Assert.Equal(missile.transform.position.x + 1, turn.target.transform.position.x, 4);
		Assert.Equal(turn.target.transform.position, aim.transform.position);
		Assert.Equal(new[] { "0.5", "0.5" }, GUI.labels);
	}

	[Fact]
	public void EnemiesComeEverySpawnRateAtASpawnPointAndWaitUnderTheirAlert()
	{
		GameObject target = new GameObject("Target"), enemy = Engine.Prefab("Enemy"), alert = Engine.Prefab("Alert");
		enemy.AddComponent<TurnAndFollowBehaviour>();
		alert.AddComponent<EnemyAlertIcon>().alertTime = 0.2f;
		EnemyGenerator generator = new GameObject("Generator").AddComponent<EnemyGenerator>();
		generator.enemyPrefab = enemy;
		generator.alertPrefab = alert;
		generator.target = target;
		generator.spawnRate = 0.5f;
		new GameObject("Point").transform.parent = generator.transform;
		Frames(30);
		GameObject spawned = Engine.objects.Find(go => go.name == "Enemy");
		TurnAndFollowBehaviour follow = spawned.GetComponent<TurnAndFollowBehaviour>();
		Assert.False(spawned.activeSelf);
		Assert.InRange(follow.speed, generator.minSpeed, generator.maxSpeed);
		Assert.Same(target, follow.target);
		Frames(12);
		Assert.True(spawned.activeSelf);
		Assert.DoesNotContain(Engine.objects, go => go.name == "Alert");
		generator.alertPrefab = null;
		Frames(12);
		Assert.Equal(2, Engine.objects.Count(go => go.name == "Enemy" && go.activeSelf));
	}

	[Fact]
	public void CollidingEnemiesExplodeAndDamageWhatTheirExplosionsTouchInAChainThatScores()
	{
		PointsManager points = new GameObject("Points").AddComponent<PointsManager>();
		GameObject explosion = Program.Explosion(false), a = Exploding(0, explosion), b = Exploding(0.5f, explosion), c = new GameObject("Enemy");
		c.transform.position = new Vector3(1.8f, 0, 0);
		c.AddComponent<ExplodeOnDamageBehaviour>().explosionPrefab = explosion;
		c.AddComponent<CircleCollider2D>();
		Frames(1);
		Assert.True(a == null && b == null);
		Assert.Equal(2, points.points);
		Assert.Single(Regex.Matches(log.ToString(), "Sound"));
		GameObject first = Engine.objects.Find(go => go.name == "Explosion");
		Frames(1);
		Assert.True(c == null);
		Assert.Equal(4, points.points);
		Frames(1);
		Assert.Equal(1.9f, first.transform.localScale.x, 4);
		Frames(16);
		Assert.False(first == null);
		Frames(3);
		Assert.True(first == null);
	}

	[Fact]
	public void ThePlayersExplosionEndsTheGameWhenTheLastExplosionEndsAndNoOtherDoes()
	{
		new GameObject("Points").AddComponent<PointsManager>();
		GameObject screen = new GameObject("Game over"), explosion = Program.Explosion(false);
		screen.SetActive(false);
		new GameObject("Status").AddComponent<Aldeno.GameStatusManager>().gameOverObjects = new[] { screen };
		Object.Instantiate(explosion, new Vector3(3, 0, 0), Quaternion.identity);
		Frames(25);
		Assert.False(screen.activeSelf);
		Object.Instantiate(Program.Explosion(true), new Vector3(), Quaternion.identity);
		Frames(25);
		Assert.True(PointsManager.instance.playerIsDead);
		Assert.Equal(Aldeno.GameStatus.GameOver, Aldeno.GameStatusManager.main.Status);
		Assert.True(screen.activeSelf);
	}

	[Fact]
	public void TheGameOverScreenKeepsAndShowsAHigherSavedScore()
	{
		new GameObject("Points").AddComponent<PointsManager>().points = 3;
		PlayerPrefs.SetInt("com.aldeno.spacemissile.highscore.classic", 7);
		GameObject screen = new GameObject("Game over");
		screen.SetActive(false);
		ShowGUIHighscore highscore = screen.AddComponent<ShowGUIHighscore>();
		highscore.scoreGuiStyle = new GUIStyle();
		screen.SetActive(true);
		Frames(1);
		Assert.False(highscore.newHighScore);
		Assert.Equal(7, PlayerPrefs.GetInt("com.aldeno.spacemissile.highscore.classic"));
		Assert.Equal(new[] { "7" }, GUI.labels);
	}
}
