using UnityEngine;

/// <summary>
/// A unit that walks the map: a sheep or a wolf.
/// </summary>
public class Character : MonoBehaviour
{
#region Data
	public MoveTo moveTo;
	/// <summary>
	/// Stands still while true.
	/// </summary>
	public bool Stop;
	/// <summary>
	/// Can't be killed while true.
	/// </summary>
	public bool Immortality;
	#endregion
	#region Get, Set Property
	public bool ShowCharacter {
		get{
			return renderer.enabled;
		}
		set{
			renderer.enabled = value;
		}
	}
	#endregion
}
