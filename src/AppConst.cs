/*
 * Holds static settings shared across the game: resource folder prefixes for windows, missions,
 * texts and sounds, store links, ad network ids, and two mutable flags for the ad purchase and
 * sound state. Every other value is readonly.
 */
using UnityEngine;

public class AppConst : MonoBehaviour
{
    public static readonly string WindowPath = "Prefabs/Windows/";
    public static readonly string MissionPath = "Prefabs/Missions/";
    public static readonly string TextsPath = "Texts/";
    public static readonly string SoundPath = "Sounds/";
    public static readonly int NormalAdCd = 180;
    /// <summary>
    /// These two flags are the only static fields here that other code can change at runtime.
    /// </summary>
    public static bool IsBuyAd = false;
    public static bool IsOpenSound = true;
    public static readonly string LikeUrl = "https://play.google.com/store/apps/details?id=com.norvario.room11.ggplay";
    public static string MoreGameUrl = "https://play.google.com/store/apps/developer?id=NorvaRio";
    public static readonly string UnityAdId = "UNITY_AD_ID";
    public static readonly string MobBannerId = string.Empty;
    public static readonly string MobInterstitialId = "ADMOB_INTERSTITIAL_ID";
    public static readonly string MobRewardId = "ADMOB_REWARD_ID";
    public static readonly string VungleId = "VUNGLE_APP_ID";
    public static readonly string[] VungleAdIds = { "VUNGLE_DEFAULT_PLACEMENT_ID", "VUNGLE_REWARD_PLACEMENT_ID" };
}
