using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The units of the level's map by grid cell; x is position x and y is position z.
/// </summary>
public class MapData : MonoBehaviour
{
#region Data
	public static MapData instance;
	private Dictionary<(int, int), List<IUnit>> map = new Dictionary<(int, int), List<IUnit>>();
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		instance = this;
	}
	#endregion
	#region Methods
	//=============================
	public void AddData (int x, int y, IUnit unit)
	{
		if(!map.ContainsKey((x, y))){
			map[(x, y)] = new List<IUnit>();
		}
		map[(x, y)].Add(unit);
	}
	//=============================
	public bool IsTag (int x, int y, UnitTag tag)
	{
		return map.ContainsKey((x, y)) && map[(x, y)].Exists(unit => unit.TagUnit == tag);
	}
	#endregion
}
