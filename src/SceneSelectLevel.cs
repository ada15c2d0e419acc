using UnityEngine;

public class SceneSelectLevel : MonoBehaviour
{
#region Data
	/// <summary>
	/// The chosen level, from 0.
	/// </summary>
	public static int Level = 0;
	#endregion
}
