using UnityEngine;

/// <summary>
/// The closing transition: covers the screen for TIME_CLOSE seconds, then loads the scene unpaused.
/// </summary>
public class PanelCloseBack : MonoBehaviour
{
#region Data
	private const float TIME_CLOSE = 0.5f;
	private static PanelCloseBack playing;
	private string level;
	private float time;
	#endregion
	#region Get, Set Property
	public static bool GetPlaying {
		get{
			return playing;
		}
	}
	#endregion
	#region Methods
	//=============================
	public static void Load (string level)
	{
		playing = new GameObject("PanelCloseBack").AddComponent<PanelCloseBack>();
		playing.level = level;
	}
	//=============================
	private void Update ()
	{
		time += ControllerGamePause.deltaTime;
		if(time >= TIME_CLOSE){
			playing = null;
			ControllerGamePause.Pause = false;
			Application.LoadLevel(level);
		}
	}
	#endregion
}
