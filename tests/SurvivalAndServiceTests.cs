using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SurvivalAndServiceTests
{
	static int Ads(string output)
	{
		return Regex.Matches(output, "ad: shown").Count;
	}

	[Fact]
	public void StatsFallAndDeathShowsLoseScreenUntilANewLifeIsBought()
	{
		Game g = new Game();
		g.Run("wait 120");
		Assert.Equal(80f, g.pd.fulnessCurrent, 0.1);
		Assert.Equal(75f, g.pd.energyCurrent, 0.1);
		// AddEnergy adds exactly its argument, 75 to 80.
		g.Run("GameController.AddEnergy 5");
		Assert.Equal(80f, g.pd.energyCurrent, 0.1);
		Assert.Equal(100f, g.pd.healthCurrent);

		// With no warmth, health drains about 1 per second: 2 to 1, then 0 within two more
		// seconds.
		g.pd.warmcurrent = 0f;
		g.pd.healthCurrent = 2f;
		g.Run("key P", "wait 1");
		Assert.Equal(1f, g.pd.healthCurrent, 0.05);
		// Overwrites the million from key P so that a new life can't be bought yet.
		g.gc.scores = 10;
		g.Run("wait 2");
		Assert.True(g.gc.ScreenLose.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(g.gc.playerController.isActive);

		// 10 scores are too few, so the lose screen stays.
		g.Run("GameController.NewLife");
		Assert.True(g.gc.ScreenLose.activeSelf);
		g.gc.scores = 1000500;
		g.Run("GameController.NewLife");
		Assert.False(g.gc.ScreenLose.activeSelf);
		Assert.Equal(100f, g.pd.healthCurrent);
		Assert.Equal(1f, Time.timeScale);
		// The price of the new life is taken from scores.
		Assert.Equal(1000500 - g.gc.scoresToNewLife, g.gc.scores);
	}

	[Fact]
	public void KeyPAddsAMillionScores()
	{
		Game g = new Game();
		g.Run("key P");
		Assert.Equal(1000000, g.gc.scores);
	}

	[Fact]
	public void ClockCountsDaysAndSleepGoesOnToMorning()
	{
		Game g = new Game();
		g.Run("wait 1");
		float indicator = g.gc.dayNightIndicator.eulerAngles.z;
		// 400 s passes midnight once: DAY 2, with the clock before morning.
		g.Run("wait 400");
		Assert.Equal("DAY 2", g.gc.dayCounter.text);
		Assert.NotEqual(indicator, g.gc.dayNightIndicator.eulerAngles.z);
		Assert.True(g.gc.daynight.time < 0.33f);

		g.pd.energyCurrent = 10f;
		// Already past midnight, sleeping reaches morning without crossing it again, so Day stays
		// 2.
		g.Run("GameController.BtnSleep");
		Assert.Equal(0.33f, g.gc.daynight.time, 0.001);
		Assert.Equal(2, g.gc.Day);
		Assert.Equal(100f, g.pd.energyCurrent);
		// After morning, sleeping crosses midnight, so Day becomes 3.
		g.Run("wait 10", "GameController.BtnSleep");
		Assert.Equal(0.33f, g.gc.daynight.time, 0.001);
		Assert.Equal(3, g.gc.Day);
	}

	[Fact]
	public void ExperienceRaisesSeveralLevelsWithOneAdAndOneOpenLevelEvent()
	{
		Game g = new Game();
		// 20 XP lifts level 1 to 2 and the next threshold to 30.
		string output = g.Run("GameController.PlayerXPAdd 20");
		Assert.Equal(2, g.gc.playerLVL);
		Assert.Equal(30, g.gc.playerXPtogetLVL);
		Assert.Equal(1, Ads(output));
		// Several level-ups in one add show a single ad and leave only the latest level's timed
		// event open.
		output = g.Run("GameController.PlayerXPAdd 180");
		Assert.Equal(6, g.gc.playerLVL);
		Assert.Equal(210, g.gc.playerXPtogetLVL);
		Assert.Equal(165, g.gc.playerXPtogetLVLprev);
		Assert.Equal(1, Ads(output));
		Assert.Contains("analytics: GetXP GetXP=level4", output);
		Assert.Equal(new[] { "Timed-Event Level 6" }, Analytics.MonoSingleton<Analytics.Flurry>.Instance.openEvents);
		// Adding XP without a level-up shows no ad.
		Assert.Equal(0, Ads(g.Run("GameController.PlayerXPAdd 1")));
	}

	static string Backpack()
	{
		return string.Join(", ", InventoryBackpack.Instance.itemsDictionary.Values.OrderBy(item => item.type).Select(item => item.type + " " + item.count));
	}

	[Fact]
	public void SavedGameLoadsAtTheNextStart()
	{
		Game g = new Game();
		// Wearing a hat, walking for 2 s and crossing midnight put health, position and day into
		// the save.
		g.Run("GameController.AddItems", "GameController.LootTheItem YHat", "GameController.LootTheItem YHat", "GameController.Wear YHat",
			"stick 1 0", "wait 2", "stick 0 0", "wait 400", "GameController.PlayerXPAdd 40", "GameController.SaveAllItems");
		string before = g.Run("show");
		string backpack = Backpack();
		float balance = g.gc.balanceBar.balanceValue;
		g = new Game(false);
		string after = g.Run("show");
		foreach (string line in new[] { "health", "xp", "worn" })
		{
			string pattern = "^.*" + line + ".*$";
			Assert.Equal(Regex.Match(before, pattern, RegexOptions.Multiline).Value, Regex.Match(after, pattern, RegexOptions.Multiline).Value);
		}
		Assert.Equal(backpack, Backpack());
		Assert.Equal(balance, g.gc.balanceBar.balanceValue);
		Assert.Equal(2, g.gc.Day);
		Assert.Equal(new Vector3(0, 2, 20), g.player.position);
		Assert.Equal(105f, g.pd.healthMax);
	}

	[Fact]
	public void ReplayWipesAndRestartsAndMenuEndsTheProgram()
	{
		Game g = new Game();
		// Replay wipes the save, so only Fists remain, the intro shows and the day resets.
		g.Run("GameController.AddItems", "GameController.SaveAllItems", "GameController.SwitchIntro false", "GameController.Replay", "wait 1");
		Assert.Equal(ItemType.Fists, Assert.Single(InventoryBackpack.Instance.itemsDictionary).Key);
		Assert.True(g.gc.intro.activeSelf);
		Assert.Equal(1, g.gc.Day);
		Assert.Contains("level: menu", g.Run("GameController.LoadMenu"));
		// LoadMenu loads the menu level, which the host treats as the end of the program.
		Assert.True(g.host.ended);
	}

	[Fact]
	public void PauseIntroAndTutorialWithTheAdOnEveryThirdPause()
	{
		Game g = new Game();
		g.Run("GameController.SwitchIntro false");
		Assert.False(g.gc.intro.activeSelf);
		Assert.True(g.gc.ScreenGameGUI.activeSelf);
		g.Run("GameController.SetPause true");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameState.Pause, g.pd.gameState);
		// Pause disables the joystick image, and resuming re-enables its canvas.
		Assert.False(g.gc.joystickImage.enabled);
		g.Run("GameController.SetPause false");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(g.gc.joy.GetComponent<Canvas>().enabled);

		// OpenTutor toggles: the first call opens it and pauses, the second resumes.
		g.Run("GameController.OpenTutor");
		Assert.True(g.gc.tutor.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		g.Run("GameController.OpenTutor");
		Assert.Equal(1f, Time.timeScale);
		g.Run("GameController.LoadMission");
		Assert.True(g.gc.intro.activeSelf);

		// Only every third call shows an ad, so calls 3 and 6 show one each.
		string output = g.Run("GameController.ADSCounter true", "GameController.ADSCounter true");
		Assert.Equal(0, Ads(output));
		Assert.Equal(1, Ads(g.Run("GameController.ADSCounter true")));
		Assert.Equal(1, Ads(g.Run("GameController.ADSCounter true", "GameController.ADSCounter true", "GameController.ADSCounter true")));
	}

	[Fact]
	public void EveryFourthBotShowsAnAdAndNoBotIsMadeByDefault()
	{
		Game g = new Game();
		Assert.Equal(0, Ads(g.Run("GameController.AddBotCounter", "GameController.AddBotCounter", "GameController.AddBotCounter")));
		// The fourth call shows an ad and resets the counter to 0.
		Assert.Equal(1, Ads(g.Run("GameController.AddBotCounter")));
		Assert.Equal(0, g.gc.botCounter);
		Assert.False(g.gc.CanMakeBot());
	}
}
