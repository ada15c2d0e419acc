/*
 * SetAlpha changes only the alpha of the backdrop material's color and keeps r, g and b; it acts
 * on the instance that Awake stored last.
 */
using UnityEngine;

/// <summary>
/// The dark backdrop behind panels.
/// </summary>
public class PanelBlackBack : MonoBehaviour
{
#region Data
	private static PanelBlackBack thisLink;
	#endregion
	#region Get, Set Property
	public static float SetAlpha {
		set{
			Color color = thisLink.renderer.material.color;
			color.a = value;
			thisLink.renderer.material.color = color;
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
