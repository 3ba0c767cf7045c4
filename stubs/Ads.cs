// Stand-ins for the ad services, which can't be had here: each writes one line of what it was asked, and shows no ad.
using UnityEngine;

public static class AdSettings
{
	public static void ShowBanner () => Debug.Log ("AdSettings: show banner");
}

public static class MyChartboost
{
	public static void ShowRewardedVideo () => Debug.Log ("MyChartboost: show rewarded video");
}
