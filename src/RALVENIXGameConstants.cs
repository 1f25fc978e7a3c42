using UnityEngine;

/// <summary>
/// Holds game-wide settings as static members, so no instance of this MonoBehaviour is needed to
/// read them. Plain static fields start from their initial values on every launch. The properties
/// are backed by PlayerPrefs, persist between launches, and save to disk on every set. Each
/// property uses its own key string, so two properties sharing a key would overwrite each other's
/// value.
/// </summary>
public class RALVENIXGameConstants : MonoBehaviour
{
    #region Variables Used for implementing IAP
    /// <summary>
    /// The store loaded '
    /// This flag is set to check if certain UI elements should be loaded or not , based on the availability of IAPs.
    /// If the IAPs are available in the future , this flag will be triggered and UI elements will be loaded accordingly.
    /// </summary> 
    public static bool isStoreLoaded = false;
    #endregion
    #region Strings Used

    /// <summary>
    /// The trailing underscore marks these as prefixes. When a suffix is appended, KEY_LEVELSCORE +
    /// 3 gives "levelscore_3". These are static fields, not readonly, so reassigning one changes
    /// the key for every later read and write.
    /// </summary>
    public static string KEY_ISLEVELUNLOCKED = "islevelunlocked_";
    public static string KEY_LEVELSCORE = "levelscore_";
    public static string KEY_LEVELSTARS = "levelstars_";
    public static string KEY_LEVELCHECK = "levelcheck_";
    public static string KEY_COINBALANCE = "coinbalance";

    public static string APPName = "Parking Frenzy 3D Academy";
    /// <summary>
    /// APPVersion is const, so its value is copied into each use at compile time. The other strings
    /// here are static fields that can be reassigned while the game runs.
    /// </summary>
    public const string APPVersion = "1.0";
    public static string PNSID = "102";

    public static string dynamicDataLink = "http://services.example/games/init?game_id=pf3d_android";
    public static string RateUsLink = "market://details?id=com.ralnovan.parkingfrenzy3d";
    #endregion
    #region MoPub Ad Unique IDs

    public static string mopubBannerPhoneID = "YOUR_MOPUB_BANNER_PHONE_ID";
    public static string mopubInterstitialPhoneID = "YOUR_MOPUB_INTERSTITIAL_PHONE_ID";
    public static string mopubExitAdPhoneID = "YOUR_MOPUB_EXIT_AD_PHONE_ID";

    public static string mopubBannerTabID = "YOUR_MOPUB_BANNER_TAB_ID";
    public static string mopubInterstitialTabID = "YOUR_MOPUB_INTERSTITIAL_TAB_ID";
    public static string mopubExitAdTabID = "YOUR_MOPUB_EXIT_AD_TAB_ID";

    #endregion
    #region Supersonic ads ID

    public static string SUPERSONIC_APPLICATION_KEY = "YOUR_SUPERSONIC_APPLICATION_KEY";
    public static string game_Id = "parking_frenzy3d_android"; 

    #endregion
    #region Product Names

    public static string IAP_PACK_1 = "com.ralnovan.pf3d.coinpack1";
    public static string IAP_PACK_2 = "com.ralnovan.pf3d.coinpack2";
    public static string IAP_PACK_3 = "com.ralnovan.pf3d.coinpack3";
    public static string IAP_Combo_MegaPack = "com.ralnovan.pf3d.combo";
    public static string IAP_Nissan_370z = "com.ralnovan.pf3d.nissan_370z";
    public static string IAP_Ford_Mustang_1969 = "com.ralnovan.pf3d.ford_mustang_1969";
    public static string IAP_Range_Rover = "com.ralnovan.pf3d.range_rover";
    public static string IAP_Zonvord_Wraith = "com.ralnovan.pf3d.zonvord_wraith";
    public static string IAP_Jeep_Wrangler_Rubicon = "com.ralnovan.pf3d.jeep_wrangler_rubicon";
    public static string IAP_Aston_Martin_DB5 = "com.ralnovan.pf3d.aston_martin_db5";
    public static string IAP_Chevrolet_Pick_Up = "com.ralnovan.pf3d.chevrolet_pick_up";
    public static string IAP_Nissan_GTR = "com.ralnovan.pf3d.nissan_gtr";
    public static string IAP_Audi_R8 = "com.ralnovan.pf3d.audi_r8";
    public static string IAP_Ferrari_458 = "com.ralnovan.pf3d.ferrari_458";
    public static string IAP_Hummer_H3 = "com.ralnovan.pf3d.hummer_h3";
    public static string IAP_Toyota_GT86 = "com.ralnovan.pf3d.toyota_gt86";
    public static string IAP_Dodge_Charger_Police = "com.ralnovan.pf3d.dodge_charger_police";
    public static string IAP_Lamborghini_Gallardo = "com.ralnovan.pf3d.lamborghini_gallardo";
    public static string IAP_Mercedes_AMG_SLS = "com.ralnovan.pf3d.mercedes_amg_sls";
    #endregion
    #region Google Play Achievement IDs

