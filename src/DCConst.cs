/*
 * Shared settings: the data folder, file extension and encryption keys, play timings, reward
 * amounts, ad intervals and stage and match limits.
 */
using UnityEngine;

/// <summary>
/// Every member is const, so its value is copied into each reading method at compile time, and a
/// change needs those callers rebuilt.
/// </summary>
public class DCConst  {
	/// <summary>
	/// A relative folder that ends in a slash, so a file name can follow it directly.
	/// </summary>
	public const string resourceFileDataPath = "data/"; 

	public const string encryptKey1 = "<ENCRYPT_KEY_1>";
	public const string encryptKey2 = "<ENCRYPT_KEY_2>";
	public const string fileExtString = ".bytes";
	
	public const int resourceLifeCount = 2;

	public const int dataVer = 0;
	public const int maxAttendance = 7;
	
 	public const float ratePopTime = 300f;
	public const float soundDisableTime = 0.5f;
	public const float loadingTime = 0.5f;
	
	public const float defaultAirgunTime = 5f;
	public const float defaultAirPistolView = 3.5f;
	
	public const string email = "-";
	public const string emailSubject = "-";
	public const string emailBody = "contents : ";
	
	public const int rewardTime = 3;
	
	public const string reviewURL = "https://play.google.com/store/apps/details?id=kr.co.lanvomex.shootingchamp";

	public const float vsBattleIntervalSec = 7f;

	public const float airTargetSize = 1.5f;

	public const int randomBattleIntervalMin = 10;
	public const int freeAdBucksIntervalMin = 2;
	public const int freeAdBucksReward = 5;

	public const int interstitialInterval = 3;

	public const float airRiflePerfectShot = 10.5f;

	public const int matchSize = 10;

	public const int rewardForQualifyPass = 50;
	public const int finalStageLimitStar = 10;

	public const int bonusGameDefaultHeart = 3;
	public const float bonusFullTime = 30.0f;

	public const int maxStageInSeason = 100;

	public const int attendanceGiftBucks = 10;

	public const int itemAdFreeUseCount = 1;
}
