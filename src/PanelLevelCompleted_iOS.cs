/*
 * Shows the level-complete panel and plays its score tally, and also reports the result to Game
 * Center and Flurry. StaticUpdate scores the shares of sheep, coins, enemies and time left and
 * sets stars; Start saves a better result to Profile and sends the level counts and new total. The
 * rank line fills in when Game Center returns the player's score through RankUpdate. Each frame,
 * CalculateSccore picks an icon, DoEffectMove slides it home and AddSccore grows fxSccores while
 * the total line eases upward.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelLevelCompleted_iOS : PanelInGame
{
	/// <summary>
	/// A 100% share is worth 300 under each weight. StaticUpdate and AddSccore both read these.
	/// </summary>
	private const int SCCORE_SHEEP = 3;

	private const int SCCORE_WOLF = 3;

	private const int SCCORE_COIN = 3;

	private const int SCCORE_TIME = 3;

	private int getSccoreSheep;

	private int getSccoreWolf;

	private int getSccoreCoin;

	private int getSccoreTime;

	/// <summary>
	/// Displayed tally. It ends equal to newSccores because skipped icons have zero share.
	/// </summary>
	private int fxSccores;

	private int oldLevelSccores;

	private int newSccores;

	private int oldAllSccores;

	public My3DGuiNumber lineNomber;

	public My3DGuiLineNumbers lineSccoreLine;

	public My3DGuiLineNumbers lineHighSccore;

	public My3DGuiLineNumbers lineRank;

	public Transform statRank;

	public Transform[] icoUnits;

	public Transform[] LevelRating = new Transform[3];

	private Transform effectMove;

	private float effectMoveOldZ;

	private float pauseEffectCalculate = 0.5f;

	/// <summary>
	/// One past the moving icon; AddSccore maps 1 to sheep, 2 to coins, 3 to enemies and 4 to time.
	/// </summary>
	private int icoUnitID;

	private float icoUnitPause;

	private int ratingHowMuchRating;

	private bool shaking;

	private bool effectMoveRating;

	private bool newSccoreRecord;

	private float shakingTo;

	private float shakingZ;

	private float ScoreAddSlow;

	protected override void Start()
	{
		base.Start();
		lineNomber.SetNumber(ControllerScenes.GetTextNomberLevel(SceneSelectLevel.Level + 1));
		listButtoms[0].Click_Buttom += ClickButtomSelectLevel;
		listButtoms[1].Click_Buttom += ClickButtomRestartLevel;
		listButtoms[2].Click_Buttom += ButtomNextLevel;
		ControllerGamePause.Pause = true;
		PanelBlackBack.SetAlpha = 0.25f;
		Sound.Play(ControllerAudio.thisLink.clipWin);
		shakingZ = _transform.localPosition.z;
		StaticUpdate();
		int level = SceneSelectLevel.Level;
		oldAllSccores = Profile.ScoresAmountPlayer;
		oldLevelSccores = Profile.GetScoresLevel(level + 1);
		if (oldLevelSccores < newSccores)
		{
			Profile.SetScoresInLevel(level + 1, newSccores);
			// Adds just the improvement. For example, 600 to 909 adds 309.
			Profile.ScoresAmountPlayer += newSccores - oldLevelSccores;
			newSccoreRecord = true;
		}
		int starInLevel = Profile.GetStarInLevel(level);
		if (starInLevel < ratingHowMuchRating)
		{
			effectMoveRating = true;
			Profile.SetStar(level, ratingHowMuchRating);
		}
		else
		{
			// Stored stars are 1 to 3 here, giving slot 2 to 0.
			LevelRating[3 - starInLevel].renderer.enabled = true;
		}
		Profile.SetLevelOpen(level + 1);
		lineSccoreLine.SetNumber(fxSccores);
		ScoreAddSlow = oldAllSccores;
		// Raw counts go to Game Center, and the leaderboard gets the total after this level's
		// gain.
		ControllerGameCenter.SetKillWolf(level, GlobalBase.instance.EnemyCountRemove);
		ControllerGameCenter.SetRescueSheep(level, GlobalBase.instance.SheepCountFinishh);
		ControllerGameCenter.SetCoin(level, GlobalBase.instance.CoinsAmountTake);
		ControllerGameCenter.SetCompleteWolrld();
		ControllerGameCenter.SetGoldMedals();
		ControllerGameCenter.SetLeaderboard = Profile.ScoresAmountPlayer;
		// Flurry gets the one-based level number, as the profile does.
		Flurry.LevelComleted(level + 1);
		// Subscribes before the request, so the handler is attached before any reply arrives.
		GameCenterManager.scoresForPlayerIdLoaded += RankUpdate;
		GameCenterBinding.retrieveScoresForPlayerId(GameCenterBinding.playerAlias(), ControllerGameCenter.ID_SCORES);
	}

	private void OnDisable()
	{
		// The event is static, so without this it would keep calling into the panel after it is
		// disabled.
		GameCenterManager.scoresForPlayerIdLoaded -= RankUpdate;
	}

	/// <summary>
	/// Handler for the scores loaded by the request in Start. It shows the player's Game Center
	/// rank.
	/// </summary>
	private void RankUpdate(List<GameCenterScore> scores)
	{
		// Reads the first entry only; a board that has no score of the player yet sends none.
		if (scores.Count == 0)
		{
			return;
		}
		int rank = scores[0].rank;
		lineRank.SetNumber(rank);
	}

	private void StaticUpdate()
	{
		ratingHowMuchRating = 1;
		if (GlobalBase.instance.SheepsCount != 0)
		{
			// A zero count leaves the share at 0. For example, 1 of 2 sheep gives 50.
			getSccoreSheep = Mathf.RoundToInt((float)GlobalBase.instance.SheepCountFinishh / GlobalBase.instance.SheepsCount * 100f);
		}
		if (GlobalBase.instance.CoinsAmount != 0)
		{
			getSccoreCoin = Mathf.RoundToInt((float)GlobalBase.instance.CoinsAmountTake / GlobalBase.instance.CoinsAmount * 100f);
		}
		if (GlobalBase.instance.EnemyCount != 0)
		{
			getSccoreWolf = Mathf.RoundToInt((float)GlobalBase.instance.EnemyCountRemove / GlobalBase.instance.EnemyCount * 100f);
		}
		float secondsToEnd = 60 * SceneLevels.thisLink.timeMinutesToEnd + SceneLevels.thisLink.timeSecondsToEnd;
		// Seconds left out of 90: 90 s gives 100.
		getSccoreTime = Mathf.RoundToInt(secondsToEnd / 90f * 100f);
		// The += sum means this runs only once per panel.
		newSccores += getSccoreSheep * SCCORE_SHEEP;
		newSccores += getSccoreCoin * SCCORE_COIN;
		newSccores += getSccoreWolf * SCCORE_WOLF;
		newSccores += getSccoreTime * SCCORE_TIME;
		// Stars come from the non-time shares only: two at 250 of 300 (150 of 200 with no
		// enemies), three when all are 100.
		if (GlobalBase.instance.EnemyCount != 0)
		{
			int sharesSum = getSccoreSheep + getSccoreCoin + getSccoreWolf;
			if (sharesSum >= 250)
			{
				ratingHowMuchRating = 2;
			}
			if (sharesSum == 300)
			{
				ratingHowMuchRating = 3;
			}
		}
		else
		{
			int sharesSum = getSccoreSheep + getSccoreCoin;
			if (sharesSum >= 150)
			{
				ratingHowMuchRating = 2;
			}
			if (sharesSum == 200)
			{
				ratingHowMuchRating = 3;
			}
		}
	}

	protected override void Update()
	{
		base.Update();
		DoShaking();
		DoEffectMove();
		CalculateSccore();
		if (newSccoreRecord && fxSccores - oldLevelSccores > 0)
		{
			// Settles on the old total plus the tally's excess over the old best, the same total
			// saved in Start.
			ScoreAddSlow = Mathf.Lerp(ScoreAddSlow, oldAllSccores + (fxSccores - oldLevelSccores), ControllerGamePause.deltaTime * 4f);
		}
		lineHighSccore.SetNumber(Mathf.RoundToInt(ScoreAddSlow));
	}

	private void CalculateSccore()
	{
		if (pauseEffectCalculate <= 0f)
		{
			if (PanelCloseBack.GetPlaying)
			{
				return;
			}
			icoUnitPause += ControllerGamePause.deltaTime;
			// Spaces icons 0.7 s apart and waits for any moving one.
			if (icoUnitPause <= 0.7f || effectMove != null)
			{
				return;
			}
			if (icoUnitID > 0 && icoUnitID - 1 < icoUnits.Length)
			{
				icoUnits[icoUnitID - 1].renderer.enabled = false;
			}
			// Coin or enemy icons with a zero share are passed over.
			if (icoUnitID == 1 && getSccoreCoin == 0)
			{
				icoUnitID++;
			}
			if (icoUnitID == 2 && getSccoreWolf == 0)
			{
				icoUnitID++;
			}
			if (icoUnitID < icoUnits.Length)
			{
				EffectMove = icoUnits[icoUnitID];
			}
			else if (effectMoveRating)
			{
				effectMoveRating = false;
				// Finally slides in the star of a raised rating.
				EffectMove = LevelRating[3 - ratingHowMuchRating];
			}
			// This still advances once all items have moved; later values add nothing.
			icoUnitID++;
			icoUnitPause = 0f;
		}
		else
		{
			pauseEffectCalculate -= ControllerGamePause.deltaTime;
		}
	}

	private void AddSccore()
	{
		if (icoUnitID == 1)
		{
			fxSccores += getSccoreSheep * SCCORE_SHEEP;
		}
		if (icoUnitID == 2)
		{
			fxSccores += getSccoreCoin * SCCORE_COIN;
		}
		if (icoUnitID == 3)
		{
			fxSccores += getSccoreWolf * SCCORE_WOLF;
		}
		if (icoUnitID == 4)
		{
			fxSccores += getSccoreTime * SCCORE_TIME;
		}
		lineSccoreLine.SetNumber(fxSccores);
	}

	private void DoShaking()
	{
		if (shaking)
		{
			// The bump lasts 0.1 s: 0.5 at 5 per second.
			shakingTo -= 5f * ControllerGamePause.deltaTime;
			if (shakingTo < 0f)
			{
				shakingTo = 0f;
				shaking = false;
			}
			_transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y, shakingZ + shakingTo);
		}
	}

	private bool Shaking
	{
		// The value is ignored; setting restarts the bump.
		set
		{
			shakingTo = 0.5f;
			shaking = true;
		}
	}

	private void DoEffectMove()
	{
		if (effectMove)
		{
			Vector3 localPosition = effectMove.localPosition;
			if (localPosition.z < effectMoveOldZ)
			{
				// Takes about 1/6 s to cover the 5-unit push.
				effectMove.localPosition += new Vector3(0f, 0f, 30f * ControllerGamePause.deltaTime);
				localPosition = effectMove.localPosition;
				if (localPosition.z > effectMoveOldZ)
				{
					Sound.Play(ControllerAudio.thisLink.clipRating, 0f);
					Shaking = true;
					effectMove.localPosition = new Vector3(effectMove.localPosition.x, effectMove.localPosition.y, effectMoveOldZ);
					effectMove = null;
					// icoUnitID has already advanced, so it names the landed icon.
					AddSccore();
				}
			}
		}
	}

	private Transform EffectMove
	{
		set
		{
			effectMove = value;
			effectMoveOldZ = value.localPosition.z;
			// Pushed 5 back for DoEffectMove to return.
			value.localPosition -= new Vector3(0f, 0f, 5f);
			value.renderer.enabled = true;
		}
	}

	private void ButtomNextLevel(object obj)
	{
		ControllerScenes.LevelNext();
		BlockedAllButtom = true;
		Hide();
	}

	public static Panel Add()
	{
		// Loads the prefab in panelLevelCompleted.
		return Panel.LoadPanel(PanelsController._this.panelLevelCompleted);
	}
}
