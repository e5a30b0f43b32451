// Each test plays a freshly loaded level through the example's scene and commands; all share the engine's static state, so they run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so log and scene start empty, while the engine's
/// statics carry over from earlier tests.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// Collects everything written to the console, including the "Ad: ..." lines that Debug.Log
	/// prints.
	/// </summary>
	StringWriter log = new StringWriter();
	LevelScene scene;

	/// <summary>
	/// count is stored before LevelScene.Play builds the scene and runs its Start.
	/// </summary>
	void Play(string script, int level, int count = 0)
	{
		Console.SetOut(log);
		PlayerPrefs.SetInt("count", count);
		scene = LevelScene.Play(script, level);
	}

	// Runs a command and gives what it logged.
	string Do(string command)
	{
		// Emptying the buffer first leaves only this command's output in the returned string.
		log.GetStringBuilder().Clear();
		// Becomes null once the main menu loads, after which Do and Shows can no longer be called.
		scene = scene.Do(command);
		return log.ToString();
	}

	bool Shows(string name)
	{
		// A child of a hidden object, such as WinGreen under its zone, counts as hidden here.
		return scene.objects[name].activeInHierarchy;
	}

	static bool Asked(string ad, string logged)
	{
		// The trailing newline makes the match exact: "ShowUnityAdd" alone would also be found
		// inside "ShowUnityAddAndAdmob".
		return logged.Contains("Ad: " + ad + Environment.NewLine);
	}

	[Fact]
	public void ParkingFiftyStepsCompletesTheLevel()
	{
		Play("CarControl", 1);
		Do("stay Win 49");
		// 49 stay frames read 490, so each frame in the Win zone adds 10 to the slider.
		Assert.Equal(490, scene.WinningSlider.value);
		Assert.False(Shows("CompletePanel"));
		// The 50th frame brings the slider to 500, which completes the level.
		var logged = Do("stay Win");
		Assert.True(Shows("CompletePanel"));
		Assert.False(Shows("PauseButton") || Shows("WinningSlider"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(RCCCarControllerV2.SteeringDraw);
		Assert.Equal(1, PlayerPrefs.GetInt("count"));
		Assert.True(Asked("ShowUnityAddAndAdmob", logged));
	}

	[Fact]
	public void LastLevelCompletesTheGameAndCountAboveTheLevelStays()
	{
		// At level 20 with count 19, count rises to 20; at level 2 with count 3 it stays 3.
		Play("GamePlay", 20, 19);
		var logged = Do("stay Win 50");
		Assert.True(Shows("GameCompletePanel"));
		Assert.False(Shows("CompletePanel"));
		Assert.True(Asked("ShownativeaddLargeTopLeft", logged));
		Assert.Equal(20, PlayerPrefs.GetInt("count"));
		Play("GamePlay", 2, 3);
		Do("stay Win 50");
		Assert.True(Shows("CompletePanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("count"));
	}

	[Fact]
	public void ZonesHideAndShowTheSlider()
	{
		Play("CarControl", 1);
		Do("stay Win 10");
		Do("stay Lose");
		Assert.False(Shows("WinningSlider") || Shows("WinGreen") || Shows("Arrow"));
		Do("stay Win");
		// The earlier 100 survives the stay in Lose, and one more Win frame adds 10.
		Assert.Equal(110, scene.WinningSlider.value);
		Do("stay LoseF");
		Assert.False(Shows("WinningSlider") || Shows("WinGreen"));
		Do("leave LoseF");
		Assert.True(Shows("WinningSlider") && Shows("WinGreen"));
		Play("GamePlay", 1);
		Do("stay Lose");
		Assert.True(Shows("WinningSlider"));
	}

	[Fact]
	public void HittingFinishFailsTheLevel()
	{
		Play("CarControl", 1);
		Do("hit Wall");
		Assert.False(Shows("FailPanel"));
		var logged = Do("hit Finish");
		Assert.True(Shows("FailPanel"));
		Assert.True(Asked("ShowUnityAdd", logged));
		Assert.Equal(0, Time.timeScale);
		Do("key Escape");
		Assert.False(Shows("PausePanel"));
	}

	[Fact]
	public void ThirdCrashFailsTheLevelOnce()
	{
		Play("GamePlay", 1);
		Do("hit Finish");
		Assert.Equal("Collisions 1 / 3", scene.Collision.text);
		Do("hit Finish");
		Assert.Equal("Collisions 2 / 3", scene.Collision.text);
		Assert.False(Shows("FailPanel"));
		var logged = Do("hit Finish");
		Assert.True(Shows("FailPanel"));
		Assert.True(Asked("ShownativeaddLargeTopLeft", logged) && Asked("ShowUnityAdd", logged));
		// Nothing is logged, so a crash after the failure asks for no further ads.
		Assert.Equal("", Do("hit Wall"));
		Do("key Escape");
		Assert.False(Shows("PausePanel"));
	}

	[Fact]
	public void PauseStopsPhysicsAndResumeGivesItBack()
	{
		Play("CarControl", 1);
		Do("key Escape");
		Assert.True(Shows("PausePanel"));
		Assert.False(Shows("PauseButton"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(RCCCarControllerV2.SteeringDraw);
		Do("stay Win 5");
		// LevelScene.Physics drops trigger messages while Time.timeScale is 0, so five Win frames
		// add nothing.
		Assert.Equal(0, scene.WinningSlider.value);
		Do("click Resume");
		Assert.False(Shows("PausePanel"));
		Assert.True(Shows("PauseButton"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(RCCCarControllerV2.SteeringDraw);
		Play("GamePlay", 1);
		var logged = Do("click Pause");
		Assert.True(Asked("ShowUnityAdd", logged) && Asked("ShownativeaddLargeTopLeft", logged));
	}

	[Theory]
	[InlineData("CarControl")]
	[InlineData("GamePlay")]
	public void NextRestartAndMenuLoadScenes(string script)
	{
		// Completing level 4 with count 3 raises count to 4, and Next then moves to level 5.
		Play(script, 4, 3);
		Do("stay Win 50");
		Do("click Next");
		Assert.Equal(5, MainMenu.levelno);
		Assert.Equal(4, PlayerPrefs.GetInt("count"));
		Assert.False(Shows("CompletePanel"));
		Assert.Equal(1, Time.timeScale);
		Do("stay Win 3");
		Do("click Restart");
		Assert.Equal(5, MainMenu.levelno);
		// Restart builds a new scene, whose slider starts at 0.
		Assert.Equal(0, scene.WinningSlider.value);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("The main menu shows.", Do("click Menu"));
		Assert.Null(scene);
		// Menu loads scene 0, so LoadScene returns null.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GearButtonSwapsItsSprite()
	{
		Play("CarControl", 1);
		Do("click Gear");
		Assert.True(ButtonController.gear);
		Assert.Equal("sprite1", scene.gearImage.sprite.name);
		Do("click Gear");
		Assert.Equal("sprite0", scene.gearImage.sprite.name);
		// A third click sets the gear again, so the check after Restart shows that the restart
		// clears it.
		Do("click Gear");
		Do("click Restart");
		Assert.False(ButtonController.gear);
	}
}
