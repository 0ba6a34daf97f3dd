// Each job of GameControll, played as a player would in the scene that the example builds.
using System;
using System.IO;
using MadLevelManager;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests share static state (Example.game, SceneManager, Input, PlayerPrefs, Time), so the
/// assembly attribute turns off parallel runs and the constructor resets most of it.
/// </summary>
public class LevelTests {
	readonly StringWriter console = new StringWriter();

	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test. Console output
	/// is captured in console so tests can search printed lines such as the opened URL and logged
	/// errors.
	/// </summary>
	public LevelTests() {
		PlayerPrefs.DeleteAll();
		Input.keys.Clear();
		Input.buttons.Clear();
		Input.axes.Clear();
		Advertisement.result = ShowResult.Finished;
		ConsoliAds.Instance.lastShown = -1;
		Console.SetOut(console);
	}

	// Loads level n by name and runs its first second, up to the start window.
	static GameControll Load(int n) {
		Example.Play(n);
		// 1.1 seconds is 55 frames; the first test shows StartCanvas still off after one frame and
		// on after a further second.
		Example.Wait(1.1f);
		return Example.game;
	}

	static string Scene() {
		return SceneManager.GetActiveScene().name;
	}

	[Fact]
	public void LevelStartSetsUpTheLevelOfItsArguments() {
		PlayerPrefs.SetInt("TotalScore", 50);
		// Level 3 uses index 2 of the per-level arrays; the asserts check that entry 2 is set up
		// and that neighbouring entries are not.
		Example.Play(3);
		Engine.Frame(Example.Step);
		GameControll game = Example.game;
		Assert.Equal(game.Player_Position[2].transform.position, game.Player_On.transform.position);
		Assert.True(game.LevelToOpen[2].activeSelf && game.LeveltextStatment[2].activeSelf && game.AnimalInfo[2].activeSelf);
		Assert.False(game.LevelToOpen[0].activeSelf || game.LeveltextStatment[3].activeSelf || game.AnimalInfo[3].activeSelf);
		Assert.Same(game.Snakematerial[0], game.Snake.GetComponent<SkinnedMeshRenderer>().material);
		Assert.False(game.StartCanvas.enabled || game.SuccessWind.enabled || game.FailWind.enabled || game.PauseWind.enabled);
		Example.Wait(1);
		Assert.True(game.StartCanvas.enabled);
		Assert.Equal("50", game.txtScore.text);
		Example.Act("Ok");
		Example.Wait(0.1f);
		Assert.Equal("06:39", game.Timetxt.text);
	}

	[Fact]
	public void OkStartsThePlayAfterAnAdOnTheFirstLevelOnly() {
		GameControll game = Load(1);
		Example.Act("Ok");
		// Level 1 shows interstitial place 0. lastShown is reset before level 2, where Ok must
		// leave it at -1.
		Assert.Equal(0, ConsoliAds.Instance.lastShown);
		Assert.True(game.starttime && game.Cfpp.activeSelf);
		Assert.False(game.StartCanvas.enabled);
		ConsoliAds.Instance.lastShown = -1;
		Load(2);
		Example.Act("Ok");
		Assert.Equal(-1, ConsoliAds.Instance.lastShown);
	}

	[Fact]
	public void TimerCountsTheLevelTimeDownOnceStarted() {
		GameControll game = Load(12);
		Example.Wait(1);
		// Before Ok the timer text stays at 00:00, even after a second of frames.
		Assert.Equal("00:00", game.Timetxt.text);
		Example.Act("Ok");
		Example.Wait(60.5f);
		Assert.Equal("00:59", game.Timetxt.text);
	}

	[Fact]
	public void JumpTogglesRunningWhichDrainsManaWhileMoving() {
		GameControll game = Load(1);
		StatusC status = game.Player_On.GetComponent<StatusC>();
		CharacterMotorC motor = game.Player_On.GetComponent<CharacterMotorC>();
		Example.Act("Ok");
		// Jump is held for 0.2 seconds, which is one press, while Vertical stays at -1 for the
		// rest of the test. The second, one-frame Jump press toggles running back off.
		Example.Act("button", "Jump", "0.2");
		Example.Act("axis", "Vertical", "-1");
		Example.Wait(1);
		float mana = status.mana;
		Assert.Equal(15, motor.movement.maxForwardSpeed);
		Assert.True(mana < 100);
		Example.Act("button", "Jump");
		Example.Wait(1);
		Assert.Equal(6, motor.movement.maxForwardSpeed);
		Assert.True(status.mana > mana);
	}

