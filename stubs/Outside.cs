// Stand-ins for the outside pieces that the game calls: an image effect from an asset store, and the
// ad service. Neither draws or shows anything.
using System;

/// <summary>Stand-in for the asset-store glow effect: a Behaviour whose enabled is all the game uses.</summary>
public class CameraFilterPack_Glow_Glow : UnityEngine.Behaviour
{
}

/// <summary>Stand-in for the ad service: shows nothing; records and prints that an ad was asked for.</summary>
public class MyAdsScr
{
    public static MyAdsScr instance = new MyAdsScr();

    public int asked;

    public void showAd()
    {
        asked++;
        Console.WriteLine("ad asked for");
    }
}
