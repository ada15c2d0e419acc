using UnityEngine;

public class ActivatorPrime31Plugins : MonoBehaviour {
	
	public string flurryKey;
	
	// Use this for initialization
	void Start () {
		// Flurry.StartSession only starts a session on iPhone and ignores repeat calls, so running
		// it from any scene is harmless.
		Flurry.StartSession(flurryKey);
		
		// To do anything related to GameCenter you first need to call this. if there is no signed-in player GameCenter will attempt to sign one in.
		GameCenterBinding.authenticateLocalPlayer();
	}
}
