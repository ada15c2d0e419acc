using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the game back as a fresh start would find it, and runs the host's part.
/// </summary>
static class Play
{
	public static void Reset (RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Application.LoadLevel("Test");
		Application.platform = platform;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		SceneSelectLevel.Level = 0;
		ControllerScenes.GameModePlay = false;
		typeof(Flurry).GetField("startSession", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(GameCenterBinding).GetField("alias", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
	}
	//=============================
	public static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try{
			action();
		}finally{
			Console.SetOut(console);
		}
		return output.ToString();
	}
	public static void Frames (int count)
	{
		for(int i = 0; i < count; i++){
			Host.Frame(Example.FRAME);
		}
	}
	//=============================
	/// <summary>
	/// A fresh level 1 scene with the set's panels.
	/// </summary>
	public static Character Level (string set)
	{
		Reset(set == "ios" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.WindowsPlayer);
		Application.LoadLevel("Level1");
		return Example.Level(set);
	}
}
