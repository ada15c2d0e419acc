using UnityEngine;

/// <summary>
/// Identifies the kind of each map object through IUnit.TagUnit.
/// </summary>
public enum UnitTag
{
	Barn,					// угловой дом
	Floor,					// пол
	ArrowPlayer,			// play
	ArrowRotate,			// rotate
	ArrowTo1,				// multiple (1)
	ArrowTo4,				// multiple (4)
	Teleport,				// point of exchange
	Decoration,				// мелкая декорация which is the edge of a map
	Fence					// ограждение - wire mesh
}
/// <summary>
/// Интерфейс для всех объектов.
/// </summary>
public interface IUnit
{
	/// <summary>
	/// возвращает текущий тэг 
	/// </summary>
	UnitTag TagUnit{
		get;
	}
}
/// <summary>
/// Implemented by map objects that react when a unit reaches them.
/// </summary>
interface IUnitAction: IUnit
{
	void UnitAction(MonoBehaviour _mb);
}
