/// <summary>
/// A line of digits shown in the 3D GUI.
/// </summary>
public class My3DGuiLineNumbers : My3DGuiNumber
{
	#region Methods
	//=============================
	public void SetNumber (int number)
	{
		SetNumber(number.ToString());
	}
	#endregion
}
