// Stand-in for the Heyzap ads SDK: Fetch loads one ad at once, Show prints it and uses it up.
using System;

namespace Heyzap;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;
    public static void Start(string publisherId, int options) { }
}

public class HZFetchedAd<T>
{
    static bool loaded;
    public static void Fetch() => loaded = true;
    public static bool IsAvailable() => loaded;
    public static void Show() { loaded = false; Console.WriteLine(typeof(T).Name + " shown"); }
}
public class HZVideoAd : HZFetchedAd<HZVideoAd> { }
public class HZIncentivizedAd : HZFetchedAd<HZIncentivizedAd> { }
public static class HZInterstitialAd { public static void Show() => Console.WriteLine("HZInterstitialAd shown"); }
