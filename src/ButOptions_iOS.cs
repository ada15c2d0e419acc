using UnityEngine;

/// <summary>
/// Opens the iOS options screen that the scene holds.
/// </summary>
public class ButOptions_iOS : MonoBehaviour
{
#region Data
	private static ButOptions_iOS thisLink;
	public Transform screenOptions;
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		thisLink = this;
	}
	#endregion
	#region Methods
	//=============================
	public static void Show ()
	{
		thisLink.screenOptions.renderer.enabled = true;
	}
	#endregion
}
