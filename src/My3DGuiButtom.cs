using UnityEngine;

public class My3DGuiButtom : MonoBehaviour
{
#region Data
	public event MyEventHandler Click_Buttom;
	/// <summary>
	/// Set by its panel: while true clicks are dropped.
	/// </summary>
	public bool blocked;
	#endregion
	#region Monobehaviour Methods
	private void OnMouseUpAsButton ()
	{
		if(!blocked && Click_Buttom != null){
			Click_Buttom(this);
		}
	}
	#endregion
}
