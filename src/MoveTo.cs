using UnityEngine;

//===============================[ DEFINE ]====================================
/// <summary>
/// Direction of movement; zero means no movement.
/// </summary>
public enum MoveTo
{
	up,
	right,
	down,
	left,
	zero
}
