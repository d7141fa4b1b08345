/*
 * Holds the player's settings in a single scene instance, loads them from PlayerPrefs when enabled
 * and writes them back through SaveSetting. OnEnable first derives a fixed key into enter, then
 * calls LoadSetting. LoadSetting reads plain keys for volumes, controls and flags, and reads the
 * ad strings through GetSequreString. When nothing is saved, language and flag code are chosen
 * from the device's system language. SetSequreString and GetSequreString store a value
 * 3DES-encrypted and Base64-encoded under an MD5-derived key name, and they need the same key
 * bytes to round-trip.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class SettingData : MonoBehaviour
{
    public enum SocialLogin { None, Logout, Login }

    /// <summary>
    /// These fields are NonSerialized, so Inspector values never replace these defaults. The
    /// defaults match the fallbacks LoadSetting uses when a PlayerPrefs key is absent.
    /// </summary>
    [NonSerialized]
    public float musicVolume = 1f;
    [NonSerialized]
    public float effectVolume = 1f;
    [NonSerialized]
    public int fps = 60;
    [NonSerialized]
    public string controlType = "drag";
    [NonSerialized]
    public int tipEnable = 1;
    [NonSerialized]
    public int vSyncEnable = 1;
    [NonSerialized]
    public string language = "english";
    [NonSerialized]
    public float sensitive = 1f;
    [NonSerialized]
    public int controlSideType;
    [NonSerialized]
    public int socialLogin;
    [NonSerialized]
    public int facebookState;
    [NonSerialized]
    public int twitterState;

    /// <summary>
    /// The ad strings are serialized fields, but LoadSetting overwrites them from encrypted
    /// PlayerPrefs entries and leaves them empty when none are stored.
    /// </summary>
    public string lastShopInterstitalAd = string.Empty;
    public string lastFreeCoinVideoAd = string.Empty;
    public string lastFreeCoinVideoAd2 = string.Empty;
    public string lastShieldVideoAd = string.Empty;
    public string lastResurrectionVideoAd = string.Empty;
    
    [NonSerialized]
    public int tutorialStep = 0;
    [NonSerialized]
    public int primaryWeaponTipSeen;
    [NonSerialized]
    public int secondaryWeaponTipSeen;
    [NonSerialized]
    public string nationFlagCode = string.Empty;

    /// <summary>
    /// Set by the first Awake that passes the start check; any later copy destroys itself.
    /// </summary>
    public static SettingData Instance;

    public DCAction<string> OnSettingChange;
    
    /// <summary>
    /// Holds the 3DES key bytes made in OnEnable. The encrypted reads and writes in LoadSetting and
    /// SaveSetting need it set first.
    /// </summary>
    public byte[] enter;
    
    void Awake()
    {
		// Destroying here keeps a single instance. It also removes the object entirely when
		// StartFlag.isStart is false.
		if (Instance != null || StartFlag.isStart == false )
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
    }
    
    /// <summary>
    /// Maps ten system languages to three-letter codes; any other language, English included, gives
    /// "undefined". Used only when no code has been saved.
    /// </summary>
    string GetNationFlagCode()
    {
        string nationFlagCode = "undefined";
        switch (Application.systemLanguage)
        {
            case SystemLanguage.French:
            	nationFlagCode = "fra";
            	break;
            case SystemLanguage.Korean:
            	nationFlagCode = "kor";
            	break;
            case SystemLanguage.Portuguese:
            	nationFlagCode = "por";
            	break;
            case SystemLanguage.Indonesian:
            	nationFlagCode = "ina";
            	break;
            case SystemLanguage.German:
            	nationFlagCode = "ger";
            	break;
            case SystemLanguage.Japanese:
            	nationFlagCode = "jpn";
            	break;
            case SystemLanguage.Italian:
            	nationFlagCode = "ita";
            	break;
            case SystemLanguage.Vietnamese:
            	nationFlagCode = "vnm";
            	break;
            case SystemLanguage.Russian:
            	nationFlagCode = "rus";
            	break;
            case SystemLanguage.ChineseSimplified:
            	nationFlagCode = "chn";
            	break;
        }
        return nationFlagCode;
    }
    
    /// <summary>
    /// Picks a language name from the system language and defaults to "chinese" for any language
    /// not listed. A saved "language" pref always overrides the system choice.
    /// </summary>
    public static string GetLanCodeAtAppStart()
    {
        string ret = "chinese";
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                ret = "english";
                break;
            case SystemLanguage.French:
                ret = "french";
                break;
            case SystemLanguage.Korean:
                ret = "korean";
                break;
            case SystemLanguage.Portuguese:
                ret = "portuguese";
                break;
            case SystemLanguage.Indonesian:
                ret = "indonesia";
                break;
            case SystemLanguage.German:
                ret = "german";
                break;
            case SystemLanguage.Japanese:
                ret = "japanese";
                break;
            case SystemLanguage.Italian:
                ret = "Italy";
                break;
            case SystemLanguage.Russian:
                ret = "russian";
				break;
			case SystemLanguage.Arabic:
                ret = "arabic";
				break;
			case SystemLanguage.Spanish:
                ret = "spanish";
				break;
			case SystemLanguage.ChineseTraditional:
                ret = "chinese";
				break;
        }
        if (PlayerPrefs.HasKey("language") == true)
        {
            ret = PlayerPrefs.GetString("language");
        }
        return ret;
    }

    public void LoadSetting()
    {
        // Each value falls back to its field default when its key has never been saved. For
        // example, a fresh install reads musicVolume 1 and fps 60.
        musicVolume = (PlayerPrefs.HasKey("musicVolume") == false) ? 1f : PlayerPrefs.GetFloat("musicVolume");
        effectVolume = (PlayerPrefs.HasKey("effectVolume") == false) ? 1f : PlayerPrefs.GetFloat("effectVolume");
        fps = (PlayerPrefs.HasKey("fps") == false) ? 60 : PlayerPrefs.GetInt("fps");
        tipEnable = (PlayerPrefs.HasKey("tipEnable") == false) ? 1 : PlayerPrefs.GetInt("tipEnable");
        vSyncEnable = (PlayerPrefs.HasKey("vSyncEnable") == false) ? 1 : PlayerPrefs.GetInt("vSyncEnable");
        controlType = (PlayerPrefs.HasKey("controlType") == false) ? "drag" : PlayerPrefs.GetString("controlType");
        language = GetLanCodeAtAppStart();
        sensitive = (PlayerPrefs.HasKey("sensitive") == false) ? 1f : PlayerPrefs.GetFloat("sensitive");
        socialLogin = (PlayerPrefs.HasKey("socialLogin") == false) ? 0 : PlayerPrefs.GetInt("socialLogin");
        controlSideType = (PlayerPrefs.HasKey("controlSideType") == false) ? 0 : PlayerPrefs.GetInt("controlSideType");
        facebookState = (PlayerPrefs.HasKey("facebookState") == false) ? 0 : PlayerPrefs.GetInt("facebookState");
        twitterState = (PlayerPrefs.HasKey("twitterState") == false) ? 0 : PlayerPrefs.GetInt("twitterState");
        // These calls need enter to hold the key already; a missing entry gives an empty string.
        lastShopInterstitalAd = GetSequreString("lastShopInterstitalAd", enter);
        lastFreeCoinVideoAd = GetSequreString("lastFreeCoinVideoAd", enter);
        lastFreeCoinVideoAd2 = GetSequreString("lastFreeCoinVideoAd2", enter);
        lastShieldVideoAd = GetSequreString("lastShieldVideoAd", enter);
        lastResurrectionVideoAd = GetSequreString("lastResurrectionVideoAd", enter);
        tutorialStep = (PlayerPrefs.HasKey("tutorialStep") == false) ? 0 : PlayerPrefs.GetInt("tutorialStep");
		primaryWeaponTipSeen = (PlayerPrefs.HasKey("primaryWeaponTipSeen") == false) ? 0 : PlayerPrefs.GetInt("primaryWeaponTipSeen");
		secondaryWeaponTipSeen = (PlayerPrefs.HasKey("secondaryWeaponTipSeen") == false) ? 0 : PlayerPrefs.GetInt("secondaryWeaponTipSeen");

		// Once SaveSetting has stored nationFlagCode, later loads use the saved value instead of
		// the system language.
		nationFlagCode = (PlayerPrefs.HasKey("nationFlagCode") == false) ? GetNationFlagCode() : PlayerPrefs.GetString("nationFlagCode");

		// Sensitivity below 0.5 is raised to 0.5, so a saved 0.2 loads as 0.5. There is no upper
		// limit.
		if( sensitive < 0.5f )		{	sensitive = 0.5f;	}
		
		Localization.language	= language;
        
		// Applies fixed values here: a vSync count of 1 and a 30 fps target.
		QualitySettings.vSyncCount		= 1;
		Application.targetFrameRate		= 30;    
        
		// Music volume is all or nothing: any non-zero saved volume, such as 0.3, plays at 1, and
		// 0 mutes.
		MusicManager.setVolume(musicVolume != 0f ? 1f : 0f, 0f);
		Application.runInBackground = false;
    }

    /// <summary>
    /// Writes every field under the same keys LoadSetting reads. The ad strings are encrypted with
    /// enter before they are stored.
    /// </summary>
    public void SaveSetting()
    {
        PlayerPrefs.SetFloat("musicVolume", musicVolume);
        PlayerPrefs.SetFloat("effectVolume", effectVolume);
        PlayerPrefs.SetInt("fps", fps);
        PlayerPrefs.SetInt("tipEnable", tipEnable);
        PlayerPrefs.SetInt("vSyncEnable", vSyncEnable);
        PlayerPrefs.SetString("controlType", controlType);
        PlayerPrefs.SetString("language", language);
        PlayerPrefs.SetFloat("sensitive", sensitive);
        PlayerPrefs.SetInt("socialLogin", socialLogin);
        PlayerPrefs.SetInt("controlSideType", controlSideType);
        PlayerPrefs.SetInt("facebookState", facebookState);
        PlayerPrefs.SetInt("twitterState", twitterState);
        SetSequreString("lastShopInterstitalAd", lastShopInterstitalAd, enter);
        SetSequreString("lastFreeCoinVideoAd", lastFreeCoinVideoAd, enter);
        SetSequreString("lastFreeCoinVideoAd2", lastFreeCoinVideoAd2, enter);
        SetSequreString("lastShieldVideoAd", lastShieldVideoAd, enter);
        SetSequreString("lastResurrectionVideoAd", lastResurrectionVideoAd, enter);
        PlayerPrefs.SetInt("tutorialStep", tutorialStep);
        PlayerPrefs.SetInt("primaryWeaponTipSeen", primaryWeaponTipSeen);
        PlayerPrefs.SetInt("secondaryWeaponTipSeen", secondaryWeaponTipSeen);
        PlayerPrefs.SetString("nationFlagCode", nationFlagCode);
    }

    /// <summary>
    /// Builds a ten-character seed, hashes it into enter, then loads settings. The key has to exist
    /// before LoadSetting decrypts anything.
    /// </summary>
    private void OnEnable()
    {
    	string seedKey = string.Empty;
    	
    	for( int i = 0; i < 10; ++i )
    	{
    		// The same formula runs on every launch, so the derived key never changes and stored
    		// values stay decryptable.
    		seedKey += System.Convert.ToString( (char)(97 + i * 17 % 26) );
    	}

    	enter = GetSecretKey( seedKey );
        LoadSetting();
	}
    
    /// <summary>
    /// Reads and writes PlayerPrefs directly on each access, outside LoadSetting and SaveSetting,
    /// and defaults to 0.
    /// </summary>
    public int IsReview
    {
        get { return PlayerPrefs.GetInt("IsReview", 0); }
        set { PlayerPrefs.SetInt("IsReview", value); }
    }
    
    /// <summary>
    /// Returns the 16-byte MD5 digest of the seed's UTF-8 bytes, a length TripleDES accepts as a
    /// key.
    /// </summary>
    public byte[] GetSecretKey( string seedKey )
    {
		System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] secret = md5.ComputeHash( System.Text.Encoding.UTF8.GetBytes(seedKey) );
		return secret;
    }
    
    public static void SetSequreString(string _key, string _value, byte[] _secret)
    {
		// The PlayerPrefs key is the MD5 of the name, decoded as UTF-8 text, so the plain name is
		// never the stored key. GetSequreString derives the key the same way.
		MD5 md5 = MD5.Create();
		byte[] md5Data = md5.ComputeHash( System.Text.Encoding.UTF8.GetBytes(_key) );
		string hashKey = System.Text.Encoding.UTF8.GetString(md5Data);

        byte[] data = System.Text.Encoding.UTF8.GetBytes(_value);
 
        // Uses ECB mode with the provider's default padding. Both methods must use the same key
        // and mode for values to round-trip.
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        des.Key = _secret;
        des.Mode = System.Security.Cryptography.CipherMode.ECB;
 
        ICryptoTransform desEncrypt = des.CreateEncryptor();
        byte[] dataByte = desEncrypt.TransformFinalBlock(data, 0, data.Length);
 
        // Base64 turns the cipher bytes into text that can be stored as a PlayerPrefs string.
        string encryptString = Convert.ToBase64String(dataByte);
        PlayerPrefs.SetString(hashKey, encryptString);
    }
 
    public static string GetSequreString(string _key, byte[] _secret)
    {
		MD5 md5 = MD5.Create();
		byte[] md5Data = md5.ComputeHash( System.Text.Encoding.UTF8.GetBytes(_key) );
		string hashKey = System.Text.Encoding.UTF8.GetString(md5Data);
		
        // An absent entry gives an empty string rather than an error.
        if (PlayerPrefs.HasKey(hashKey) == false)
        {
        	return string.Empty;
        }
        string strValue = PlayerPrefs.GetString(hashKey);
 
        // Reverses SetSequreString: Base64-decode, then 3DES ECB decrypt with the same key, then
        // UTF-8 decode.
        byte[] dataByte = Convert.FromBase64String(strValue);
 
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        des.Key = _secret;
        des.Mode = System.Security.Cryptography.CipherMode.ECB;
        ICryptoTransform desDecrypt = des.CreateDecryptor();
 
        byte[] descryptMessage = desDecrypt.TransformFinalBlock(dataByte, 0, dataByte.Length);
        return System.Text.Encoding.UTF8.GetString(descryptMessage);
    }
}
