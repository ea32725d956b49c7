/*
 * Keeps two package-name constants and the ad, analytics and Chartboost identifiers as public
 * static members, readable without an instance.
 */
using UnityEngine;

public class AdsIds
{
    public const string game1 = "com.moto.traffic.race.hd3";
    public const string game2 = "com.hd.moto.speed.ride";

    /// <summary>
    /// Unlike the consts above, these static fields can be reassigned at runtime.
    /// </summary>
    public static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    public static string admobFullId = "YOUR_ADMOB_INTERSTITIAL_ID";

    public static string unityId = "YOUR_UNITY_ADS_GAME_ID";
    
    public static string googleAnalysisId = "YOUR_GOOGLE_ANALYTICS_ID";

    //chartBoost
    public static string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
    public static string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";
}
