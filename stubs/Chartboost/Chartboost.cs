// Stand-in for the Chartboost ad SDK on Android: ad services are not rebuilt. Each call prints what it
// was asked and shows no ad.
using System;

public class CBLocation
{
    public static readonly CBLocation Default = new CBLocation("Default");

    readonly string _name;

    CBLocation(string name) { _name = name; }

    public override string ToString() { return _name; }
}

public static class ChartboostAndroid
{
    public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
    {
        Console.WriteLine("Chartboost: init " + appId);
    }

    public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost: cacheInterstitial " + location); }

    public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost: showInterstitial " + location); }
}
