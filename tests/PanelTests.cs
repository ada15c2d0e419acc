/*
 * Xunit tests for the level-end panel and the pause menus in the "plain", "pc" and "ios" sets.
 * Both share one helper each: Complete plays through a full level end and follows a next-level
 * click, and Pause opens, closes and reopens a menu. Each helper asserts along the way and returns
 * what the calling tests compare per set. Only the output of a panel's first frame is captured, so
 * every report the ordering checks look for is printed in that frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelCompletedTests
{
	/// <summary>
	/// Level 1 ends with 10 of 10 sheep, 5 of 5 coins, 3 of 4 wolves and 1:00 left on a profile new to
	/// it (total 1200); checks what every panel does, clicks next level and returns the rank shown.
	/// </summary>
	private static string Complete (string set, string output = "")
	{
		Play.Level(set);
		Example.Profiles();
		// Only on iOS are the Game Center sign-in and the Flurry session started, so the panel's
		// reports reach the output.
		if(set == "ios"){
			GameCenterBinding.authenticateLocalPlayer();
			Flurry.StartSession("key");
		}
		dynamic panel = Example.LevelEnd(set, Example.Tallies);
		// Only the first panel frame is captured, and every report checked later is printed in it.
		output = Play.Output(() => Host.Frame(Example.FRAME));
		List<string> tally = new List<string> { (string)panel.lineSccoreLine.number };
		// Each distinct value of the score line is kept, which records the steps of the count-up.
		for(int i = 0; i < 200; i++){
			Host.Frame(Example.FRAME);
			if((string)panel.lineSccoreLine.number != tally[tally.Count - 1]){
				tally.Add(panel.lineSccoreLine.number);
			}
		}
		Assert.Equal("1", (string)panel.lineNomber.number);
		Assert.Equal(new[] { "0", "300", "600", "825", "1026" }, tally);
		// 2226 is the profile's earlier total of 1200 plus this level's 1026.
		Assert.Equal("2226", (string)panel.lineHighSccore.number);
		// Only the middle star renders, matching the two stars stored for level index 0.
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll((Transform[])panel.LevelRating, star => star.renderer.enabled));
		Assert.Equal((1026, 2, true), (Profile.GetScoresLevel(1), Profile.GetStarInLevel(0), Profile.GetLevelOpen()[1]));
		// The panel freezes time and dims the backdrop to alpha 0.25.
		Assert.Equal((0f, 0.25f), (Time.timeScale, Example.backdrop.material.color.a));
		Assert.StartsWith("sound: Win", output);
		// Button 2 is next level. The scene stays Level1 while PanelCloseBack plays, and ten
		// frames later Level2 is loaded with time running again.
		Example.Click(panel, 2);
		Assert.True(PanelCloseBack.GetPlaying);
		Assert.Equal("Level1", Application.loadedLevelName);
		Play.Frames(10);
		Assert.Equal(("Level2", 1, 1f), (Application.loadedLevelName, SceneSelectLevel.Level, Time.timeScale));
		// The rank is appended after the newline-ended output, so callers test it with EndsWith.
		return output + panel.lineRank.number;
	}

	[Fact]
	public void PlainPanelShowsPlaceholderRank ()
	{
		Assert.EndsWith("\n123456789", Complete("plain"));
	}

	[Fact]
	public void PCPanelRanksTheProfileAmongNamedProfiles ()
	{
		// Anna 3000, then the current profile with 1200 + 1026, then Boris 500.
		Assert.EndsWith("\n2", Complete("pc"));
	}

	[Fact]
	public void IOSPanelReportsToGameCenterAndFlurryAndShowsItsRank ()
	{
		string output = Complete("ios");
		Assert.EndsWith("\n1", output);
		int score = output.IndexOf("Game Center: score 2226 to idScores");
		// Achievements precede the score report, the score precedes the Flurry event, and that
		// event precedes the leaderboard query whose answer sets the rank.
		Assert.True(output.IndexOf("idGoldMedals_50") < score && output.IndexOf("idRescueSheep_100 10%") < score);
		Assert.True(score < output.IndexOf("Flurry: event Levels Level Comleted #=1"));
		Assert.True(output.IndexOf("Flurry: event Levels") < output.IndexOf("Game Center: scores of Player"));
		// Signed out, the board holds no score of the player: the rank stays as it was.
		Play.Level("ios");
		dynamic panel = Example.LevelEnd("ios", Example.Tallies);
		Host.Frame(Example.FRAME);
		Assert.Equal("", (string)panel.lineRank.number);
	}

	[Fact]
	public void LowerReplayKeepsRecordsAndShowsTheStarHeld ()
	{
		// Complete stores the first records, and the replay below uses a lower tally.
		Complete("plain");
		SceneSelectLevel.Level = 0;
		Example.Level("plain");
		dynamic panel = Example.LevelEnd("plain", new[] { 10, 5, 5, 0, 4, 0, 0 });
		Host.Frame(Example.FRAME);
		// The lower replay still shows the second star, the rating already held.
		Assert.True(((Transform[])panel.LevelRating)[1].renderer.enabled);
		Play.Frames(200);
		// After the count-up, the level score, star and profile total are all unchanged.
		Assert.Equal((1026, 2, 2226), (Profile.GetScoresLevel(1), Profile.GetStarInLevel(0), Profile.ScoresAmountPlayer));
		Assert.Equal("2226", (string)panel.lineHighSccore.number);
	}

	[Fact]
	public void StarsCountSheepCoinsAndWolvesButNeverTime ()
	{
		int[][] tallies = {
			new[] { 10, 10, 5, 5, 4, 4, 0 }, new[] { 10, 10, 5, 5, 4, 2, 0 }, new[] { 10, 10, 5, 5, 4, 1, 600 },
			new[] { 10, 10, 5, 5, 0, 0, 0 }, new[] { 10, 5, 5, 5, 0, 0, 0 }, new[] { 10, 5, 5, 4, 0, 0, 600 }
		};
		foreach(int[] tally in tallies){
			Play.Level("plain");
			Example.LevelEnd("plain", tally);
			Host.Frame(Example.FRAME);
			// Rows 0 and 3 expect three stars, rows 1 and 4 two, and rows 2 and 5 one. The 600 in
			// the last entry of the one-star rows raises nothing.
			Assert.Equal(tally == tallies[0] || tally == tallies[3] ? 3 : tally == tallies[1] || tally == tallies[4] ? 2 : 1, Profile.GetStarInLevel(0));
		}
	}

	[Fact]
	public void RestartAndSelectLevelButtonsLoadTheirScenes ()
	{
		Play.Level("ios");
		Flurry.StartSession("key");
		// The platform is iPhone with a Flurry session, while the panel comes from the plain set.
		Panel panel = Example.LevelEnd("plain", Example.Tallies);
		Host.Frame(Example.FRAME);
		// Button 1 restarts: Flurry gets a reset event, Level1 reloads and time runs again.
		string output = Play.Output(() => { Example.Click(panel, 1); Play.Frames(10); });
		Assert.Contains("Flurry: event Levels Reset Level #=1", output);
		Assert.EndsWith("scene loaded: Level1\n", output);
		Assert.Equal(1f, Time.timeScale);
		Example.Level("plain");
		panel = Example.LevelEnd("plain", Example.Tallies);
		Host.Frame(Example.FRAME);
		// Button 0 goes to the select-level scene.
		Example.Click(panel, 0);
		Play.Frames(10);
		Assert.Equal(ControllerScenes.SCENE_SELECT_LEVEL, Application.loadedLevelName);
	}
}

public class PauseMenuTests
{
	/// <summary>
	/// Opens the set's pause menu, checks the pause and Escape, then opens it again in a fresh level,
	/// clicks settings and select level; returns the fresh level's options screen.
	/// </summary>
	private static Transform Pause (string set)
	{
		Play.Level(set);
		Host.Frame(Example.FRAME);
		Panel pause = set == "ios" ? PanelLevelMenu_iOS.Add() : PanelLevelMenu_PC.Add();
		// An Escape right after opening leaves the menu open and time frozen. Only after ten more
		// frames does Escape close it.
		Host.Press(KeyCode.Escape, Example.FRAME);
		Host.Frame(Example.FRAME);
		// A destroyed Unity object converts to false, so this means the menu still exists.
		Assert.True(pause);
		Assert.Equal((0f, 0f, 0.25f), (Time.deltaTime, Time.timeScale, Example.backdrop.material.color.a));
		Play.Frames(10);
		Host.Press(KeyCode.Escape, Example.FRAME);
		Assert.False(pause);
		Assert.Equal((1f, 0f), (Time.timeScale, Example.backdrop.material.color.a));

		Play.Level(set);
		Host.Frame(Example.FRAME);
		pause = set == "ios" ? PanelLevelMenu_iOS.Add() : PanelLevelMenu_PC.Add();
		Host.Frame(Example.FRAME);
		// Button 1 opens settings. The pc set spawns a Settings clone, while the returned
		// ScreenOptions renderer tells the sets apart for the callers.
		Example.Click(pause, 1);
		Transform options = Host.Scene.Find(obj => obj.name == "ScreenOptions").transform;
		Assert.Equal(set == "pc", Host.Scene.Exists(obj => obj.name == "Settings(Clone)"));
		Example.Click(pause, 0);
		Play.Frames(10);
		Assert.Equal(ControllerScenes.SCENE_SELECT_LEVEL, Application.loadedLevelName);
		// The options screen is taken from the second level, before the select-level click loads
		// another scene.
		return options;
	}

	[Fact]
	public void PCPauseMenuOpensTheSettingsPanel ()
	{
		Assert.False(Pause("pc").renderer.enabled);
	}

	[Fact]
	public void IOSPauseMenuOpensTheOptionsScreen ()
	{
		Assert.True(Pause("ios").renderer.enabled);
	}
}
