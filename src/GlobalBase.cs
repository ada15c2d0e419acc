/*
 * One instance, stored as instance in Awake, holds the level's sheep, coin and enemy counts that
 * other code reads and writes.
 */
using UnityEngine;

/// <summary>
/// The level's tallies.
/// </summary>
public class GlobalBase : MonoBehaviour
{
#region Data
	public static GlobalBase instance;
	public int SheepsCount;
	public int SheepCountFinishh;
	public int CoinsAmount;
	public int CoinsAmountTake;
	public int EnemyCount;
	public int EnemyCountRemove;
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		instance = this;
	}
	#endregion
}
