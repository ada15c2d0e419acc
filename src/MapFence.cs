using UnityEngine;

/// <summary>
/// Turns a character back when a fence stands on the cell ahead of it.
/// </summary>
public static class MapFence
{
	// Cell offsets for up, right, down, left: up is +z, right is +x.
	private static readonly int[] stepX = { 0, 1, 0, -1 };
	private static readonly int[] stepY = { 1, 0, -1, 0 };

	//=============================
	public static void FenceIsTurn (Character character)
	{
		if(character.moveTo == MoveTo.zero){
			return;
		}
		int move = (int)character.moveTo;
		int x = Mathf.RoundToInt(character.transform.position.x) + stepX[move];
		int y = Mathf.RoundToInt(character.transform.position.z) + stepY[move];
		if(MapData.instance.IsTag(x, y, UnitTag.Fence)){
			character.moveTo = (MoveTo)((move + 2) % 4);
		}
	}
}
