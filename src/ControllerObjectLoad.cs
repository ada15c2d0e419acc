/*
 * Awake stores the instance so the static TeleportIn can hand out its teleportIn prefab; no
 * instance must exist before reading it.
 */
using UnityEngine;

public class ControllerObjectLoad : MonoBehaviour
{
#region Data
	private static ControllerObjectLoad thisLink;
	public GameObject teleportIn;
	#endregion
	#region Get, Set Property
	/// <summary>
	/// The teleport flash prefab.
	/// </summary>
	public static GameObject TeleportIn {
		get{
			return thisLink.teleportIn;
		}
	}
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		thisLink = this;
	}
	#endregion
}
