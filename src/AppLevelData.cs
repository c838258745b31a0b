/*
 * Keeps game-wide values in one lazily created instance reached through Instance, next to static
 * PlayerPrefs key names and limits. Per-round counters grow through small setters, and ResetData
 * zeroes them together.
 */
using UnityEngine;

public class AppLevelData
{
	// data
	public static string FIRST_START_KEY = "firststart";
	public static string GAME_INDEX = "gameindex";
	public static string COINS_KEY = "coins";
    public static string PLAYER_EXISTS_KEY = "player_exists";
    public static string PLAYER_NAME_KEY = "player_name";
    public static string BEST_SCORE_KEY = "best_score";
    public static string GAME_BESTSCORE_KEY = "game_bestscore";
    public static string CASH_EARNED = "game_bestscore";
    public int OverAllTopScore;
	public static string HuntingAnimalSelected = "Stag";

    public static float Max_Missed_Fire = 5;
    public static float AnimalCount = 3;
    public static int Max_Levels = 9;
    // singleton instance
    private static AppLevelData instance;
    public bool VolumeOn = true;

	public float Killed;
	public int HeadShots;
	public int Accuracy;
	public int score;
	public int coins;
	public static float Missed;
	public int target = 13;
	public int timeDuration = 360;
	public bool ShotPlayed;
	public static int UnlockLevels;
	public Vector3 PlayerPos;
	
	private AppLevelData()
	{
	}
	
	/// <summary>
	/// The instance is created on first access, without locking. The private constructor makes this
	/// the only way to obtain one, and the static field keeps it for the whole run, across scene
	/// loads.
	/// </summary>
	public static AppLevelData Instance
	{
		get {
			if (instance == null)
			{
				instance = new AppLevelData();
			}
			return instance;
		}
	}
	
	public void IncreaseKilled()
	{
		this.Killed += 1;
	}
	
	public void IncreaseHeadShots()
	{
		this.HeadShots += 1;
	}
	
	public void AddScore(int value)
	{
		this.score += value;
	}
	
	public void AddCoins(int value)
	{
		this.coins += value;
	}
	
	public void SetTarget (int value)
	{
		this.target = value;
	}
	
	public void SetTimeDuration (int value)
	{
		this.timeDuration = value;
	}
	
	public void SetPlayerPos (Vector3 pos)
	{
		this.PlayerPos = pos;
	}
	
	/// <summary>
	/// Also clears the static Missed. target, timeDuration, ShotPlayed and PlayerPos keep their
	/// values.
	/// </summary>
	public void ResetData()
	{
		this.Killed = 0;
		this.HeadShots = 0;
		this.Accuracy = 0;
		this.score = 0;
		this.coins = 0;
		Missed = 0;
	}
}