	[Fact]
	public void AnimplaySlidesTheQuestPanelInAndOut() {
		Animator quest = Load(1).QuestCanvas.GetComponent<Animator>();
		// Successive animplay calls alternate the quest panel between Left and Right.
		Example.Act("animplay");
		Example.Wait(0.1f);
		Assert.Equal("Left", quest.played);
		Example.Act("animplay");
		Example.Wait(0.1f);
		Assert.Equal("Right", quest.played);
	}

	[Fact]
	public void ReachingTheGoalWinsTheLevel() {
		PlayerPrefs.SetInt("TotalScore", 50);
		GameControll game = Load(4);
		Example.Act("Ok");
		// The animal counts are set directly through the set action rather than earned in play.
		Example.Act("set", "Horse_Count", "2");
		Example.Act("set", "Goat_Count", "2");
		Example.Wait(0.1f);
		Assert.Same(game.skybox[3], RenderSettings.skybox);
		Assert.Equal("2", game.GoatLevel4T.text);
		// With timeScale at 0.5, game time advances half as fast, so the 8 seconds of frames that
		// follow are about 4 seconds of game time. Over that wait, TotalScore rises from 50 to
		// 250.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal("Down", game.PanelSuccess.GetComponent<Animator>().played);
		Assert.False(game.healthScriptP.GetComponent<HealthBarC>().enabled || game.Player_On.GetComponent<PlayerInputControllerC>().enabled);
		Assert.Equal("attack", game.Player_On.GetComponent<Animation>().played);
		Example.Wait(8);
		Assert.Equal(250, PlayerPrefs.GetInt("TotalScore"));
		Assert.True(MadLevelProfile.IsCompleted("Level 4"));
		Assert.True(game.SuccessWind.enabled);
		Assert.Equal("250", game.LevelScore.text);
	}

	[Fact]
	public void LevelTenDimsTheLightAndOneAnimalShortOfTheGoalDoesNotWin() {
		GameControll game = Load(10);
		Example.Act("Ok");
		Example.Act("set", "Horse_Count", "2");
		Example.Act("set", "Goat_Count", "1");
		Example.Wait(8);
		Assert.Equal(0.4f, game.Di.GetComponent<Light>().intensity);
		Assert.False(game.SuccessWind.enabled || MadLevelProfile.IsCompleted("Level 10"));
		// PlayerPrefs was cleared by the constructor, so an unset TotalScore reads as 0, and the
		// test asserts it stays at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RunningOutOfTimeOrDyingFailsTheLevel(bool dies) {
		PlayerPrefs.SetInt("TotalScore", 50);
		GameControll game = Load(12);
		Example.Act("Ok");
		if (dies) Example.Act("set", "PlayerDead", "true");
		Example.Wait(dies ? 0.1f : 120.5f);
		Assert.True(game.FailWind.enabled);
		Assert.Equal("Up", game.PanelFail.GetComponent<Animator>().played);
		Assert.False(game.Player_On.GetComponent<AttackTriggerC>().enabled || game.Player_On.GetComponent<PlayerAnimationC>().enabled);
		Assert.Equal("50", game.FailScore.text);
		Example.Wait(3.1f);
		Assert.False(game.Cfpp.activeSelf);
	}

	[Fact]
	public void PauseFreezesTimeDuringPlayAndResumeUnfreezesIt() {
		GameControll game = Load(1);
		// Before Ok, PauseButton must not open the pause window.
		Example.Act("PauseButton");
		Assert.False(game.PauseWind.enabled);
		Example.Act("Ok");
		Example.Act("key", "Escape");
		Assert.True(game.PauseWind.enabled);
		Assert.False(game.Cfpp.activeSelf);
		Example.Wait(1);
		// With timeScale at 0, Time.time no longer advances, so the timer text is unchanged after
		// 3 more seconds.
		Assert.Equal(0, Time.timeScale);
		string time = game.Timetxt.text;
		Example.Wait(3);
		Assert.Equal(time, game.Timetxt.text);
		Example.Act("Resume");
		// Resume is invoked with no frame in between, so timeScale is already back to 1 here.
		Assert.Equal(1, Time.timeScale);
		Example.Wait(1);
		Assert.False(game.PauseWind.enabled);
		Assert.True(game.Cfpp.activeSelf);
		// A pause resumed within 0.2 seconds must still end with time running and the window
		// closed.
		Example.Act("PauseButton");
		Example.Wait(0.2f);
		Example.Act("Resume");
		Example.Wait(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.PauseWind.enabled);
	}

