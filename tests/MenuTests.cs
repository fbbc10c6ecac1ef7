using System.Linq;
using UnityEngine;
using Xunit;
using ChangeLevel = Aldeno.ChangeLevelOnTouchBehaviour;

public class MenuTests : SceneTest
{
	// A unit square at the centre of the screen: 96 pixels a side
	static Recorder Sprite<T>() where T : Aldeno.TouchableBehaviour, new()
	{
		GameObject go = new GameObject("Sprite");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<T>();
		return go.AddComponent<Recorder>();
	}

	[Fact]
	public void TouchesReachTheSpriteByPhaseOnItOrAnywhereWhenFullScreenAndTheMouseOnlyWithoutTouchesWhenAccepted()
	{
		Recorder sprite = Sprite<Aldeno.TouchableBehaviour>();
		Touch(320, 480, TouchPhase.Began);
		Touch(330, 470, TouchPhase.Moved);
		Touch(320, 480, TouchPhase.Ended);
		Touch(0, 0, TouchPhase.Began);
		Input.mousePosition = new Vector3(320, 480, 0);
		Input.mouseButtons[0] = true;
		Frames(2);
		Input.mouseButtons[0] = false;
		Frames(1);
		Input.mouseButtons[0] = true;
		Touch(0, 0, TouchPhase.Stationary);
		sprite.GetComponent<Aldeno.TouchableBehaviour>().acceptsMouseClick = false;
		Frames(1);
		sprite.GetComponent<Aldeno.TouchableBehaviour>().fullScreen = true;
		Touch(0, 0, TouchPhase.Began);
		Assert.Equal(new[] { "start", "touch", "end", "none", "start", "touch", "end", "none", "none", "start" }, sprite.got);
	}

	[Fact]
	public void AButtonClicksOnPressAndReleaseButNotAfterSlidingOffForTwoFrames()
	{
		Recorder button = Sprite<Aldeno.TouchableButtonBehaviour>();
		Touch(320, 480, TouchPhase.Began);
		Touch(320, 480, TouchPhase.Ended);
		Touch(320, 480, TouchPhase.Began);
		Touch(0, 0, TouchPhase.Moved);
		Touch(0, 0, TouchPhase.Moved);
		Touch(320, 480, TouchPhase.Ended);
		Assert.Single(button.got, "click");
	}

	[Fact]
	public void PressAndReleaseLoadsTheNamedLevelAndWithoutANameNothing()
	{
		Engine.build = level => new GameObject(level);
		Recorder sprite = Sprite<ChangeLevel>();
		Touch(320, 480, TouchPhase.Began);
		Touch(320, 480, TouchPhase.Ended);
		Assert.False(sprite == null);
		sprite.GetComponent<ChangeLevel>().levelName = "Next";
		Touch(320, 480, TouchPhase.Began);
		Touch(320, 480, TouchPhase.Ended);
		Assert.True(sprite == null);
		Assert.Equal("Next", Engine.objects.Single().name);
	}

	[Fact]
	public void MoreThanTenSlowFramesInARowRemoveTheObjectAndLaterOnesAtOnce()
	{
		GameObject first = new GameObject("First"), later = new GameObject("Later");
		first.AddComponent<Aldeno.RemoveOnLowFPS>();
		Frames(10, 0.05f);
		Frames(1);
		Frames(10, 0.05f);
		Assert.False(first == null);
		Frames(1, 0.05f);
		Assert.True(first == null);
		later.AddComponent<Aldeno.RemoveOnLowFPS>();
		Frames(1);
		Assert.True(later == null);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, false, true, true, true)]
	[InlineData(RuntimePlatform.IPhonePlayer, true, false, true, true)]
	[InlineData(RuntimePlatform.LinuxPlayer, true, true, false, true)]
	[InlineData(RuntimePlatform.Android, true, true, false, false)]
	public void ThePlatformFilterRemovesTheObjectWhereItIsOff(RuntimePlatform platform, bool android, bool ios, bool others, bool removed)
	{
		Application.platform = platform;
		GameObject go = new GameObject("Filtered");
		go.SetActive(false);
		EnabledByPlatform filter = go.AddComponent<EnabledByPlatform>();
		filter.android = android;
		filter.ios = ios;
		filter.others = others;
		go.SetActive(true);
		Frames(1);
		Assert.Equal(removed, go == null);
	}
}
