/*
 * In Start a fence registers itself on MapData at its rounded x and z cell, tagged Fence.
 */
using UnityEngine;

public class Fence : MonoBehaviour, IUnit
{
	#region Get, Set Property
	public UnitTag TagUnit{
		get{
			return UnitTag.Fence;
		}
	}
	#endregion
	#region Monobehaviour Methods
	private void Start ()
	{
		MapData.instance.AddData( Mathf.RoundToInt(transform.position.x), Mathf.RoundToInt(transform.position.z), this );
	}
	#endregion
}
