using UnityEngine;

/// <summary>
/// Scene loads and the level's mode. Every load goes through PanelCloseBack.
/// </summary>
public static class ControllerScenes
{
#region Data
	public const string SCENE_SELECT_LEVEL = "SelectLevel";
	private const string SCENE_LEVEL = "Level";
	/// <summary>
	/// True while the level plays, false while the player lays arrows.
	/// </summary>
	public static bool GameModePlay = false;
	#endregion
	#region Methods
	//=============================
	public static string GetTextNomberLevel (int nomber)
	{
		return nomber.ToString();
	}
	//=============================
	public static void LevelNext ()
	{
		SceneSelectLevel.Level++;
		PanelCloseBack.Load(SCENE_LEVEL + GetTextNomberLevel(SceneSelectLevel.Level + 1));
	}
	//=============================
	public static void LevelRestart ()
	{
		PanelCloseBack.Load(Application.loadedLevelName);
	}
	//=============================
	public static void SelectLevel ()
	{
		PanelCloseBack.Load(SCENE_SELECT_LEVEL);
	}
	#endregion
}
