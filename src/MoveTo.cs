using UnityEngine;

//===============================[ DEFINE ]====================================
public enum MoveTo
{
	/// <summary>
	/// Direction of movement; zero means no movement.
	/// </summary>
	up,
	right,
	down,
	left,
	zero
}
