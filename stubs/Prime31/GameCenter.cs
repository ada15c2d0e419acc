// Stand-in for the Prime31 Game Center plug-in: no Apple service, one local player whose alias comes
// from the GAMECENTER_ALIAS setting ("Player" when unset), with scores and achievements kept in
// memory while the player is signed in. Each call prints what it received.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameCenterScore
{
	public long value;
	public int rank;
}

public static class GameCenterManager
{
	public static event Action<List<GameCenterScore>> scoresForPlayerIdLoaded;

	internal static void ScoresForPlayerIdLoaded (List<GameCenterScore> scores)
	{
		if(scoresForPlayerIdLoaded != null){
			scoresForPlayerIdLoaded(scores);
		}
	}
}

public static class GameCenterBinding
{
	private static string alias = string.Empty;
	private static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
	private static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();

	public static void authenticateLocalPlayer ()
	{
		alias = Environment.GetEnvironmentVariable("GAMECENTER_ALIAS") ?? "Player";
		Debug.Log("Game Center: signed in " + alias);
	}
	public static string playerAlias ()
	{
		return alias;
	}
	//=============================
	/// <summary>
	/// Keeps the player's best score on the board.
	/// </summary>
	public static void reportScore (long score, string leaderboardId)
	{
		Debug.Log("Game Center: score " + score + " to " + leaderboardId);
		if(alias == string.Empty){
			return;
		}
		if(!boards.ContainsKey(leaderboardId)){
			boards[leaderboardId] = new Dictionary<string, long>();
		}
		Dictionary<string, long> board = boards[leaderboardId];
		if(!board.ContainsKey(alias) || board[alias] < score){
			board[alias] = score;
		}
	}
	public static void reportAchievement (string identifier, float percentComplete)
	{
		Debug.Log("Game Center: achievement " + identifier + " " + percentComplete + "%");
		if(alias != string.Empty){
			achievements[alias + identifier] = percentComplete;
		}
	}
	//=============================
	/// <summary>
	/// Raises scoresForPlayerIdLoaded with the player's score, ranked among the board's scores;
	/// the list is empty when the player has none there.
	/// </summary>
	public static void retrieveScoresForPlayerId (string playerId, string leaderboardId)
	{
		Debug.Log("Game Center: scores of " + playerId + " on " + leaderboardId);
		List<GameCenterScore> scores = new List<GameCenterScore>();
		Dictionary<string, long> board;
		if(boards.TryGetValue(leaderboardId, out board) && board.ContainsKey(playerId)){
			GameCenterScore score = new GameCenterScore { value = board[playerId], rank = 1 };
			foreach(long other in board.Values){
				if(other > score.value){
					score.rank++;
				}
			}
			scores.Add(score);
		}
		GameCenterManager.ScoresForPlayerIdLoaded(scores);
	}
}
