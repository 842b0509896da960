/*
 * Caches four player settings in static fields. Init loads them from PlayerPrefs with defaults
 * (unlocked level 1, play 0, sound on, rate-me not shown), and SaveValues writes them back,
 * storing each bool as 1 or 0.
 */
using UnityEngine;

public static class PlayerInfo
{
  private const string CURRENT_PLAY_KEY = "CurrentPlay";
  private const string CURRENT_UNLOCKED_LEVEL_KEY = "CurrentUnlockedLevel";
  private const string SOUND_ON_KEY = "SoundOn";
  private const string RATE_ME_KEY = "RateMe";


	public static int currentPlay ;
	public static int currentUnlockedLevel = 1;
	public static bool soundOn = true;
	public static bool rateMeShown = false;

	public static void Init()
	{
    GetSavedValued();
	}

  private static void GetSavedValued()
  {
    currentUnlockedLevel = PlayerPrefs.GetInt(CURRENT_UNLOCKED_LEVEL_KEY, 1);  
    currentPlay = PlayerPrefs.GetInt(CURRENT_PLAY_KEY, 0);  

    // Only a stored 1 reads as true; any other value gives false.
    soundOn = PlayerPrefs.GetInt(SOUND_ON_KEY, 1) == 1 ? true : false;
    rateMeShown = PlayerPrefs.GetInt(RATE_ME_KEY, 0) == 1 ? true : false;
  }

	public static void SaveValues()
	{
    PlayerPrefs.SetInt(CURRENT_UNLOCKED_LEVEL_KEY, currentUnlockedLevel);
    PlayerPrefs.SetInt(CURRENT_PLAY_KEY, currentPlay);

		if(soundOn)
      PlayerPrefs.SetInt(SOUND_ON_KEY, 1);
		else
      PlayerPrefs.SetInt(SOUND_ON_KEY, 0);

		if(rateMeShown)
      PlayerPrefs.SetInt(RATE_ME_KEY, 1);
		else
      PlayerPrefs.SetInt(RATE_ME_KEY, 0);
	}
}
