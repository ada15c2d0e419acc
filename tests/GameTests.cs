/*
 * Xunit tests drive the plugin wrappers, the menu animation, the Game Center controller and the
 * teleport and fence through the Play helpers, then check console text, transforms and
 * PlayerPrefs. Each test starts from Play.Reset or Play.Level, which clear PlayerPrefs and the
 * private Flurry and Game Center flags. Time advances only through Host.Frame, so frame counts and
 * lengths set every expected number. Play.Output captures what a block prints to the console, and
 * many assertions compare that text line by line.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PluginsTests
{
	[Fact]
	public void PluginsStartAnalyticsOnlyOnIPhoneAndOnceAndSignInToGameCenter ()
	{
		Play.Reset();
		// On the Windows platform that Reset sets, the menu frame must print no Flurry line but
		// still sign in to Game Center.
		string pc = Play.Output(() => { Example.Menu(); Host.Frame(Example.FRAME); });
		Assert.DoesNotContain("Flurry", pc);
		Assert.Contains("Game Center: signed in Player", pc);
		// The platform changes without a Reset, so the session flag carries over, and a second
		// menu pass on iPhone must not print a second session line.
		Application.platform = RuntimePlatform.IPhonePlayer;
		string ios = Play.Output(() => { Example.Menu(); Host.Frame(Example.FRAME); Example.Menu(); Host.Frame(Example.FRAME); });
		Assert.Single(ios.Split('\n'), line => line == "Flurry: session " + Example.FLURRY_KEY);
		Assert.Equal("Player", GameCenterBinding.playerAlias());
	}

	[Fact]
	public void AnalyticsEventsReachFlurryOnlyAfterASessionStarted ()
	{
		// Reset clears Flurry's private startSession field, so these events must print nothing
		// until StartSession runs.
		Play.Reset(RuntimePlatform.IPhonePlayer);
		System.Action events = () => { Flurry.LevelComleted(3); Flurry.ResetLevel(4); Flurry.PushToTorranexGroup(); };
		Assert.Equal("", Play.Output(events));
		Flurry.StartSession("key");
		// Every event line ends in a newline, so Split leaves an empty last element.
		Assert.Equal(new[] { "Flurry: event Levels Level Comleted #=3", "Flurry: event Levels Reset Level #=4", "Flurry: event Push to TorranexGroup", "" },
			Play.Output(events).Split('\n'));
	}
}

public class MenuTests
{
	[Fact]
	public void CloudDriftsLeftAndWrapsAndTitleSwingsBetweenMinusAndPlusThree ()
	{
		Play.Reset();
		Transform[] menu = Example.Menu();
		List<float> angles = new List<float>();
		// Sixty frames of 0.5 s simulate 30 s, and the title angle is sampled after each frame.
		for(int i = 1; i <= 60; i++){
			Host.Frame(0.5f);
			angles.Add(menu[1].eulerAngles.z);
			// After 4 s. The asserted positions imply a drift of 0.025 per second: -1.3 at 4 s
			// reaches -1.5 at 12 s, wraps to 1.5, and 18 s later is at 1.05.
			if(i == 8){
				Assert.Equal(-1.3f, menu[0].position.x, 3);
				Assert.Equal(new Vector3(0, 180, 2), menu[1].eulerAngles);
			}
		}
		// Wrapped to 1.5 at 12 s, then 18 s more.
		Assert.Equal(1.05f, menu[0].position.x, 3);
		// The half-second samples must land on both ends of the swing.
		Assert.Equal(3, angles.Max());
		Assert.Equal(-3, angles.Min());
	}
}

public class GameCenterTests
{
	[Fact]
	public void ReportsScoreAchievementsAndAddsOnlyGainsOfLevelRecords ()
	{
		Play.Reset();
		GameCenterBinding.authenticateLocalPlayer();
		Profile.SetStar(0, 3);
		Profile.SetStar(1, 2);
		Profile.SetLevelOpen(1);
		Profile.SetLevelOpen(2);
		Profile.SetLevelOpen(4);
		string output = Play.Output(() => {
			ControllerGameCenter.SetGoldMedals();
			ControllerGameCenter.SetCompleteWolrld();
			ControllerGameCenter.SetLeaderboard = 700;
			// Coin records for level 0 count only gains: 4 adds 4, the lower 2 adds 0, and 5 adds
			// 1, for a total of 5.
			ControllerGameCenter.SetCoin(0, 4);
			ControllerGameCenter.SetCoin(0, 2);
			ControllerGameCenter.SetCoin(0, 5);
		});
		// Only level index 0 holds three stars, and one of fifty is 2%.
		Assert.Contains("achievement idGoldMedals_50 2%", output);
		// Levels 1 to 3 open, 4 closed: three counted, level 5 past the gap doesn't count.
		Assert.Contains("achievement idCompleteWolrld_50 6%", output);
		Assert.Contains("score 700 to idScores", output);
		Assert.Equal(5, PlayerPrefs.GetInt("GC_TakeCoinCount"));
	}

	[Fact]
	public void TwoDigitRecordReplayedAddsNothingAndLeavesNextLevelsRecord ()
	{
		Play.Reset();
		// Trace: 5 plus 10 makes 15, and replays add 0. If replaying level 0's two-digit 10
		// changed level 1's stored 5, the last call would add a gain and the total would pass 15.
		ControllerGameCenter.SetRescueSheep(1, 5);
		ControllerGameCenter.SetRescueSheep(0, 10);
		ControllerGameCenter.SetRescueSheep(0, 10);
		ControllerGameCenter.SetRescueSheep(1, 5);
		Assert.Equal(15, PlayerPrefs.GetInt("GC_RescueSheep"));
	}
}

public class TeleportTests
{
	[Fact]
	public void TeleportHoldsCharactersHalfASecondThenSendsThemOutAtTheTarget ()
	{
		Character sheep = Play.Level("pc");
		Transform teleportA = Host.Scene.Find(obj => obj.name == "TeleportA").transform;
		Host.Frame(0.25f);
		Assert.Equal(new Vector3(1, 0, 2), teleportA.position);
		Assert.True(MapData.instance.IsTag(1, 2, UnitTag.Teleport));
		Assert.Equal(0, teleportA.eulerAngles.y);
		// Play mode and a one-minute clock make the level timer run during the three 0.25 s frames
		// below, so 60 - 0.75 leaves 59.25 s.
		ControllerScenes.GameModePlay = true;
		SceneLevels.thisLink.timeMinutesToEnd = 1;
		Character second = new GameObject("Sheep2").AddComponent<Character>();
		string output = Play.Output(() => {
			teleportA.GetComponent<Teleport>().UnitAction(sheep);
			Host.Frame(0.25f);
			// A quarter second after entering, the sheep is hidden, stopped and immortal. The
			// second character enters a quarter second later.
			Assert.True(!sheep.ShowCharacter && sheep.Stop && sheep.Immortality);
			teleportA.GetComponent<Teleport>().UnitAction(second);
			Host.Frame(0.25f);
		});
		// Without activity the teleport's y angle stayed at 0. It turns only during the half
		// second of use.
		Assert.Equal(7.5f, teleportA.eulerAngles.y);
		Assert.Equal(new Vector3(5, 0, 5), sheep.transform.position);
		Assert.True(sheep.ShowCharacter && !sheep.Stop && !sheep.Immortality);
		Assert.Equal(MoveTo.left, sheep.moveTo);
		// The second character has been held only 0.25 s so far. It comes out one frame later.
		Assert.False(second.ShowCharacter);
		Host.Frame(0.25f);
		Assert.True(second.ShowCharacter && second.transform.position.x == 5);
		// The output holds one TeleportIn per entry but a single exit, because the second exit
		// happens at the frame outside the captured block.
		Assert.Equal(new[] { "sound: TeleportIn", "sound: TeleportIn", "sound: TeleportExit", "" }, output.Split('\n'));
		// Two flashes appear at the entrance x of 1 and two at the target x of 5, and the last one
		// comes from the uncaptured frame.
		Assert.Equal(new[] { 1f, 1, 5, 5 }, Host.Scene.Where(obj => obj.name == "TeleportIn(Clone)").Select(flash => flash.transform.position.x));
		Assert.Equal((0, 59.25f), (SceneLevels.thisLink.timeMinutesToEnd, SceneLevels.thisLink.timeSecondsToEnd));
	}

	[Fact]
	public void FenceTurnsOnlyACharacterFacingIt ()
	{
		Play.Level("pc");
		Host.Frame(Example.FRAME);
		Character sheep = new GameObject("Sheep2").AddComponent<Character>();
		sheep.transform.position = new Vector3(5, 0, 5);
		// Neither direction faces the fence, so both must come back unchanged.
		foreach(MoveTo moveTo in new[] { MoveTo.up, MoveTo.zero }){
			sheep.moveTo = moveTo;
			MapFence.FenceIsTurn(sheep);
			Assert.Equal(moveTo, sheep.moveTo);
		}
	}
}
