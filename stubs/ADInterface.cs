// Stand-in for the ad SDK, which can't be had here: no ad is shown, each call is printed, and
// what is loaded is what the host says (its command `ads`), nothing by default.
using System;

public class ADInterface
{
    /// <summary>"video", "native" or "none".</summary>
    public static string loaded = "none";

    static bool Print(string call, bool answer)
    {
        Console.WriteLine("ad: " + call);
        return answer;
    }

    public static bool VideoADIsReady() { return Print("VideoADIsReady()", loaded == "video"); }
    public static bool IsNativeADLoaded(string place) { return Print("IsNativeADLoaded(" + place + ")", loaded == "native"); }
    public static void ShowVideoAD() { Print("ShowVideoAD()", false); }
    public static void ShowPauseNativeAD() { Print("ShowPauseNativeAD()", false); }
    public static void ShowGameOverNativeAD() { Print("ShowGameOverNativeAD()", false); }
    public static void ShowInterstitialNow(string place) { Print("ShowInterstitialNow(" + place + ")", false); }
}
