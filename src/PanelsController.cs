/*
 * Holds the level's panel prefabs and stores itself as _this in Awake, so panels such as
 * PanelInGame can load them.
 */
using UnityEngine;

/// <summary>
/// The level scene's panel prefabs.
/// </summary>
public class PanelsController : MonoBehaviour
{
#region Data
	public static PanelsController _this;
	public GameObject panelLevelMenu;
	public GameObject panelLevelCompleted;
	public GameObject panelSettings;
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		_this = this;
	}
	#endregion
}
