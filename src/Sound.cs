using UnityEngine;

/// <summary>
/// Plays a clip once, now or after a delay that runs on while the game is paused.
/// </summary>
public class Sound : MonoBehaviour
{
#region Data
	private AudioClip clip;
	private float delay;
	#endregion
	#region Methods
	//=============================
	public static void Play (AudioClip clip)
	{
		AudioSource.PlayClipAtPoint(clip, Vector3.zero);
	}
	//=============================
	public static void Play (AudioClip clip, float delay)
	{
		if(delay <= 0){
			Play(clip);
			return;
		}
		Sound sound = new GameObject("Sound").AddComponent<Sound>();
		sound.clip = clip;
		sound.delay = delay;
	}
	//=============================
	private void Update ()
	{
		delay -= ControllerGamePause.deltaTime;
		if(delay <= 0){
			Play(clip);
			Destroy(gameObject);
		}
	}
	#endregion
}