    public static string ACH_Safety_First = "YOUR_ACHIEVEMENT_ID_SAFETY_FIRST";
    public static string ACH_Quick_Learner = "YOUR_ACHIEVEMENT_ID_QUICK_LEARNER";
    public static string ACH_Pro_Driver = "YOUR_ACHIEVEMENT_ID_PRO_DRIVER";
    public static string ACH_Collector = "YOUR_ACHIEVEMENT_ID_COLLECTOR";
    public static string ACH_Mark_Of_Excellence = "YOUR_ACHIEVEMENT_ID_MARK_OF_EXCELLENCE";
    public static string ACH_City_Driver = "YOUR_ACHIEVEMENT_ID_CITY_DRIVER";
    public static string ACH_Owned_It = "YOUR_ACHIEVEMENT_ID_OWNED_IT";
    public static string ACH_Color_It = "YOUR_ACHIEVEMENT_ID_COLOR_IT";
    public static string ACH_License_Holder = "YOUR_ACHIEVEMENT_ID_LICENSE_HOLDER";

    public static string ACH_Starter_Moves = "YOUR_ACHIEVEMENT_ID_STARTER_MOVES";
    public static string ACH_Parking_Champ = "YOUR_ACHIEVEMENT_ID_PARKING_CHAMP";
    public static string ACH_Precision_Parker = "YOUR_ACHIEVEMENT_ID_PRECISION_PARKER";
    public static string ACH_The_City_Star = "YOUR_ACHIEVEMENT_ID_THE_CITY_STAR";
    public static string ACH_Perfect_Challenger = "YOUR_ACHIEVEMENT_ID_PERFECT_CHALLENGER";
    public static string ACH_City_Explorer = "YOUR_ACHIEVEMENT_ID_CITY_EXPLORER";
    public static string ACH_Open_The_Vault = "YOUR_ACHIEVEMENT_ID_OPEN_THE_VAULT";
    public static string ACH_The_Coin_Hero = "YOUR_ACHIEVEMENT_ID_THE_COIN_HERO";
    public static string ACH_Gold_Master = "YOUR_ACHIEVEMENT_ID_GOLD_MASTER";
    public static string ACH_Big_Spender = "YOUR_ACHIEVEMENT_ID_BIG_SPENDER";
    #endregion
    #region Game Modes

    /// <summary>
    /// Current instance of the Game State.
    /// </summary>
    public static GameStates gameState = GameStates.GAME_STATE_NONE;
    /// <summary>
    /// Current instance of the Game Mode.
    /// </summary>
    public static GameModePF gameModePF = GameModePF.GAME_MODE_NONE;

    #endregion
    #region Dynamic Values Variables

