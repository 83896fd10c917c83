// Stand-in for the Adunion4Unity ad SDK: each call prints one line naming itself and its point. No ad is
// shown and nothing is linked.
using System;

public class Adunion4Unity
{
    public static readonly Adunion4Unity Instance = new Adunion4Unity();

    public void showInterstitialAd(string point) { Console.WriteLine("ad: showInterstitialAd " + point); }

    public void linkTo(string point) { Console.WriteLine("ad: linkTo " + point); }

    public void closeBannerAd() { Console.WriteLine("ad: closeBannerAd"); }
}
