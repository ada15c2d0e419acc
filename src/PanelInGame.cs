/*
 * Handlers that derived panels can attach. Two start a closing transition and then block every
 * button against a second load, one unpauses, clears the backdrop and destroys the panel, and one
 * opens the settings panel.
 */
using UnityEngine;

/// <summary>
/// The buttons' handlers shared by the panels shown in a level.
/// </summary>
public class PanelInGame : Panel
{
	#region Methods
	//=============================
	protected void ClickButtomSelectLevel (object obj)
	{
		ControllerScenes.SelectLevel();
		BlockedAllButtom = true;
	}
	//=============================
	protected void ClickButtomRestartLevel (object obj)
	{
		// Level counts from 0, so the number passed starts at 1.
		Flurry.ResetLevel(SceneSelectLevel.Level + 1);
		ControllerScenes.LevelRestart();
		BlockedAllButtom = true;
	}
	//=============================
	protected void ClickButtomBackToLevel (object obj)
	{
		ControllerGamePause.Pause = false;
		PanelBlackBack.SetAlpha = 0;
		Hide();
	}
	//=============================
	protected virtual void ClickButtomSettings (object obj)
	{
		LoadPanel(PanelsController._this.panelSettings);
	}
	#endregion
}
