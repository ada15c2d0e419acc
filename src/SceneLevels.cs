/*
 * Counts the level's time down by scaled frame time while GameModePlay is true. It borrows a
 * minute when the seconds go negative and stops at zero.
 */
using UnityEngine;

/// <summary>
/// The level's time left, counting down while the level plays.
/// </summary>
public class SceneLevels : MonoBehaviour
{
#region Data
	public static SceneLevels thisLink;
	public int timeMinutesToEnd;
	public float timeSecondsToEnd;
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		thisLink = this;
	}
	//=============================
	private void Update ()
	{
		if(ControllerScenes.GameModePlay){
			timeSecondsToEnd -= Time.deltaTime;
			// With 1 minute and 0.02 s left, a 0.05 s frame gives -0.03, then 0 minutes and 59.97
			// s; with no minutes left the seconds clamp to 0.
			if(timeSecondsToEnd < 0 && timeMinutesToEnd > 0){
				timeMinutesToEnd--;
				timeSecondsToEnd += 60;
			}
			if(timeSecondsToEnd < 0){
				timeSecondsToEnd = 0;
			}
		}
	}
	#endregion
}
