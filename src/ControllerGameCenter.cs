/*
 * Turns game results into GameCenter leaderboard and achievement reports. Coin, sheep-rescue and
 * wolf-kill results are each kept as a per-level best in one PlayerPrefs string. Only the gain
 * over a level's stored best is added to a running total under a separate int key, so replaying a
 * level never counts twice. Gold medals and completed levels are recounted from Profile on each
 * call. Every achievement is reported as a whole-number percent of its target, with the enum
 * member name as its ID.
 */
using UnityEngine;

/// <summary>
/// Reports leaderboard scores and achievement progress, keeping per-level best records in
/// PlayerPrefs as one character per level, '0' plus the record.
/// </summary>
public class ControllerGameCenter : MonoBehaviour 
{
#region Data
	/// <summary>
	/// Leaderboard ID passed with every score that SetLeaderboard reports.
	/// </summary>
	public const string ID_SCORES = "idScores";
	/// <summary>
	/// Sets the length of each per-level line, so levels 0 to 249 can be stored; it is also used as
	/// the 250 target.
	/// </summary>
	private const int MAX_LEVELS = 250;
	
	/// <summary>
	/// The string keys hold the per-level lines; the _COUNT keys hold int totals of all
	/// improvements.
	/// </summary>
	private const string KEY_RESCUE_SHEEP = "GC_RescueSheepLevel";
	private const string KEY_KILL_WOLF = "GC_KillWolfLevel";
	private const string KEY_RESCUE_SHEEP_COUNT = "GC_RescueSheep";
	private const string KEY_KILL_WOLF_COUNT = "GC_KillWolf";
	private const string KEY_COIN_COUNT = "GC_TakeCoinCount";
	private const string KEY_COIN_LINE = "GC_TakeCoinLine";
	/// <summary>
	/// Member names are sent as achievement IDs through ToString, so renaming one changes the ID
	/// reported.
	/// </summary>
	private enum idAchievements
	{
		idGoldMedals_50,
		idGoldMedals_100,
		idGoldMedals_150,
		idGoldMedals_200,
		idGoldMedals_250,
		idKillWolf_100,
		idKillWolf_250,
		idKillWolf_500,
		idRescueSheep_100,
		idRescueSheep_500,
		idRescueSheep_1000,
		idCompleteWolrld_50,
		idCompleteWolrld_100,
		idCompleteWolrld_150,
		idCompleteWolrld_200,
		idCompleteWolrld_250,
		idTakeCoin_100,
		idTakeCoin_350,
		idTakeCoin_700
	}
#endregion	
	
#region Constuct
	private void Start () {}
	#endregion

#region Events
	/// <summary>
	/// Write-only: assigning a value reports it as a score at once, and there is nothing to read
	/// back.
	/// </summary>
	public static int SetLeaderboard {
		set{
			GameCenterBinding.reportScore(value, ID_SCORES);
		}
	}
	public static void SetGoldMedals (){
		// Only levels with exactly three stars count. With 60 gold, the 50 tier gets 120 and the
		// 100 tier gets 60, since percents are not capped.
		int[] stars = Profile.GetStars();
		int gold = 0;
		for(int i = 0; i < stars.Length; i++){
			if(stars[i] == 3){
				gold++;
			}
		}
		GameCenterBinding.reportAchievement(idAchievements.idGoldMedals_50.ToString(), GetProcent( gold, 50));
		GameCenterBinding.reportAchievement(idAchievements.idGoldMedals_100.ToString(), GetProcent( gold, 100));
		GameCenterBinding.reportAchievement(idAchievements.idGoldMedals_150.ToString(), GetProcent( gold, 150));
		GameCenterBinding.reportAchievement(idAchievements.idGoldMedals_200.ToString(), GetProcent( gold, 200));
		GameCenterBinding.reportAchievement(idAchievements.idGoldMedals_250.ToString(), GetProcent( gold, MAX_LEVELS));
	}
	public static void SetCompleteWolrld(){
		bool[] levels = Profile.GetLevelOpen();
		int complete = 0;
		// Counts the run of open levels from index 0. With open, open, closed, complete becomes 3
		// and is cut back to 2 before the break; if all levels are open it equals the array
		// length.
		for(int i = 0; i < levels.Length; i++){
			complete = i + 1;
			if(!levels[i]){
				complete--;
				break;
			}
		}
		GameCenterBinding.reportAchievement(idAchievements.idCompleteWolrld_50.ToString(), GetProcent( complete, 50));
		GameCenterBinding.reportAchievement(idAchievements.idCompleteWolrld_100.ToString(), GetProcent( complete, 100));
		GameCenterBinding.reportAchievement(idAchievements.idCompleteWolrld_150.ToString(), GetProcent( complete, 150));
		GameCenterBinding.reportAchievement(idAchievements.idCompleteWolrld_200.ToString(), GetProcent( complete, 200));
		GameCenterBinding.reportAchievement(idAchievements.idCompleteWolrld_250.ToString(), GetProcent( complete, MAX_LEVELS));
	}
	
