// The start: does Unity's part and no more. It builds, as Unity would from the game's scenes, the
// fewest objects each part of the game needs (blank placeholders for art), runs frames and prints
// what a player would see. Argument 1 is the panel set (pc, ios, plain); then, optionally, sheep,
// sheep home, coins, coins taken, wolves, wolves removed and seconds left.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Seconds per frame for the level loops; 200 of them give the ten seconds the level-end loop
/// watches.
/// </summary>
public static class Example
{
#region Data
	public const float FRAME = 0.05f;
	public const string FLURRY_KEY = "example-key";
	/// <summary>
	/// The last default, 60 seconds, splits in LevelEnd into 1 minute and 0 seconds.
	/// </summary>
	public static readonly int[] Tallies = { 10, 10, 5, 5, 4, 3, 60 };
	/// <summary>
	/// Set by Level and read by the printouts to show the backdrop's alpha.
	/// </summary>
	public static Renderer backdrop;
	#endregion

	public static void Main (string[] args)
	{
		string set = args.Length > 0 ? args[0] : "pc";
		// Argument i + 1 replaces default i, so "ios 8 7" gives 8, 7, 5, 5, 4, 3, 60; a non-number
		// makes int.Parse throw.
		int[] tallies = Tallies.Select((tally, i) => i + 1 < args.Length ? int.Parse(args[i + 1]) : tally).ToArray();
		// Only "ios" selects the iPhone platform; "pc", "plain" and anything else run as Windows.
		Application.platform = set == "ios" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.WindowsPlayer;
		Profiles();

		Transform[] menu = Menu();
		// 28 frames of half a second cover 14 seconds; every fourth frame prints, so i / 2 is the
		// whole second reached: 2, 4 ... 14.
		for(int i = 1; i <= 28; i++){
			Host.Frame(0.5f);
			if(i % 4 == 0){
				Console.WriteLine("{0,2} s: cloud x {1:0.###}, title angle {2}", i / 2, menu[0].position.x, menu[1].eulerAngles.z);
			}
		}

		// Loading empties the scene first, so the menu's objects are gone before Level builds this
		// one.
		Application.LoadLevel("Level1");
		Character sheep = Level(set);
		Transform teleportA = Host.Scene.Find(obj => obj.name == "TeleportA").transform;
		// Set before the level's first frame, so behaviours that check it, such as the SceneLevels
		// countdown, run in play mode from that frame.
		ControllerScenes.GameModePlay = true;
		Host.Frame(FRAME);
		Console.WriteLine("play mode; teleport A at " + teleportA.position + ", sheep at " + sheep.transform.position + " facing " + sheep.moveTo);
		teleportA.GetComponent<Teleport>().UnitAction(sheep);
		for(int i = 1; i <= 8; i++){
			Host.Frame(0.1f);
			Console.WriteLine("{0:0.0} s: teleport A angle {1}, sheep {2}{3}{4} at {5} facing {6}", i / 10f, teleportA.eulerAngles.y,
				sheep.ShowCharacter ? "shown" : "hidden", sheep.Stop ? ", stopped" : "", sheep.Immortality ? ", immortal" : "", sheep.transform.position, sheep.moveTo);
		}
		// Instantiate names each copy after its prefab plus "(Clone)", which is how copies of the
		// TeleportIn prefab are found.
		foreach(GameObject flash in Host.Scene.Where(obj => obj.name == "TeleportIn(Clone)")){
			Console.WriteLine("flash at " + flash.transform.position);
		}

		// dynamic lets the fields that Level set on the panel be read, whichever panel class the
		// set picked.
		dynamic completed = LevelEnd(set, tallies);
		// Casting to object makes the ints the format's argument array; an int[] would pass as one
		// argument. The indices pair each taken count with its total.
		Console.WriteLine("level end: sheep {1} of {0} home, coins {3} of {2} taken, wolves {5} of {4} removed, {6} s left", tallies.Cast<object>().ToArray());
		string last = null;
		for(int i = 0; i < 200; i++){
			Host.Frame(FRAME);
			// Only icons whose renderer is on count as shown; Icon starts each one hidden.
			Transform[] icons = ((Transform[])completed.icoUnits).Concat((Transform[])completed.LevelRating).Where(icon => icon.renderer.enabled).ToArray();
			string shown = string.Format("level {0}, tally {1}, rank {2}, {3}, backdrop {4}, shown: {5}", completed.lineNomber.number,
				completed.lineSccoreLine.number, completed.lineRank.number, Time.timeScale == 0 ? "paused" : "running",
				backdrop.material.color.a, string.Join(" ", icons.Select(icon => icon.name)));
			// A line prints only when what is shown changes, so 200 frames give only a few lines.
			if(shown != last){
				Console.WriteLine("{0:0.00} s: {1}, total {2}", i * FRAME, last = shown, completed.lineHighSccore.number);
			}
		}
		Console.WriteLine("total " + completed.lineHighSccore.number);
		Console.WriteLine("profile: level 1 scores {0}, stars {1}, level 2 open {2}", Profile.GetScoresLevel(1), Profile.GetStarInLevel(0), Profile.GetLevelOpen()[1]);
		Console.WriteLine("click next level");
		// Index 2 is the third button in the panel's list.
		Click(completed, 2);
		Console.WriteLine("closing: " + PanelCloseBack.GetPlaying);
		// At 0.05 s a frame, the transition's 0.5 s close takes about ten frames before the scene
		// name changes.
		while(Application.loadedLevelName == "Level1"){
			Host.Frame(FRAME);
		}
		// Level counts from 0, so 1 is added for the number shown.
		Console.WriteLine("level {0}, {1}", SceneSelectLevel.Level + 1, Time.timeScale == 0 ? "paused" : "running");

		// Builds the new scene's objects, since loading left the scene empty.
		Level(set);
		Host.Frame(FRAME);
		Panel pause = set == "ios" ? PanelLevelMenu_iOS.Add() : PanelLevelMenu_PC.Add();
		Console.WriteLine("pause menu opened, Escape at once");
		// Escape arrives on the panel's first frame, before it has slid in.
		Host.Press(KeyCode.Escape, FRAME);
		PrintPause(pause);
		// The panel falls 10 units at 20 units a second of unscaled time, which is 1 unit a frame
		// here, so it lands after 10 of these 20 frames.
		for(int i = 0; i < 20; i++){
			Host.Frame(FRAME);
		}
		Console.WriteLine("slid in, Escape");
		Host.Press(KeyCode.Escape, FRAME);
		PrintPause(pause);
	}

#region Scenes
	/// <summary>
	/// The saved game: three named profiles, the third the current one.
	/// </summary>
	public static void Profiles ()
	{
		// Index 2, Player, is made current below, so level records then go under keys holding 2.
		string[] names = { "Anna", "Boris", "Player" };
		int[] totals = { 3000, 500, 1200 };
		for(int i = 0; i < names.Length; i++){
			PlayerPrefs.SetString(Profile.KEY_NAME + i, names[i]);
			PlayerPrefs.SetInt(Profile.KEY_SCORES + i, totals[i]);
		}
		PlayerPrefs.SetInt(Profile.KEY_PROFILE, 2);
	}
	//=============================
	/// <summary>
	/// The menu scene; returns the cloud and the title.
	/// </summary>
	public static Transform[] Menu ()
	{
		Application.LoadLevel("Menu");
		// Add runs Awake before it returns, so the plugin's Awake runs before flurryKey is set.
		Add<ActivatorPrime31Plugins>("Plugins").flurryKey = FLURRY_KEY;
		return new[] { Add<MenuCoulds>("Cloud", -1.2f).transform, Add<MenuTitle>("Title").transform };
	}
	//=============================
	/// <summary>
	/// Builds the loaded level scene with the set's panels: teleport A joined to teleport B,
	/// a fence on the cell right of B, and a sheep facing right toward A, which it returns.
	/// </summary>
	public static Character Level (string set)
	{
		// Add runs each Awake as the object is added, so MapData.instance and the other statics
		// are set before the first frame's Start, where Fence registers itself.
		Add<MapData>("Map");
		ControllerAudio audio = Add<ControllerAudio>("Audio");
		audio.clipTeleportIn = new AudioClip { name = "TeleportIn" };
		audio.clipTeleportExit = new AudioClip { name = "TeleportExit" };
		audio.clipWin = new AudioClip { name = "Win" };
		audio.clipRating = new AudioClip { name = "Rating" };
		// A prefab stays out of the scene and its frames until it is copied.
		Add<ControllerObjectLoad>("ObjectLoad").teleportIn = Host.Prefab("TeleportIn");
		backdrop = Add<PanelBlackBack>("BlackBack").renderer;
		// Alpha 0 makes the backdrop start fully transparent.
		backdrop.material.color = new Color(0, 0, 0, 0);
		Add<SceneLevels>("SceneLevels");
		Add<GlobalBase>("GlobalBase");
		Add<ButOptions_iOS>("ButOptions").screenOptions = Icon("ScreenOptions");
		PanelsController panels = Add<PanelsController>("Panels");
		panels.panelSettings = PanelPrefab<Panel>("Settings");
		panels.panelLevelMenu = set == "ios" ? PanelPrefab<PanelLevelMenu_iOS>("LevelMenu") : PanelPrefab<PanelLevelMenu_PC>("LevelMenu");
		// "plain" falls through to the base PanelLevelCompleted.
		panels.panelLevelCompleted = set == "ios" ? PanelPrefab<PanelLevelCompleted_iOS>("LevelCompleted")
			: set == "pc" ? PanelPrefab<PanelLevelCompleted_PC>("LevelCompleted") : PanelPrefab<PanelLevelCompleted>("LevelCompleted");
		dynamic completed = panels.panelLevelCompleted.GetComponent<Panel>();
		completed.lineNomber = Add<My3DGuiNumber>("Nomber");
		completed.lineSccoreLine = Add<My3DGuiLineNumbers>("Sccore");
		completed.lineHighSccore = Add<My3DGuiLineNumbers>("HighSccore");
		completed.lineRank = Add<My3DGuiLineNumbers>("Rank");
		completed.icoUnits = new[] { Icon("Sheep"), Icon("Coins"), Icon("Wolves"), Icon("Time") };
		completed.LevelRating = new[] { Icon("Stars3"), Icon("Stars2"), Icon("Stars1") };

		// A stands off the grid at (1.3, 2.2), which rounds to cell (1, 2), the row of the sheep
		// at (0, 2).
		Teleport teleportA = Add<Teleport>("TeleportA", 1.3f, 2.2f);
		// B sits on cell (5, 5) and the fence on (6, 5), so MapFence turns a character on B that
		// is moving right.
		teleportA.SetTeleportTo = Add<Teleport>("TeleportB", 5, 5).transform;
		Add<Fence>("Fence", 6, 5);
		Character sheep = Add<Character>("Sheep", 0, 2);
		sheep.moveTo = MoveTo.right;
		return sheep;
	}
	//=============================
	/// <summary>
	/// The level's end: the tallies and time left set, the play over, the set's panel opened.
	/// </summary>
	public static Panel LevelEnd (string set, int[] tallies)
	{
		GlobalBase.instance.SheepsCount = tallies[0];
		GlobalBase.instance.SheepCountFinishh = tallies[1];
		GlobalBase.instance.CoinsAmount = tallies[2];
		GlobalBase.instance.CoinsAmountTake = tallies[3];
		GlobalBase.instance.EnemyCount = tallies[4];
		GlobalBase.instance.EnemyCountRemove = tallies[5];
		// Seconds left split into minutes and seconds: 60 gives 1 and 0, and 75 gives 1 and 15.
		SceneLevels.thisLink.timeMinutesToEnd = tallies[6] / 60;
		SceneLevels.thisLink.timeSecondsToEnd = tallies[6] % 60;
		// Play mode ends first, so SceneLevels stops counting down while the panel shows.
		ControllerScenes.GameModePlay = false;
		return set == "ios" ? PanelLevelCompleted_iOS.Add() : set == "pc" ? PanelLevelCompleted_PC.Add() : PanelLevelCompleted.Add();
	}
	#endregion

#region Methods
	public static void Click (Panel panel, int buttom)
	{
		// SendMessage reaches every component of the button's object; My3DGuiButtom drops the
		// click while blocked.
		panel.listButtoms[buttom].gameObject.SendMessage("OnMouseUpAsButton");
	}
	//=============================
	private static void PrintPause (Panel pause)
	{
		// pause as a bool turns false once Hide destroys it, while its transform can still be
		// read.
		Console.WriteLine("pause menu {0} at y {1}, {2}, backdrop {3}", pause ? "open" : "gone", pause.transform.position.y, Time.timeScale == 0 ? "paused" : "running", backdrop.material.color.a);
	}
	//=============================
	private static T Add<T> (string name, float x = 0, float z = 0) where T : Component, new()
	{
		GameObject obj = new GameObject(name);
		// y stays 0; x and z are the map's grid axes.
		obj.transform.position = new Vector3(x, 0, z);
		return obj.AddComponent<T>();
	}
	private static Transform Icon (string name)
	{
		Transform icon = new GameObject(name).transform;
		icon.renderer.enabled = false;
		return icon;
	}
	private static GameObject PanelPrefab<T> (string name) where T : Panel, new()
	{
		GameObject prefab = Host.Prefab(name);
		// The buttons are separate scene objects, and Instantiate copies the panel field by field,
		// so each copy shares this button array.
		prefab.AddComponent<T>().listButtoms = new[] { Add<My3DGuiButtom>(name + "Buttom0"), Add<My3DGuiButtom>(name + "Buttom1"), Add<My3DGuiButtom>(name + "Buttom2") };
		return prefab;
	}
	#endregion
}
