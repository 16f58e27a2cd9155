/// <summary>
/// Game state shared by the scenes: the checkpoint code, the settings and the ad timing.
/// </summary>
public static class MyConst
{
	public static int nowLevel;

	public static bool flag70;

	public static bool isSound = true;

	public static bool isMusic = true;

	public static int donate_door;

	/// <summary>Saves between ads.</summary>
	public static int waitForAd = 3;

	/// <summary>The time before which no ad is shown.</summary>
	public static float adTime;

	/// <summary>Seconds between ads.</summary>
	public static float addForAd = 120f;

	public static float endTime;
}
