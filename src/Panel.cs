using UnityEngine;

/// <summary>
/// A 3D GUI panel that slides in from MOVE_Y above its place, on the time that runs while paused.
/// </summary>
public class Panel : MonoBehaviour
{
#region Data
	private const float MOVE_Y = 10f;
	private const float MOVE_SPEED = 20f;
	public My3DGuiButtom[] listButtoms;
	protected Transform _transform;
	private float moveY = MOVE_Y;
	#endregion
	#region Get, Set Property
	/// <summary>
	/// How far the panel still is from its place.
	/// </summary>
	protected float GetPanelMoveY {
		get{
			return moveY;
		}
	}
	/// <summary>
	/// While true its buttons take no clicks.
	/// </summary>
	protected bool BlockedAllButtom {
		set{
			foreach(My3DGuiButtom buttom in listButtoms){
				buttom.blocked = value;
			}
		}
	}
	#endregion
	#region Monobehaviour Methods
	protected virtual void Start ()
	{
		_transform = transform;
		_transform.localPosition += new Vector3(0, moveY, 0);
	}
	//=============================
	protected virtual void Update ()
	{
		float step = moveY < MOVE_SPEED * ControllerGamePause.deltaTime ? moveY : MOVE_SPEED * ControllerGamePause.deltaTime;
		moveY -= step;
		_transform.localPosition -= new Vector3(0, step, 0);
	}
	#endregion
	#region Methods
	//=============================
	public static Panel LoadPanel (GameObject prefab)
	{
		return ((GameObject)Instantiate(prefab)).GetComponent<Panel>();
	}
	//=============================
	public void Hide ()
	{
		Destroy(gameObject);
	}
	#endregion
}
