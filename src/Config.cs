/*
 * Static fields hold what scenes share, so they survive LoadLevel, which clears only objects.
 * ThreePointShoot sets the status, screen and round modes and the game-over flag. Game-over
 * screens append finished Toulanji games to the list that the host's status reads.
 */
using System.Collections.Generic;

/// <summary>
/// Settings and state shared by every scene.
/// </summary>
public class Config
{
    public static string Language;
    /// <summary>
    /// 战绩
    /// </summary>
    public static List<ToulanjiModel> toulanjiList = new List<ToulanjiModel>();
    public static GameStatusMode CurGameStatusMode;
    public static ScreenMode CurScreenMode;
    public static RoundMode CurRoundMode;
    public static int level;
    public static bool isGameOver;
    public static bool isShowVideo;
    public static bool isPauseAds;
    public static bool isContinue;
    public static int pauseAdTimes;
    public static int gameOverTimes;
    public static int reviewTimes;
}