	[Fact]
	public void NextlevelShowsAnAdAndTheLevelSelectSceneThreeSecondsLater() {
		GameControll game = Load(1);
		Example.Act("Nextlevel");
		Assert.Equal(1, ConsoliAds.Instance.lastShown);
		Assert.Equal("Up", game.PanelSuccess.GetComponent<Animator>().played);
		// The scene must still be Game at 2.8 seconds and Madlevel by 3.2 seconds.
		Example.Wait(2.8f);
		Assert.Equal("Game", Scene());
		Example.Wait(0.4f);
		Assert.Equal("Madlevel", Scene());
	}

	[Fact]
	public void HomeButtonLoadsTheMainMenu() {
		Load(1);
		Example.Act("HomeButton");
		Assert.Equal("MainMenu", Scene());
	}

	[Fact]
	public void RestartShowsAnAdAndStartsTheLevelOver() {
		GameControll game = Load(5);
		Example.Act("Ok");
		Example.Act("set", "Hen_Count", "2");
		Example.Act("Restart");
		// Restart shows interstitial place 2. The reload makes Build create a new GameControll,
		// which is set up for level 5 again, with the start state and a hen count of 0.
		Assert.Equal(2, ConsoliAds.Instance.lastShown);
		Example.Wait(0.1f);
		GameControll again = Example.game;
		Assert.NotSame(game, again);
		Assert.Equal("Game", Scene());
		Assert.True(again.LevelToOpen[4].activeSelf);
		Assert.False(again.starttime || again.Cfpp.activeSelf);
		Assert.Equal("0", again.HenLevel5T.text);
	}

	[Fact]
	public void RateUrlOpensTheStorePage() {
		Load(1);
		Example.Act("RateUrl");
		// The Application.OpenURL stub prints the URL, so the test looks for it in the captured
		// console.
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.veldalix.anaconda.snake.io", console.ToString());
	}

	[Theory]
	[InlineData(ShowResult.Finished, 250)]
	[InlineData(ShowResult.Skipped, 50)]
	[InlineData(ShowResult.Failed, 50)]
	public void RewardedVideoAddsTwoHundredOnlyWhenWatchedToTheEnd(ShowResult result, int score) {
		PlayerPrefs.SetInt("TotalScore", 50);
		GameControll game = Load(1);
		Advertisement.result = result;
		// The Advertisement stub calls resultCallback synchronously with Advertisement.result, so
		// the score is checked without running frames. Only Finished adds 200, taking 50 to 250.
		Example.Act("watchVideo");
		Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(score.ToString(), game.txtScore.text);
	}

	[Fact]
	public void LevelSelectScreenLoadsMainLevelElseTheOtherLevelOfTheGroup() {
		Load(1);
		Example.Act("LoadLevelSelectScreen");
		Assert.Equal("Madlevel", Scene());
		// Play builds a fresh configuration, so the MainLevel entry added below exists only for
		// the second load. It is typed Level in group 0 with scene Main.
		Load(1);
		MadLevel.activeConfiguration.levels.Add(new MadLevelConfiguration.Level { name = "MainLevel", sceneName = "Main" });
		Example.Act("LoadLevelSelectScreen");
		Assert.Equal("Main", Scene());
	}

	[Fact]
	public void LevelSelectScreenWithNoLevelToGoBackToLogsAnErrorAndLoadsNothing() {
		Load(1);
		// This removes Madlevel, the only Other level, so no scene is loaded. The Debug.LogError
		// stub prints the message with an "error: " prefix.
		MadLevel.activeConfiguration.levels.RemoveAll(level => level.type == MadLevel.Type.Other);
		Example.Act("LoadLevelSelectScreen");
		Assert.Equal("Game", Scene());
		Assert.Contains("error: Cannot found level to get back to :-(", console.ToString());
	}
}