    /// <summary>
    /// The starteD firs t time.
    /// This flag is to confirm that if the game is opened for the first time , then dynamic data will not be loaded.
    /// If this flag is false, this implies that atleast one game session has been completed and dynamic data can be loaded from the next session onwards.
    /// </summary>
    public static bool startedFirstTime = true;
    /// <summary>
    /// Game flags to find out if the instance of the game is dynamic data has been obtained.
    /// If this variable is true, this implies that the downloaded dynamic data should be applied to the game.
    /// </summary>
    public static bool isLevelDynamicDataLoaded = false;
    /// <summary>
    /// Dynamic Data values will be stored here as PlayerPrefs.
    /// </summary>
    public static float dynamicVersionCityDriving
    {
        get
        {
            // Each getter returns its second argument only while nothing is saved under the key.
            // After the first write, the default no longer applies, even if it is later changed in
            // code. Floats keep single precision, so a version such as 1.1 read back here may not
            // equal the double literal 1.1.
            return PlayerPrefs.GetFloat("dynamicVersionCityDriving", 0.0f);
        }
        set
        {
            // Every setter in this class calls PlayerPrefs.Save(), which writes to disk. Assigning
            // any of these properties in per-frame code writes storage every frame.
            PlayerPrefs.SetFloat("dynamicVersionCityDriving", value);
            PlayerPrefs.Save();
        }
    }
    public static float dynamicVersionChallenge
    {
        get
        {
            return PlayerPrefs.GetFloat("dynamicVersionChallenge", 0.0f);
        }
        set
        {
            PlayerPrefs.SetFloat("dynamicVersionChallenge", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The total credits earned.
    /// For rewards from City Driving from Level 2 onwards.
    /// </summary>
    public static int TotalCreditsEarned
    {
        get
        {
            // A compound update such as TotalCreditsEarned += n reads, writes and saves in one
            // statement. PlayerPrefs ints are 32-bit. Under C#'s default unchecked arithmetic, a
            // sum past 2,147,483,647 wraps to a negative value and is saved that way.
            return PlayerPrefs.GetInt("TotalCreditsEarned", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalCreditsEarned", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Total credits consumed.
    /// For challenges only.
    /// </summary>
    public static int TotalCreditsUsed
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCreditsUsed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalCreditsUsed", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The city driving dynamic level data UR.
    /// Used to check which dynamic level data files need to be downloaded
    /// </summary>
    public static string CityDrivingDynamicLevelDataURL
    {
        get
        {
            // This URL is returned only until another one has been saved. After that, the stored
            // URL is used until it is overwritten or PlayerPrefs is cleared.
            return PlayerPrefs.GetString("CityDrivingDynamicLevelDataURL", "http://content.example/dynamic_values/pf3d/City_Driving_Level_Data_PF_3D_v_1_0.json");
        }
        set
        {
            PlayerPrefs.SetString("CityDrivingDynamicLevelDataURL", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The challenge dynamic level data UR.
    /// Used to check which dynamic level data files need to be downloaded for challenges
    /// </summary>
    public static string ChallengeDynamicLevelDataURL
    {
        get
        {
            // Same rule as the city driving URL: a saved value replaces this default.
            return PlayerPrefs.GetString("ChallengeDynamicLevelDataURL", "http://content.example/dynamic_values/pf3d/Challenge_Level_Data_PF_3D_v_1_0.json");
        }
        set
        {
            PlayerPrefs.SetString("ChallengeDynamicLevelDataURL", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 0 = off
    /// For displaying Ingame Banner
    /// </summary>
    public static int IsInGameBannerOn
    {
        get
        {
            // Stored as an int rather than a bool, and only 0 has a stated meaning. The default of
            // 0 keeps the banner off until a different value is saved.
            return PlayerPrefs.GetInt("IsInGameBannerOn", 0);
        }
        set
        {
            PlayerPrefs.SetInt("IsInGameBannerOn", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The interstitial timer.
    /// Wait time between in between interstitial ads , for App Launch Interstitials
    /// </summary>
    public static int InterstitialTimer
    {
        get
        {
            return PlayerPrefs.GetInt("InterstitialTimer", 60);
        }
        set
        {
            PlayerPrefs.SetInt("InterstitialTimer", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The coin pack_1.
    /// In-Game Coins given to player for IAP
    /// </summary>
    public static int CoinPack_1
    {
        get
        {
            // Defaults rise with the pack number: 10000, 25000 and 40000. Only CoinPack_3 covers
            // the highest default car price of 28000 on its own.
            return PlayerPrefs.GetInt("CoinPack_1", 10000);
        }
        set
        {
            PlayerPrefs.SetInt("CoinPack_1", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The coin pack_2.
    /// In-Game Coins given to player for IAP
    /// </summary>
    public static int CoinPack_2
    {
        get
        {
            return PlayerPrefs.GetInt("CoinPack_2", 25000);
        }
        set
        {
            PlayerPrefs.SetInt("CoinPack_2", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The coin pack_3
    /// In-Game Coins given to player for IAP
    /// </summary>
    public static int CoinPack_3
    {
        get
        {
            return PlayerPrefs.GetInt("CoinPack_3", 40000);
        }
        set
        {
            PlayerPrefs.SetInt("CoinPack_3", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The additional give away coins.
    /// </summary>
    public static int AdditionalGiveAwayCoins
    {
        get
        {
            return PlayerPrefs.GetInt("AdditionalGiveAwayCoins", 0);
        }
        set
        {
            PlayerPrefs.SetInt("AdditionalGiveAwayCoins", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Number of 1 Star Reward for City Driving
    /// </summary>
    public static int Star_1_CoinsReward
    {
        get
        {
            // Default star rewards step by 100: 100, 200 and 300. Each star count reads its own
            // key, so changing one does not move the others.
            return PlayerPrefs.GetInt("Star_1_CoinsReward", 100);
        }
        set
        {
            PlayerPrefs.SetInt("Star_1_CoinsReward", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Number of 2 Star Reward for City Driving 
    /// </summary>
    public static int Star_2_CoinsReward
    {
        get
        {
            return PlayerPrefs.GetInt("Star_2_CoinsReward", 200);
        }
        set
        {
            PlayerPrefs.SetInt("Star_2_CoinsReward", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Number of 3 Star Reward for City Driving
    /// </summary>
    public static int Star_3_CoinsReward
    {
        get
        {
            return PlayerPrefs.GetInt("Star_3_CoinsReward", 300);
        }
        set
        {
            PlayerPrefs.SetInt("Star_3_CoinsReward", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The traffic signals coins reward.
    /// Number of Rewarded Coins for not Passing a Traffic Signal in Challenges
    /// </summary>
    public static int TrafficSignalsCoinsReward
    {
        get
        {
            // Defaults pair a reward of 100 with a penalty of 10. Road signs and blinkers use the
            // same 100/10 pairing, while the seat belt reward is 250.
            return PlayerPrefs.GetInt("TrafficSignalsCoinsReward", 100);
        }
        set
        {
            PlayerPrefs.SetInt("TrafficSignalsCoinsReward", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The traffic signals coins penalty.
    /// Number of Rewarded Coins for Passing a Traffic Signal in Challenges
    /// </summary>
    public static int TrafficSignalsCoinsPenalty
    {
        get
        {
            return PlayerPrefs.GetInt("TrafficSignalsCoinsPenalty", 10);
        }
        set
        {
            PlayerPrefs.SetInt("TrafficSignalsCoinsPenalty", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The road signs coins reward.
    /// Number of Rewarded Coins for adhering to Speed Limits for Challenges
    /// </summary>
    public static int RoadSignsCoinsReward
    {
        get
        {
            return PlayerPrefs.GetInt("RoadSignsCoinsReward", 100);
        }
        set
        {
            PlayerPrefs.SetInt("RoadSignsCoinsReward", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The road signs coins penalty.
    /// Number of Rewarded Coins for Exceeding Speed Limits for Challenges
    /// </summary>
    public static int RoadSignsCoinsPenalty
    {
        get
        {
            return PlayerPrefs.GetInt("RoadSignsCoinsPenalty", 10);
        }
        set
        {
            PlayerPrefs.SetInt("RoadSignsCoinsPenalty", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The blinkers coins reward.
    /// Number of Rewarded Coins for Blinkers for Challenges
    /// </summary>
    public static int BlinkersCoinsReward
    {
        get
        {
            return PlayerPrefs.GetInt("BlinkersCoinsReward", 100);
        }
        set
        {
            PlayerPrefs.SetInt("BlinkersCoinsReward", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The blinkers coins penalty.
    /// Number of Rewarded Coins for not using Blinkers for Challenges
    /// </summary>
    public static int BlinkersCoinsPenalty
    {
        get
        {
            return PlayerPrefs.GetInt("BlinkersCoinsPenalty", 10);
        }
        set
        {
            PlayerPrefs.SetInt("BlinkersCoinsPenalty", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The put seat belt coins reward.
    /// Number of Rewarded Coins for Putting on Seat Belt for Challenges
    /// </summary>
    public static int PutSeatBeltCoinsReward
    {
        get
        {
            return PlayerPrefs.GetInt("PutSeatBeltCoinsReward", 250);
        }
        set
        {
            PlayerPrefs.SetInt("PutSeatBeltCoinsReward", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The put seat belt coins penalty.
    /// Number of Rewarded Coins for not Putting on Seat Belt for Challenges
    /// </summary>
    public static int PutSeatBeltCoinsPenalty
    {
        get
        {
            return PlayerPrefs.GetInt("PutSeatBeltCoinsPenalty", 10);
        }
        set
        {
            PlayerPrefs.SetInt("PutSeatBeltCoinsPenalty", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The reward video_ coins.
    /// </summary>
    public static int RewardVideo_Coins
    {
        get
        {
            return PlayerPrefs.GetInt("RewardVideo_Coins", 100);
        }
        set
        {
            PlayerPrefs.SetInt("RewardVideo_Coins", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The unlock free drive_ coins.
    /// </summary>
    public static int UnlockFreeDrive_Coins
    {
        get
        {
            return PlayerPrefs.GetInt("UnlockFreeDrive_Coins", 6000);
        }
        set
        {
            PlayerPrefs.SetInt("UnlockFreeDrive_Coins", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The unlock challenges_ coins.
    /// </summary>
    public static int UnlockChallenges_Coins
    {
        get
        {
            return PlayerPrefs.GetInt("UnlockChallenges_Coins", 4200);
        }
        set
        {
            PlayerPrefs.SetInt("UnlockChallenges_Coins", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The revive_ coins.
    /// </summary>
    public static int Revive_Coins
    {
        get
        {
            return PlayerPrefs.GetInt("Revive_Coins", 100);
        }
        set
        {
            PlayerPrefs.SetInt("Revive_Coins", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The free drive_ coin_ collection.
    /// </summary>
    public static int FreeDrive_Coin_Collection
    {
        get
        {
            return PlayerPrefs.GetInt("FreeDrive_Coin_Collection", 10);
        }
        set
        {
            PlayerPrefs.SetInt("FreeDrive_Coin_Collection", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The free drive_ coin_ spawn.
    /// </summary>
    public static int FreeDrive_Coin_Spawn
    {
        get
        {
            return PlayerPrefs.GetInt("FreeDrive_Coin_Spawn", 5);
        }
        set
        {
            PlayerPrefs.SetInt("FreeDrive_Coin_Spawn", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The free drive_ destruct_ time.
    /// </summary>
    public static int FreeDrive_Destruct_Time
    {
        get
        {
            return PlayerPrefs.GetInt("FreeDrive_Destruct_Time", 15);
        }
        set
        {
            PlayerPrefs.SetInt("FreeDrive_Destruct_Time", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The challenges timer
    /// </summary>
    public static int Challenges_Timer_Level_2
    {
        get
        {
            // Each timed challenge level has its own key and default. The defaults are not ordered
            // by level: Level_5 is 60 while Level_8 is 40, and Level_18 is the largest at 130.
            return PlayerPrefs.GetInt("Challenges_Timer_Level_2", 30);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_2", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_5
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_5", 60);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_5", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_8
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_8", 40);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_8", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_12
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_12", 90);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_12", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_15
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_15", 60);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_15", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_18
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_18", 130);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_18", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_22
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_22", 50);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_22", value);
            PlayerPrefs.Save();
        }
    }
    public static int Challenges_Timer_Level_24
    {
        get
        {
            return PlayerPrefs.GetInt("Challenges_Timer_Level_24", 50);
        }
        set
        {
            PlayerPrefs.SetInt("Challenges_Timer_Level_24", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The minimum speed for challenges
    /// </summary>
    public static int Minimum_Speed_Level_4
    {
        get
        {
            // Defaults rise with the level: 90, 110, 120, 130 and 140. Each level reads its own
            // key, so a saved value for one leaves the rest at their defaults.
            return PlayerPrefs.GetInt("Minimum_Speed_Level_4", 90);
        }
        set
        {
            PlayerPrefs.SetInt("Minimum_Speed_Level_4", value);
            PlayerPrefs.Save();
        }
    }
    public static int Minimum_Speed_Level_9
    {
        get
        {
            return PlayerPrefs.GetInt("Minimum_Speed_Level_9", 110);
        }
        set
        {
            PlayerPrefs.SetInt("Minimum_Speed_Level_9", value);
            PlayerPrefs.Save();
        }
    }
    public static int Minimum_Speed_Level_14
    {
        get
        {
            return PlayerPrefs.GetInt("Minimum_Speed_Level_14", 120);
        }
        set
        {
            PlayerPrefs.SetInt("Minimum_Speed_Level_14", value);
            PlayerPrefs.Save();
        }
    }
    public static int Minimum_Speed_Level_19
    {
        get
        {
            return PlayerPrefs.GetInt("Minimum_Speed_Level_19", 130);
        }
        set
        {
            PlayerPrefs.SetInt("Minimum_Speed_Level_19", value);
            PlayerPrefs.Save();
        }
    }
    public static int Minimum_Speed_Level_23
    {
        get
        {
            return PlayerPrefs.GetInt("Minimum_Speed_Level_23", 140);
        }
        set
        {
            PlayerPrefs.SetInt("Minimum_Speed_Level_23", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Interstitial Ad Variables
    /// <summary>
    /// For App Launch Interstitials
    /// This flag is set when an interstitial page is loaded into the game
    /// Behaviour : When set, game state is paused. When unset, game state is playing
    /// </summary>
    public static bool isInterstitialLoaded = false;
    /// <summary>
    /// For App Launch Interstitials
    /// This flag is set when interstitial has been completely loaded.
    /// behaviour : When set, start timer and check for interstitialLoaded flag to invoke app launch interstitial
    /// </summary>
    public static bool isInterstitialRequested = false;
    /// <summary>
    /// For App Launch Interstitials
    /// Current number of stars for Level Select
    /// </summary>
    public static int currentStarCount = 0;
    /// <summary>
    /// For In-Game Rewards
    /// For Resuming the Game After an Advertisement (Because Game State is changed when entering to a ad)
    /// </summary>
    public static bool isRewardFromStore = false;
    /// <summary>
    /// For In-Game Rewards
    /// To Store how many times a player as used the feature in a single session.
    /// </summary>
    public static int hintCounter = 0;

    /// <summary>
    /// For In-Game Rewards
    /// To Store how many times a player as used the feature in total ( Store in PlayerPrefs and increment every time the player watches an ad for coins )
    /// </summary>
    public static int NoOFAdsWatchedForCoins
    {
        get
        {
            // This total persists across launches and is kept apart from hintCounter, which is a
            // plain static that starts at 0 on every launch.
            return PlayerPrefs.GetInt("NoOFAdsWatchedForCoins", 0);
        }
        set
        {
            PlayerPrefs.SetInt("NoOFAdsWatchedForCoins", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Session Counter
    /// <summary>
    /// The game play counter.
    /// For Interstitials
    /// </summary>
    public static int GamePlayCounter
    {
        get
        {
            // Because the setter saves at once, an increment survives the app being closed or
            // killed later in the same session.
            return PlayerPrefs.GetInt("GamePlayCounter", 0);
        }
        set
        {
            PlayerPrefs.SetInt("GamePlayCounter", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The session counter.
    /// For Rate US
    /// </summary>
    public static int SessionCounter
    {
        get
        {
            return PlayerPrefs.GetInt("SessionCounter", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SessionCounter", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The store access counter.
    /// </summary>
    public static int StoreAccessCounter
    {
        get
        {
            return PlayerPrefs.GetInt("StoreAccessCounter", 0);
        }
        set
        {
            PlayerPrefs.SetInt("StoreAccessCounter", value);
            PlayerPrefs.Save();
        }
    }
#endregion

    #region PNS Variables

    public static bool isPNSURLOpened = false;
    #endregion

    #region Game States
    /// <summary>
    /// For Exit Game Popup
    /// To check if Exit Game Popup is on.
    /// </summary>
    public static bool isExitGamePopupActive;
    /// <summary>
    /// The level_win_lose.
    /// </summary>
    public static bool Level_win_lose = false;
    /// <summary>
    /// The default coin balance.
    /// </summary>
    public static int DefaultCoinBalance;
    /// <summary>
    /// The garage from level select.
    /// Garage is opened from Level Select via Side Panel
    /// </summary>
    public static bool GarageFromLevelSelect = false;
    /// <summary>
    /// The garage from level end.
    /// Garage is opened from Level Select, after clearing a level.
    /// </summary>
    public static bool GarageFromLevelEnd = false;
    /// <summary>
    /// The settings open.
    /// </summary>
    public static bool SettingsOpen = false;
    /// <summary>
    /// The has been asked to login.
    /// To check if player has been asked to login once
    /// </summary>
    public static bool HasBeenAskedToLogin = false;
    /// <summary>
    /// The is playing free drive.
    /// Current Game Mode which the player is using.
    /// Free Drive or City Driving
    /// </summary>
    public static bool isPlayingFreeDrive = false;
    /// <summary>
    /// The game over by pedestrian.
    /// Used in Challenges for Pedestrian
    /// </summary>
    public static bool gameOverByPedestrian = false;

    /// <summary>
    /// For Rewarded Ads for City Driving Challenges
    /// Check if Hint has been viewed once by a player
    /// </summary>
    public static bool isLevelRewarded = false;
    /// <summary>
    /// For Rewarded Ads for City Driving Levels
    /// Check if Hint has been viewed once by a player
    /// </summary>
    public static bool isChallengeRewarded = false;
    /// <summary>
    /// For Rewarded Ads for City Driving Levels
    /// Adding Amount of Coins to be rewarded
    /// </summary>
    public static int rewardedCoinsEarned = 0;
    /// <summary>
    /// For Rewarded Ads for City Driving Levels
    /// Bonus Coins Earned Text
    /// </summary>
    public static int bonusCoinsEarned = 0;
    #endregion

    #region Cars Available with IAP
    /// <summary>
    /// The cu rre nt car.
    /// </summary>
    public static string CurrentCar
    {
        get
        {
            // The default "Nissan_370z" names the car whose default coin price is 0, so a fresh
            // install starts with a car that costs nothing.
            return PlayerPrefs.GetString("CurrentCar", "Nissan_370z");
        }
        set
        {
            PlayerPrefs.SetString("CurrentCar", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The combo pu rch ased.
    /// </summary>
    public static bool ComboPurchased
    {
        get
        {
            return PlayerPrefsX.GetBool("ComboPurchased", false);
        }
        set
        {
            PlayerPrefsX.SetBool("ComboPurchased", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Challenges variables

    /// <summary>
    /// The ads watched.
    /// </summary>
    public static int NoOFAdsWatched
    {
        get
        {
            return PlayerPrefs.GetInt("NoOFAdsWatched", 0);
        }
        set
        {
            PlayerPrefs.SetInt("NoOFAdsWatched", value);
            PlayerPrefs.Save();
        }
    }

    #endregion

    #region UNLOCK ALL CARS
    /// <summary>
    /// The is car unlock pop up shown.
    /// </summary>
    public static bool[] isCarUnlockPopUpShown
    {
        get
        {
            // The false and 15 passed here are the fallback used when nothing is saved under this
            // key. Code that indexes the result must stay within that size on a fresh install.
            return PlayerPrefsX.GetBoolArray("isCarUnlockPopUpShown", false, 15);
        }
        set
        {
            PlayerPrefsX.SetBoolArray("isCarUnlockPopUpShown", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The last_ current_ index.
    /// </summary>
    public static int Last_Current_Index
    {
        get
        {
            return PlayerPrefs.GetInt("Last_Current_Index", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Last_Current_Index", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The car unlock blip.
    /// </summary>
    public static bool CarUnlockBlip
    {
        get
        {
            return PlayerPrefsX.GetBool("CarUnlockBlip", false);
        }
        set
        {
            PlayerPrefsX.SetBool("CarUnlockBlip", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The car unlock pop up number.
    /// </summary>
    public static int CarUnlockPopUpNumber
    {
        get
        {
            return PlayerPrefs.GetInt("CarUnlockPopUpNumber", 0);
        }
        set
        {
            PlayerPrefs.SetInt("CarUnlockPopUpNumber", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The unlock every car.
    /// </summary>
    public static bool UnlockEveryCar
    {
        get
        {
            // No default argument is passed here, unlike the other bool reads in this class, which
            // pass false explicitly. The value on a fresh install comes from PlayerPrefsX itself.
            return PlayerPrefsX.GetBool("UnlockEveryCar");
        }
        set
        {
            PlayerPrefsX.SetBool("UnlockEveryCar", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region COLOR PICKER

    /// <summary>
    /// The is color picker purchased.
    /// </summary>
    public static bool IsColorPickerPurchased
    {
        get
        {
            return PlayerPrefsX.GetBool("IsColorPickerPurchased", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsColorPickerPurchased", value);
            PlayerPrefs.Save();
        }
    }

    #endregion

    #region THE DRIVER
    /// <summary>
    /// The current character.
    /// </summary>
    public static string CurrentlyChosenCharacter
    {
        get
        {
            // No default is given, unlike CurrentCar, so a fresh install reads Unity's built-in
            // fallback for a missing string key rather than a named character.
            return PlayerPrefs.GetString("CurrentlyChosenCharacter");
        }
        set
        {
            PlayerPrefs.SetString("CurrentlyChosenCharacter", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Is Manual Transmission
    /// <summary>
    /// flag to check if player has opted for manual transmission
    /// </summary>
    public static bool IsManualTransmission
    {
        get
        {
            return PlayerPrefsX.GetBool("IsManualTransmission", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsManualTransmission", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region CARS Coin Prices
    /// <summary>
    /// Getter Setters for CARS Prices labels and IAP string
    /// </summary>
    #region PREMIUM CARS

    public static int Nissan_370z_coins
    {
        get
        {
            // Default 0 keeps the starting car named in CurrentCar free.
            return PlayerPrefs.GetInt("Nissan_370z_coins", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Nissan_370z_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Ford_Mustang_1969_coins
    {
        get
        {
            // The stored key is "Ford_Mustang_1969coins", with no underscore before "coins", so it
            // does not match the property name. Saved prices live under this exact string. Editing
            // it makes existing installs fall back to the default of 3500.
            return PlayerPrefs.GetInt("Ford_Mustang_1969coins", 3500);
        }
        set
        {
            // Must stay the same string as the getter's key, or a written price is never read
            // back.
            PlayerPrefs.SetInt("Ford_Mustang_1969coins", value);
            PlayerPrefs.Save();
        }
    }

    public static int Range_Rover_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Range_Rover_coins", 4000);
        }
        set
        {
            PlayerPrefs.SetInt("Range_Rover_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Zonvord_Wraith_coins
    {
        get
        {
            // The key is "Zonvord_Wraith", without the "_coins" suffix the other prices use. It is
            // separate from "Zonvord_Wraith_IAP", so the two values do not clash. Changing this
            // string drops any saved price and returns the default of 5000.
            return PlayerPrefs.GetInt("Zonvord_Wraith", 5000);
        }
        set
        {
            // Keep identical to the getter's key above.
            PlayerPrefs.SetInt("Zonvord_Wraith", value);
            PlayerPrefs.Save();
        }
    }
    public static int Jeep_Wrangler_Rubicon_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Jeep_Wrangler_Rubicon_coins", 5500);
        }
        set
        {
            PlayerPrefs.SetInt("Jeep_Wrangler_Rubicon_coins", value);
            PlayerPrefs.Save();
        }
    }

    public static int Aston_Martin_DB5_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Aston_Martin_DB5_coins", 6500);
        }
        set
        {
            PlayerPrefs.SetInt("Aston_Martin_DB5_coins", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Default coin prices rise steadily from 3500 up to 28000 for the Mercedes, with 9500 here.
    /// </summary>
    public static int Chevrolet_Pick_Up_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Chevrolet_Pick_Up_coins", 9500);
        }
        set
        {
            PlayerPrefs.SetInt("Chevrolet_Pick_Up_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Nissan_GTR_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Nissan_GTR_coins", 10500);
        }
        set
        {
            PlayerPrefs.SetInt("Nissan_GTR_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Audi_R8_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Audi_R8_coins", 12000);
        }
        set
        {
            PlayerPrefs.SetInt("Audi_R8_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Ferrari_458_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Ferrari_458_coins", 14500);
        }
        set
        {
            PlayerPrefs.SetInt("Ferrari_458_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Hummer_H3_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Hummer_H3_coins", 16500);
        }
        set
        {
            PlayerPrefs.SetInt("Hummer_H3_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Toyota_GT86_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Toyota_GT86_coins", 19000);
        }
        set
        {
            PlayerPrefs.SetInt("Toyota_GT86_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Dodge_Charger_Police_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Dodge_Charger_Police_coins", 24000);
        }
        set
        {
            PlayerPrefs.SetInt("Dodge_Charger_Police_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Lamborghini_Gallardo_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Lamborghini_Gallardo_coins", 26000);
        }
        set
        {
            PlayerPrefs.SetInt("Lamborghini_Gallardo_coins", value);
            PlayerPrefs.Save();
        }
    }
    public static int Mercedes_AMG_SLS_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Mercedes_AMG_SLS_coins", 28000);
        }
        set
        {
            PlayerPrefs.SetInt("Mercedes_AMG_SLS_coins", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #endregion
    #region Car IAP Rs. values
    public static string Lamborghini_Gallardo_IAP
    {
        get
        {
            // Prices are stored as display text with the currency sign included. Nothing here
            // parses them, so the string written is returned exactly as given.
            return PlayerPrefs.GetString("Lamborghini_Gallardo_IAP", "$ 1.99");
        }
        set
        {
            PlayerPrefs.SetString("Lamborghini_Gallardo_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Mercedes_AMG_SLS_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Mercedes_AMG_SLS_IAP", "$ 2.99");
        }
        set
        {
            PlayerPrefs.SetString("Mercedes_AMG_SLS_IAP", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Locked CARS IAP values
    public static string Zotye_E200_IAP
    {
        get
        {
            // Every locked-car price label defaults to "$ 0.99", and each one reads only its own
            // key.
            return PlayerPrefs.GetString("Zotye_E200_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Zotye_E200_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Ford_Mustang_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Ford_Mustang_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Ford_Mustang_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Zonvord_Wraith_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Zonvord_Wraith_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Zonvord_Wraith_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Jeep_Compass_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Jeep_Compass_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Jeep_Compass_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Dodge_Charger_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Dodge_Charger_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Dodge_Charger_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Mclaren_MP4_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Mclaren_MP4_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Mclaren_MP4_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Kahn_WB_12_Vengeance_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Kahn_WB_12_Vengeance_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Kahn_WB_12_Vengeance_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string GMC_Yukov_IAP
    {
        get
        {
            return PlayerPrefs.GetString("GMC_Yukov_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("GMC_Yukov_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Koenigsegg_Agera_R_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Koenigsegg_Agera_R_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Koenigsegg_Agera_R_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Raptor_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Raptor_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Raptor_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Bmw_M6_GT3_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Bmw_M6_GT3_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Bmw_M6_GT3_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Aston_Martin_DB11_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Aston_Martin_DB11_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Aston_Martin_DB11_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Ferrari_Enzo_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Ferrari_Enzo_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Ferrari_Enzo_IAP", value);
            PlayerPrefs.Save();
        }
    }
    #region NEW ADDED CARS
    public static string Jaguar_XJ_220_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Jaguar_XJ_220_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Jaguar_XJ_220_IAP", value);
            PlayerPrefs.Save();
        }
    }
    public static string Dodge_Charger_Police_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Dodge_Charger_Police_IAP", "$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Dodge_Charger_Police_IAP", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The colorsliderunlock_coins.
    /// </summary>
    public static int colorsliderunlock_coins
    {
        get
        {
            // The default of 5200 applies until a value is saved under this key.
            return PlayerPrefs.GetInt("colorsliderunlock_coins", 5200);
        }
        set
        {
            PlayerPrefs.SetInt("colorsliderunlock_coins", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #endregion
}
