/*
 * Profile data lives in PlayerPrefs under keys built from these constants. Names and score totals
 * go per slot, as KEY_NAME or KEY_SCORES plus the slot number. Level records go under Key, which
 * prefixes the current slot. The current slot is read from KEY_PROFILE on every call, so changing
 * it switches every read and write at once.
 */
using UnityEngine;

/// <summary>
/// Up to COUNT_PROFILES named local profiles kept in PlayerPrefs; KEY_PROFILE holds the current one's
/// index. Levels are indexed as the callers pass them.
/// </summary>
public static class Profile
{
#region Data
	/// <summary>
	/// GetNames and ScoresAmountPlayers read this many slots, 0 to 4, whether set or not.
	/// </summary>
	private const int COUNT_PROFILES = 5;
	/// <summary>
	/// GetStars and GetLevelOpen read levels 0 to 249.
	/// </summary>
	private const int MAX_LEVELS = 250;
	public const string KEY_PROFILE = "Profile";
	public const string KEY_NAME = "ProfileName";
	public const string KEY_SCORES = "ProfileScores";
	private const string KEY_SCORES_LEVEL = "ScoresLevel";
	private const string KEY_STAR = "Star";
	private const string KEY_LEVEL_OPEN = "LevelOpen";
	#endregion
	#region Get, Set Property
	public static string Name {
		get{
			// With KEY_PROFILE at 2 this reads "ProfileName2"; an unset key reads as empty text.
			return PlayerPrefs.GetString(KEY_NAME + PlayerPrefs.GetInt(KEY_PROFILE));
		}
	}
	public static int ScoresAmountPlayer {
		get{
			return PlayerPrefs.GetInt(KEY_SCORES + PlayerPrefs.GetInt(KEY_PROFILE));
		}
		set{
			PlayerPrefs.SetInt(KEY_SCORES + PlayerPrefs.GetInt(KEY_PROFILE), value);
		}
	}
	#endregion
	#region Methods
	//=============================
	public static string[] GetNames ()
	{
		string[] names = new string[COUNT_PROFILES];
		for(int i = 0; i < COUNT_PROFILES; i++){
			names[i] = PlayerPrefs.GetString(KEY_NAME + i);
		}
		return names;
	}
	public static int[] ScoresAmountPlayers ()
	{
		int[] scores = new int[COUNT_PROFILES];
		for(int i = 0; i < COUNT_PROFILES; i++){
			scores[i] = PlayerPrefs.GetInt(KEY_SCORES + i);
		}
		return scores;
	}
	//=============================
	public static int GetScoresLevel (int level)
	{
		return PlayerPrefs.GetInt(Key(KEY_SCORES_LEVEL, level));
	}
	public static void SetScoresInLevel (int level, int scores)
	{
		PlayerPrefs.SetInt(Key(KEY_SCORES_LEVEL, level), scores);
	}
	//=============================
	public static int GetStarInLevel (int level)
	{
		return PlayerPrefs.GetInt(Key(KEY_STAR, level));
	}
	public static void SetStar (int level, int stars)
	{
		PlayerPrefs.SetInt(Key(KEY_STAR, level), stars);
	}
	public static int[] GetStars ()
	{
		int[] stars = new int[MAX_LEVELS];
		for(int i = 0; i < MAX_LEVELS; i++){
			stars[i] = GetStarInLevel(i);
		}
		return stars;
	}
	//=============================
	public static void SetLevelOpen (int level)
	{
		PlayerPrefs.SetInt(Key(KEY_LEVEL_OPEN, level), 1);
	}
	/// <summary>
	/// The first level is always open.
	/// </summary>
	public static bool[] GetLevelOpen ()
	{
		bool[] open = new bool[MAX_LEVELS];
		for(int i = 0; i < MAX_LEVELS; i++){
			open[i] = i == 0 || PlayerPrefs.GetInt(Key(KEY_LEVEL_OPEN, i)) == 1;
		}
		return open;
	}
	//=============================
	/// <summary>
	/// The current profile's key for a level's record.
	/// </summary>
	private static string Key (string name, int level)
	{
		// With profile 2 current, Key(KEY_STAR, 0) gives "Profile2Star0".
		return KEY_PROFILE + PlayerPrefs.GetInt(KEY_PROFILE) + name + level;
	}
	#endregion
}
