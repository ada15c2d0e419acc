/*
 * Two enums name the game's sounds and music tracks. ControllerAudio holds four clips and stores
 * itself in the static thisLink during Awake, so other code reaches the clips through it; only the
 * instance that woke last is reachable.
 */
using UnityEngine;

public enum AudioList 
{
	ArrowAdd,
	ArrowDelete,
	ArrowEnd,
	Fall,
	EnemyAttack,
	SheepCryRND,
	SheepCry1,
	SheepCry2,
	SheepCry3,
	SheepCry4,
	SheepCry5,
	SheepFunRND,
	SheepFun1,
	SheepFun2,
	SheepFun3,
	EnemyFall,
	BossHowl,
	BossMove,
	BossDestroyLevel,
	TeleportExit,
	TeleportIn,
	FloorFall,
	FloorSwitch,
	MineOn,
	MineExplorer,
	LaserFire,
	Energy,
	ShowLevelBlock,
	CameraZoom,
	FinishShow,
	FenceOpen,
	Rating,
	FinishExp,
	ClickButton,
	EnemyFly,
	EnemyFlyDestroy,
	SwitchLight,
	TimeBeep
}
public enum MusicList
{
	None,
	MenuMusic,
	Music2,
	Music3
}

public class ControllerAudio : MonoBehaviour
{
#region Data
	public static ControllerAudio thisLink;
	public AudioClip clipTeleportIn;
	public AudioClip clipTeleportExit;
	public AudioClip clipWin;
	public AudioClip clipRating;
	#endregion
	#region Monobehaviour Methods
	private void Awake ()
	{
		thisLink = this;
	}
	#endregion
}