	//=========================================================================
	private static int GetCoin (int nomberLevel){
		// The line must exist before decoding, or the level index would read past an empty string.
		if(!PlayerPrefs.HasKey(KEY_COIN_LINE)){
			PlayerPrefs.SetString(KEY_COIN_LINE, DeffaultLine());
		}
		// level must lie between 0 and 249.
		return GetDecodeLine(KEY_COIN_LINE)[nomberLevel];
	}
	public static void SetCoin (int level, int coin)
	{
		if(!PlayerPrefs.HasKey(KEY_COIN_LINE)){
			PlayerPrefs.SetString(KEY_COIN_LINE, DeffaultLine());
		}
		int value = GetCoin( level );
		int count = 0;
		// Only a gain over the stored best counts: a stored 2 and a new 5 add 3 to the total,
		// while a new 1 changes nothing.
		if( value < coin ){
			string line = GetLine( KEY_COIN_LINE, level, coin );
			PlayerPrefs.SetString( KEY_COIN_LINE, line);
			count = PlayerPrefs.GetInt(KEY_COIN_COUNT) +  coin - value;
			PlayerPrefs.SetInt( KEY_COIN_COUNT, count );
		}
		// Re-read so achievements are reported on every call, even when nothing improved.
		count = PlayerPrefs.GetInt(KEY_COIN_COUNT);
		
		GameCenterBinding.reportAchievement(idAchievements.idTakeCoin_100.ToString(), GetProcent( count, 100));
		GameCenterBinding.reportAchievement(idAchievements.idTakeCoin_350.ToString(), GetProcent( count, 350));
		GameCenterBinding.reportAchievement(idAchievements.idTakeCoin_700.ToString(), GetProcent( count, 700));
		
	}
	
	//=========================================================================
	private static int GetRescueSheep( int nomberLevel ){
		if(!PlayerPrefs.HasKey(KEY_RESCUE_SHEEP)){
			PlayerPrefs.SetString(KEY_RESCUE_SHEEP, DeffaultLine());
		}
		return GetDecodeLine( KEY_RESCUE_SHEEP )[ nomberLevel ];
	}
	public static void SetRescueSheep (int level, int rescue)
	{
		if(!PlayerPrefs.HasKey(KEY_RESCUE_SHEEP)){
			PlayerPrefs.SetString(KEY_RESCUE_SHEEP, DeffaultLine());
		}
		int value = GetRescueSheep( level );
		int count = 0;
		if( value < rescue ){
			string line = GetLine(KEY_RESCUE_SHEEP, level, rescue);
			PlayerPrefs.SetString( KEY_RESCUE_SHEEP, line);
			count = PlayerPrefs.GetInt(KEY_RESCUE_SHEEP_COUNT) +  rescue - value;
			PlayerPrefs.SetInt( KEY_RESCUE_SHEEP_COUNT, count );
		}
		count = PlayerPrefs.GetInt(KEY_RESCUE_SHEEP_COUNT);
		
		GameCenterBinding.reportAchievement(idAchievements.idRescueSheep_100.ToString(), GetProcent( count, 100));
		GameCenterBinding.reportAchievement(idAchievements.idRescueSheep_500.ToString(), GetProcent( count, 500));
		GameCenterBinding.reportAchievement(idAchievements.idRescueSheep_1000.ToString(), GetProcent( count, 1000));
		
	}
	//=========================================================================
	private static int GetKillWolf (int nomberLevel){
		if(!PlayerPrefs.HasKey(KEY_KILL_WOLF)){
			PlayerPrefs.SetString(KEY_KILL_WOLF, DeffaultLine());
		}
		return GetDecodeLine(KEY_KILL_WOLF)[nomberLevel];
	}
	public static void SetKillWolf (int level, int kill)
	{
		if(!PlayerPrefs.HasKey(KEY_KILL_WOLF)){
			PlayerPrefs.SetString(KEY_KILL_WOLF, DeffaultLine());
		}
		int value = GetKillWolf(level);
		int count = 0;
		if( value < kill ){
			string line = GetLine(KEY_KILL_WOLF, level, kill);
			PlayerPrefs.SetString( KEY_KILL_WOLF, line);
			count = PlayerPrefs.GetInt(KEY_KILL_WOLF_COUNT) +  kill - value;
			PlayerPrefs.SetInt( KEY_KILL_WOLF_COUNT, count );
		}
		count = PlayerPrefs.GetInt(KEY_KILL_WOLF_COUNT);
		
		GameCenterBinding.reportAchievement(idAchievements.idKillWolf_100.ToString(), GetProcent( count, 100));
		// MAX_LEVELS is 250 here, which matches this tier's name.
		GameCenterBinding.reportAchievement(idAchievements.idKillWolf_250.ToString(), GetProcent( count, MAX_LEVELS));
		GameCenterBinding.reportAchievement(idAchievements.idKillWolf_500.ToString(), GetProcent( count, 500));
		
	}
#endregion	


#region Logic
	private static int GetProcent (int count, int target){
		// Divides as float and truncates toward zero, so 37 of 50 gives 74; results above 100 pass
		// through unchanged.
		return (int)((float)count / target * 100);
	}
	/// <summary>
	/// Each character is turned back into its level's record by subtracting '0'.
	/// </summary>
	private static int[] GetDecodeLine(string key){
		string line = PlayerPrefs.GetString( key );
		int[] values = new int[line.Length];
		for(int i = 0; i < values.Length; i++){
			// Records above 9 also survive the round trip, since GetLine stores '0' plus the
			// number as a char: 12 is stored as '<' and read back as 12.
			values[ i ] = line[i] - '0';
		}
		return values;
		
	}
	/// <summary>
	/// Builds 250 '0' characters, a zero record for every level.
	/// </summary>
	private static string DeffaultLine (){
		string line = string.Empty;
		for(int i = 0; i < MAX_LEVELS; i++){
			line += "0";
		}
		return line;
	}
	/// <summary>
	/// Replaces the character at the level index with '0' plus number, so the line keeps one
	/// character per level.
	/// </summary>
	private static string GetLine( string key, int level, int number){
		string line = PlayerPrefs.GetString(key);
		string text = string.Empty;
		// Builds a new string because C# strings are immutable; every other character is copied as
		// it is.
		for(int i = 0; i < line.Length; i++){
			if(level != i){
				text  += line[i];
			}else{
				text += (char)('0' + number);
			}
		}
		return text;
	}
#endregion
}
