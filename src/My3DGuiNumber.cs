using UnityEngine;

/// <summary>
/// A number shown in the 3D GUI.
/// </summary>
public class My3DGuiNumber : MonoBehaviour
{
#region Data
	public string number = string.Empty;
	#endregion
	#region Methods
	//=============================
	public void SetNumber (string number)
	{
		this.number = number;
	}
	#endregion
}
