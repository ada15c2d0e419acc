/*
 * A map tile that snaps to the integer grid and registers itself with MapData. When a Character
 * enters through UnitAction, the tile hides it, stops it and makes it immortal. After a
 * half-second delay counted down in Update, it moves the character to the teleportTo target, plays
 * effects and sound, and runs fence handling. Up to 100 characters can wait at once in parallel
 * slot arrays. SetTeleportTo must be assigned before any delay ends.
 */
using UnityEngine;

public class Teleport : MonoBehaviour , IUnitAction, IUnit
{
#region Data
	public Transform SetTeleportTo {
		set{
			this.teleportTo = value;
		}
	}
	private const float IN_PAUSE = 0.5f;
	private bool activate = false;
	private Transform _transform;
	private Transform teleportTo;
	/// <summary>
	/// Slot i in listMove pairs with the remaining delay in listPause[i]; a null entry marks a free
	/// slot.
	/// </summary>
	private Character[] listMove = new Character[100];
	private float[] listPause = new float[100];
	#endregion
	#region Get, Set Property
	public UnitTag TagUnit{
		get{
			return UnitTag.Teleport;
		}
	}

	#endregion
	#region Monobehaviour Methods
	private void Awake () 
	{
		useGUILayout = false;
	}
	//=============================
	private void Start ()
	{
		_transform = transform;
		int posX, posY;
		posX = Mathf.RoundToInt(_transform.position.x);
		posY = Mathf.RoundToInt(_transform.position.z);
		// Snaps x and z to whole units and the height to 0 before registering the cell.
		_transform.position = new Vector3( posX, 0, posY);
		MapData.instance.AddData( posX, posY, this );
	}
	//=============================
	private void Update ()
	{
		if(ControllerScenes.GameModePlay){
			_transform.Rotate( new Vector3 (0, 15f * Time.deltaTime, 0));
		}
		if(activate){
			PauseTeleport();
		}
	}
	#endregion
	#region Methods
	//=============================
	private void PauseTeleport ()
	{
		bool deactivat = true;
		for(int i = 0; i < 100; i++){
			if(listMove[i] != null){
				// Counts down and clamps at zero: 0.5 at 0.016 per frame reaches 0 after 32
				// frames.
				listPause[i] = listPause[i] > Time.deltaTime ? listPause[i] - Time.deltaTime : 0;
				if( listPause[i] == 0 ){
					listMove[i].ShowCharacter = true;
					listMove[i].Stop = false;
					listMove[i].Immortality = false;
					listMove[i].gameObject.transform.position = new Vector3( teleportTo.position.x, 0, teleportTo.position.z );
					Instantiate( ControllerObjectLoad.TeleportIn, new Vector3(teleportTo.position.x, 0.5f, teleportTo.position.z ), new Quaternion() );
					Sound.Play( ControllerAudio.thisLink.clipTeleportExit );
					MapFence.FenceIsTurn(listMove[i]);
					listMove[i] = null;
				}
				// Set even for a slot freed this frame, so activate stays on for one more frame.
				deactivat = false;
			}
		}
		if(deactivat){
			activate = false;
		}
		
	}

	//===============================
	private void AddListTeleport ( Character move )
	{
		// If all 100 slots are taken, the character is left untouched and no effect plays.
		for( int i = 0; i < 100; i++ ){
			if(listMove[i] == null){
				Instantiate( ControllerObjectLoad.TeleportIn, new Vector3(_transform.position.x, 0.3f, _transform.position.z ), new Quaternion() );
				Sound.Play( ControllerAudio.thisLink.clipTeleportIn );
				listMove[i] = move;
				listMove[i].ShowCharacter = false;
				listMove[i].Stop = true;
				listMove[i].Immortality = true;
				listPause[i] = IN_PAUSE;
				activate = true;
				break;
			}
		}
	}


	//=============================================
	#endregion	
	#region Integration in IUnit
	
	public void UnitAction (MonoBehaviour _mb)
	{
		Character mb = _mb as Character;
		if(mb != null){
			AddListTeleport( mb );
		}
	}
	#endregion

}
