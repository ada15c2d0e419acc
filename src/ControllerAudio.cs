using UnityEngine;

public class ControllerAudio : MonoBehaviour
{
#region Data
	public static ControllerAudio thisLink;
	public AudioClip clipTeleportIn;
	public AudioClip clipTeleportExit;
	public AudioClip clipWin;
	public AudioClip clipRating;
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		thisLink = this;
	}
	#endregion
}
