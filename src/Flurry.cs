/*
 * Wraps Flurry analytics calls behind one static session flag. StartSession starts a session only
 * once and only on the iPhone player. Every logging method checks the flag, so on other platforms,
 * or before StartSession, they do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Flurry : MonoBehaviour 
{
#region Data
	/// <summary>
	/// Shared by all callers; set only after the session has really started.
	/// </summary>
	static bool startSession = false;
	#endregion

#region Get, Set Events
	private static string pushToTorranexGroup = "Push to TorranexGroup";
	private static string levelComleted = "Level Comleted #";
	private static string resetLevel = "Reset Level #";
	#endregion
	#region Methods
	//=============================
	public static void StartSession (string key)
	{
		if(!startSession && Application.platform == RuntimePlatform.IPhonePlayer){
			FlurryBinding.startSession(key);
			startSession = true;
		}
	}
	
	//=============================
	public static void PushToTorranexGroup ()
	{
		if(startSession){
			FlurryBinding.logEvent(pushToTorranexGroup, false);
		}
	}

	//=============================
	public static void LevelComleted ( int level )
	{
		if(startSession){
			Dictionary <string, string> dictionary = new Dictionary <string, string>();
			dictionary.Add( levelComleted, level.ToString() );
			// Completion and reset share the event name "Levels"; the parameter key tells them
			// apart, with the level number as its value.
			FlurryBinding.logEventWithParameters("Levels", dictionary,  false);
		}
	}
	//=============================
	public static void ResetLevel ( int level )
	{
		if(startSession){
			Dictionary <string, string> dictionary = new Dictionary <string, string>();
			dictionary.Add( resetLevel, level.ToString() );
			FlurryBinding.logEventWithParameters("Levels", dictionary,  false);
		}
	}
	#endregion
}
