/*
 * Each test loads a scene through Game.Start, feeds tap, drag, wait and crash steps, and then
 * checks saved PlayerPrefs, game statics and the console log. Debug.Log writes to the console, and
 * the constructor redirects the console into a StringWriter for each test. Logged scene loads,
 * label texts and played sounds therefore become text that the asserts can search. Game.Start
 * resets the engine loop, and the constructor clears prefs, Play Games state and billing. Game
 * statics such as Menu.CurrentLevel or StartGame.initTime are not cleared, so a test that relies
 * on one sets it first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, run through the example host's scenes and the engine loop: one test a job, then
/// the rules they rest on. The engine is global, so the tests run one at a time from a fresh state.
/// </summary>
public class JobTests
{
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		PlayGameServices.signedIn = false;
		PlayGameServices.scores.Clear();
		PlayGameServices.unlocked.Clear();
		Billing.AnswerPaidForTest(false);
		Console.SetOut(log);
	}

	static void Run(string scene, params string[] steps)
	{
		Game.Start(scene);
		Game.Steps(steps);
	}

	static bool Active(string name) => GameObject.Find(name) != null;

	/// <summary>
	/// Splitting on \n and trimming \r lets the exact-match asserts work whatever newline the
	/// platform writes.
	/// </summary>
	string[] Lines => log.ToString().Split('\n').Select(line => line.TrimEnd('\r')).ToArray();

	/// <summary>The scene loaded last.</summary>
	string Scene => Lines.Last(line => line.StartsWith("scene ")).Substring(6);

	/// <summary>
	/// Only exact "scene NAME" lines count, so a reload of the same scene shows up as a second
	/// match.
	/// </summary>
	int Loads(string scene) => Lines.Count(line => line == "scene " + scene);

	[Fact]
	public void MainMenuUnlocksLevelOneAndOpensItsButtons()
	{
		Run("menu_test");
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(30, PlayerPrefsX.GetIntArray("gameEnum.RemainingTime").Length);
		var home = GameObject.Find("home").guiTexture;
		Game.Steps("tap:settings", "wait:1.5");
		Assert.True(home.enabled);
		Assert.Equal(0.5f, home.transform.position.x, 3);
		Game.Steps("tap:home");
		Assert.False(home.enabled);
		Game.Steps("tap:leaderboard");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.DoesNotContain("show leaderboard " + GSConfig.LB_1, Lines);
		Game.Steps("tap:leaderboard", "tap:play");
		Assert.Contains("show leaderboard " + GSConfig.LB_1, Lines);
		Assert.Equal("SelectLevel", Scene);
	}

	[Fact]
	public void PagedSelectStartsTheTappedLevelWithTheKeptTime()
	{
		var times = new int[30];
		times[3] = 7;
		PlayerPrefsX.SetIntArray("gameEnum.RemainingTime", times);
		Run("menu_test", "tap:play", "wait:0.5");
		Assert.Equal(7, PlayerPrefsX.GetIntArray("gameEnum.RemainingTime")[3]);
		Assert.False(Active("Level5"));
		Game.Steps("wait:1.5", "tap:Level5");
		Assert.Equal(5, Menu.CurrentLevel);
		Assert.Equal("Level5", Menu.LevelNo);
		Assert.Equal(17, StartGame.initTime);
		Assert.Equal("Level5", Scene);
	}

	[Fact]
	public void PagesTurnBothWaysAndLevelsRouteToTheirScenes()
	{
		Run("menu_test", "tap:play", "wait:1.5", "tap:Level1");
		Assert.Equal("Help", Scene);
		Run("menu_test", "tap:play", "wait:1.5", "tap:NextBt", "wait:1.5");
		Assert.True(Active("Level15") && Active("BackBt"));
		Assert.False(Active("Level5"));
		Game.Steps("tap:NextBt", "wait:1.5");
		Assert.True(Active("Level25"));
		Assert.False(Active("NextBt") || Active("Level15"));
		Game.Steps("tap:BackBt", "wait:1.5");
		Assert.True(Active("Level15") && Active("NextBt"));
		Game.Steps("tap:NextBt", "wait:1.5", "tap:Level25");
		Assert.Equal(25, Menu.CurrentLevel);
		Assert.Equal("Level35", Scene);
	}

	[Fact]
	public void MapSelectShowsUnlockedLevelsAndStartsOne()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		PlayerPrefs.SetInt("ExtraSeconds", 5);
		Run("SelectLevelNew");
		Assert.True(Active("Lv3"));
		Assert.False(Active("Lv4"));
		Game.Steps("tap:Lv2");
		// The 35 includes the five ExtraSeconds seeded above.
		Assert.Equal(35, StartGame.initTime);
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void MapDragPansWithinBoundsAndSelectsNothing()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 30);
		// The screen is ten units high, so there are 80 pixels to a world unit, and -400 pixels is
		// a five-unit drag. The assert expects a drag to load no level.
		Run("SelectLevelNew", "drag:-400", "wait:1");
		Assert.DoesNotContain(Lines, line => line.StartsWith("scene Level"));
		var camera = Camera.main.transform;
		Assert.True(camera.position.x > 0.5f);
		Game.Steps("drag:-30000", "wait:1");
		// The 30000-pixel drags overshoot both ways, so the pan must stop at 15.78 and at 0.166,
		// the camera's starting x in MapScene.
		Assert.Equal(15.78f, camera.position.x);
		Game.Steps("drag:30000", "wait:1");
		Assert.Equal(0.166f, camera.position.x);
	}

	[Fact]
	public void CountdownStartsTheTrain()
	{
		StartGame.initTime = 6;
		Run("Level5");
		Assert.Contains("00:06", Lines);
		Game.Steps("wait:2");
		// GUI.Label logs a text only when it changes, so the last "00:" line is the time shown
		// now. wait:2 runs 120 frames.
		Assert.Equal("00:03", Lines.Last(line => line.StartsWith("00:")));
		Assert.Single(UnityEngine.Object.FindObjectsOfType<iTween>(), tween => tween.name == "three");
		Game.Steps("wait:5");
		Assert.True(AddForce.TrainStart);
		Assert.True(camMove.me.isstart);
		var shown = Lines.ToList();
		Assert.True(shown.IndexOf("play hornClip") > shown.IndexOf("00:05"));
		Assert.True(shown.IndexOf("play engineClip") > shown.IndexOf("00:00"));
		Assert.Contains("play timerClip", shown);
		Assert.Equal(1, shown.Count(line => line == "play hornClip"));
		Assert.Equal(1, shown.Count(line => line == "play engineClip"));
		Assert.Equal(1, shown.Count(line => line == "play stopClip"));
	}

	[Fact]
	public void CrashShowsTheFailPanelAndTryAgainReloads()
	{
		Menu.LevelNo = "Level3";
		Run("Level3");
		Assert.False(Active("Tryagain"));
		// The crash step sends OnCollisionEnter to the train, and its crashcheck activates the
		// Tryagain panel, so Find can now reach it.
		Game.Steps("crash");
		Assert.True(crashcheck.Levelfail);
		Assert.True(Active("Tryagain"));
		Game.Steps("tap:Tryagainbtn");
		Assert.False(crashcheck.Levelfail);
		// There are two loads: the one from Run and the reload from Try again.
		Assert.Equal(2, Loads("Level3"));
	}

	[Fact]
	public void OpenStoreBlocksHomeAndTryAgainUntilBack()
	{
		Menu.LevelNo = "Level3";
		// HomeBT and Tryagainbtn are tapped while the store is open, and the single Level3 load
		// asserted below shows that neither acted.
		Run("Level3", "crash", "tap:StoreBT", "wait:1", "tap:HomeBT", "tap:Tryagainbtn");
		Assert.True(Store.mee.isStore);
		Assert.Equal(1, Loads("Level3"));
		Game.Steps("tap:Back", "wait:1", "tap:HomeBT");
		Assert.Equal("menu_test", Scene);
	}

	[Fact]
	public void LevelCompleteSavesProgressAndPlaysOn()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
		Menu.CurrentLevel = 12;
		Run("LevelComplete", "wait:0.5");
		Assert.Equal(12, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.True(PlayGameServices.scores.ContainsKey(GSConfig.LB_1));
		// With level 12, checkAchievments passes only map 1, because 12 >= 10 but 12 < 20 and 12 <
		// 30.
		Assert.Equal(new[] { "Map1Finished" }, PlayGameServices.unlocked);
		Game.Steps("tap:PlayBTN");
		Assert.Equal("Level12", Scene);
	}

	[Fact]
	public void LevelCompleteNeverLowersTheSavedLevel()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 15);
		Menu.CurrentLevel = 4;
		Run("LevelComplete", "tap:PlayBTN");
		Assert.Equal(15, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void StoreGrantsOnlyPaidPurchases()
	{
		Run("LevelComplete", "tap:Store", "wait:1");
		var page = GameObject.Find("StorePage").transform;
		// StoreScene puts the page at x 3, off the screen, so 0 means the store slid in and 3
		// after Back means it slid out again.
		Assert.Equal(0, page.position.x);
		Game.Steps("tap:buy2", "tap:buy1");
		// Billing answers unpaid until AnswerPaidForTest(true), and JStore grants only paid
		// answers, so nothing is granted yet.
		Assert.Equal(0, PlayerPrefs.GetInt("ExtraSeconds"));
		Assert.True(Active("buy1"));
		Billing.AnswerPaidForTest(true);
		Game.Steps("tap:buy2", "tap:buy1");
		Assert.Equal(5, PlayerPrefs.GetInt("ExtraSeconds"));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.NoAds));
		Assert.False(Active("buy1"));
		Game.Steps("tap:Back", "wait:1");
		Assert.Equal(3, page.position.x);
	}

	[Fact]
	public void FindAndFitScalesInsetsToTheScreen()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		try
		{
			Run("menu_test");
			Rect inset = GameObject.Find("play").guiTexture.pixelInset;
			// Scaling is 1920/1280 = 1.5 across and 1080/800 = 1.35 up, so Gui's 80x40 inset at x
			// -40 becomes 120x54 at x -60, which means it was scaled exactly once.
			Assert.Equal(120, inset.width, 3);
			Assert.Equal(54, inset.height, 3);
			Assert.Equal(-60, inset.x, 3);
		}
		finally
		{
			// Screen sizes are shared statics, so they are restored even when an assert fails.
			Screen.width = 1280;
			Screen.height = 800;
		}
	}
}
