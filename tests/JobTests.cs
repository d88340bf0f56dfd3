/*
 * Runs the example program end to end and checks the saved PlayerPrefs, the loaded scene name,
 * object activity, screen rectangles and printed lines after each job. Every call to Play goes
 * through Program.Main, which calls Host.Reset and rebuilds the five service objects, so
 * PlayerPrefs, time and objects start fresh. Static game fields such as GameManager.LevelCompleted
 * and TargetsFinished are not touched by that reset, so the tests set them or compare against
 * their earlier value. All of this state is static, which is why the assembly turns off parallel
 * test runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job through the example's scene building and the frame loop, as the program joins them.</summary>
public class JobTests
{
	/// <summary>Runs the example with these arguments; returns what it printed.</summary>
	static string Play(params string[] args) => Printed(() => Program.Main(args));

	/// <summary>
	/// Swaps Console's writer for a fresh StringWriter, so everything Debug.Log and the program
	/// print from here on is captured and returned.
	/// </summary>
	static string Printed(Action run)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		run();
		return output.ToString();
	}

	/// <summary>
	/// Works only while the named object is active, since GameObject.Find skips inactive ones.
	/// </summary>
	static Rect RectOf(string name) => GameObject.Find(name).GetComponent<GUITexture>().GetScreenRect();

	[Fact]
	public void LevelCompleteAddsScoreUnlocksNextLevelAndGoesOn()
	{
		string output = Play("totalscore=1000", "LevelScore=200", "Level=4", "LevelUnlock=3", "LevelComplete", "click:NextButton");
		Assert.Equal(1200, PlayerPrefs.GetInt("totalscore"));
		Assert.Equal("1200", GameObject.Find("totalscore").GetComponent<GUIText>().text);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelUnlock"));
		// 364.8 is 0.285 of the 1280-pixel screen width.
		Assert.Equal(364.8, RectOf("Board").x, 1);
		Assert.Equal(564, RectOf("Board").width, 1);
		Assert.Contains("AdManager: ad for page LC, level 4, score 1200", output);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("ComeFrom"));
		Assert.Contains("AudioSource plays Button", output);
		Assert.Equal("CrocSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteOnLastLevelShowsBannerAndKeepsNextAndUnlockMark()
	{
		Play("Level=15", "LevelUnlock=16", "LevelComplete");
		Assert.True(GameObject.Find("GameWin").activeInHierarchy);
		// 0.36 * 1280 = 460.8 pixels.
		Assert.Equal(0.36 * 1280, RectOf("GameWin").x, 1);
		// 0.16 * 800 = 128 pixels, the y that Program.Make gives the first row of cells, so the
		// button stayed where it was built.
		Assert.Equal(0.16 * 800, RectOf("NextButton").y, 1);
		Assert.Equal(16, PlayerPrefs.GetInt("LevelUnlock"));
	}

	[Fact]
	public void LevelCompleteNextIsIgnoredWhileRatePopUpIsOpen()
	{
		Play("Level=4", "LevelComplete");
		AdManager.instance.RatePopUp.SetActive(true);
		// Do runs after Play without a reset, so the scene, the open popup and the saved values
		// carry over.
		Printed(() => Program.Do("click:NextButton"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailAddsScoreAndRetries()
	{
		string output = Play("totalscore=1000", "LevelScore=200", "LevelFail", "click:RetryButton");
		Assert.Equal(1200, PlayerPrefs.GetInt("totalscore"));
		Assert.Equal(0.42 * 1280, RectOf("RetryButton").x, 1);
		Assert.Contains("AdManager: ad for page LF", output);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionPicksAShownLevelButNotAHiddenOne()
	{
		string output = Play("LevelSelection", "click:levels3");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock"));
		Assert.False(GameObject.Find("levels2"));
		// HasKey confirms that the hidden button's click saved no "Level" key at all.
		Assert.False(PlayerPrefs.HasKey("Level"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Contains("AdManager: ad for page LvlSelection", output);

		// Continues the same run with no reset, so the earlier selection scene is still loaded.
		Program.Do("click:levels1");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal("level1", Loading.LevelToGo);
		Assert.Equal("Loading", Application.loadedLevelName);

		// A fresh run, because Play resets everything; the asserted scene for button 4 is
		// "level2".
		Play("LevelUnlock=4", "LevelSelection", "click:levels4");
		Assert.Equal("level2", Loading.LevelToGo);
	}

	[Fact]
	public void LevelSelectionBackLoadsCrocSelectionLater()
	{
		Play("LevelSelection");
		// Clicks through Host directly, because Program.Do would run 1.5 seconds of frames and
		// hide the delay; one pixel inside the rectangle's corner passes Rect.Contains.
		Host.Click(new Vector3(RectOf("backGui").x + 1, RectOf("backGui").y + 1, 0));
		// 0.2 seconds is 10 frames of 20 ms; the scene is still unchanged after them but has
		// changed after 20 frames.
		Host.Frames(0.2f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Host.Frames(0.2f);
		Assert.Equal("CrocSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingOpensTheLevelSceneOnlyForLevelsOneToFifteen()
	{
		Play("Level=7", "Loading");
		Assert.Equal("level1", Application.loadedLevelName);
		// 16 is outside one to fifteen, so the loaded name stays "Loading".
		Play("Level=16", "Loading");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndHomeAnswerOnlyWhilePaused()
	{
		// Set by hand because no reset clears this static field.
		GameManager.LevelCompleted = false;
		string output = Play("PauseGame", "click:Resume", "click:Restart", "click:HomePause");
		// The first index equals the last, so the scene was loaded only once: the Resume and
		// Restart clicks before any pause reloaded nothing.
		Assert.Equal(output.IndexOf("Application.LoadLevel PauseGame"), output.LastIndexOf("Application.LoadLevel PauseGame"));
		Assert.Equal("PauseGame", Application.loadedLevelName);
		Assert.True(GameObject.Find("Hiding"));

		Program.Do("click:PauseHUD");
		Assert.Equal(0, Time.timeScale);
		Assert.False(GameObject.Find("Hiding"));
		Assert.True(GameObject.Find("PauseBoard"));
		Program.Do("click:Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameObject.Find("Hiding"));
		Assert.False(GameObject.Find("Resume"));

		Program.Do("click:PauseHUD");
		Assert.Contains("Application.LoadLevel PauseGame", Printed(() => Program.Do("click:Restart")));
		Assert.Equal(1, Time.timeScale);
		Program.Do("click:PauseHUD");
		Program.Do("click:HomePause");
		Assert.Equal("Menu", Application.loadedLevelName);

		GameManager.LevelCompleted = true;
		Play("PauseGame", "click:PauseHUD");
		// Set back to false before the assertion, so a failure here still leaves false for later
		// tests.
		GameManager.LevelCompleted = false;
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PowerPoleScoresOnlyForThePlayer()
	{
		// TargetsFinished is static and keeps its value across runs, so the check is relative to
		// it.
		int targets = GameManager.TargetsFinished;
		Play("LevelScore=100", "PowerPoleEffect", "hit:Enemy");
		Assert.True(GameObject.Find("PowerPoleEffect"));
		Assert.Equal(100, PlayerPrefs.GetInt("LevelScore"));

		// A tilt of 20 degrees or more is undone; a tilt the other way is left.
		Transform pole = GameObject.Find("PowerPoleEffect").transform;
		pole.rotation = Quaternion.Euler(0, 0, 30);
		Host.Frames(0.1f);
		// A tilt of 30 degrees is undone to 0 within 5 frames.
		Assert.Equal(0, pole.rotation.eulerAngles.z, 3);
		pole.rotation = Quaternion.Euler(0, 0, -30);
		Host.Frames(0.1f);
		// -30 degrees reads back as 330, because eulerAngles maps every angle into 0 to 360.
		Assert.Equal(330, pole.rotation.eulerAngles.z, 3);

		Program.Load("PowerPoleEffect");
		// Added after Load, so Host.Clear does not destroy it before the hit.
		new GameObject("Magma Burst").AddComponent<ParticleSystem>();
		Host.Frames(0.1f);
		string output = Printed(() => Program.Do("hit:Player"));
		Assert.Contains("ParticleSystem Magma Burst plays", output);
		Assert.False(GameObject.Find("PowerPoleEffect"));
		Assert.Equal(200, PlayerPrefs.GetInt("LevelScore"));
		Assert.Equal(targets + 1, GameManager.TargetsFinished);
	}

	[Fact]
	public void VideoRewardGivesCoinsOnlyWhenRewarded()
	{
		Play("totalscore=10");
		AdManager.instance.VideoRewardCoins = 500;
		CallbacksController.instance.VideoRewardCallback(false);
		Assert.Equal(10, PlayerPrefs.GetInt("totalscore"));
		CallbacksController.instance.VideoRewardCallback(true);
		Assert.Equal(510, PlayerPrefs.GetInt("totalscore"));
		// VideoRewardType was never set, so it holds the enum's first value, Coins, which opens no
		// popup in the AddCoins test below.
		Assert.False(CoinsAddedPopUp.instance.gameObject.activeInHierarchy);
	}

	[Fact]
	public void UnlockAllLevelsGrantsOnlyWhenTheStorePays()
	{
		Play("LevelSelection", "send:unlockAllLevels");
		Assert.False(PlayerPrefs.HasKey("NoAds"));
		Assert.False(PlayerPrefs.HasKey("Dino2Unlocked"));

		InAppController.instance.answersPaid = true;
		Program.Do("send:unlockAllLevels");
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("Dino2Unlocked"));
	}

	[Fact]
	public void PurchaseCallbacksGrantTheirProduct()
	{
		// With no arguments Main only builds the services, so CallbacksController.instance exists.
		Play();
		CallbacksController.instance.InAppCallBacks(InAppController.instance.ConsumableProducts[2]);
		Assert.Equal(100000, PlayerPrefs.GetInt("totalscore"));
		CallbacksController.instance.InAppCallBacks(InAppController.instance.NonConsumableProducts[1]);
		Assert.Equal("false", PlayerPrefs.GetString("isDino22Lock"));
		// The non-consumable product leaves "totalscore" at the 100000 from the consumable.
		Assert.Equal(100000, PlayerPrefs.GetInt("totalscore"));
	}

	[Fact]
	public void AddCoinsOpensThePopUpOnlyForOtherRewardTypes()
	{
		Play("totalscore=10");
		CallbacksController.instance.AddCoins(50, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.Coins);
		Assert.Equal(60, PlayerPrefs.GetInt("totalscore"));
		Assert.False(CoinsAddedPopUp.instance.gameObject.activeInHierarchy);
		CallbacksController.instance.AddCoins(300, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.DoubleCoins);
		Assert.Equal(360, PlayerPrefs.GetInt("totalscore"));
		Assert.True(CoinsAddedPopUp.instance.gameObject.activeInHierarchy);
		Assert.Equal("300", CoinsAddedPopUp.instance.CoinsText.text);
	}
}
