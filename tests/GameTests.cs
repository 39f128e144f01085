/*
 * Drives the built game from outside by launching Example.dll on a named scene, piping text
 * commands to its standard input and reading back what it prints. The output is cut into one piece
 * per command, each piece ending at a status line that begins with "t=". Each test then checks the
 * text of particular pieces. The pieces line up with the commands by index, so r[i] is what
 * command i printed.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as a user drives it: the host started on a scene, fed commands, its output read back.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A press at y=200 dragged up to y=400 and released there: a swipe that the swipe test shows
    /// is counted as a shot.
    /// </summary>
    static readonly string[] Throw = { "press 240 200", "drag 240 400", "release 240 400" };

    /// <summary>What each command printed, its status line last.</summary>
    static string[] Run(string scene, params string[] commands)
    {
        // Both streams are redirected, so the host gets only these commands and its printed text
        // is captured.
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // The game is loaded from the test output directory, with the scene name as its only
        // argument.
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        start.ArgumentList.Add(scene);
        using Process host = Process.Start(start);
        // All commands are sent in one write, each ending in a newline, and the input is then
        // closed so the host reaches end of input after the last one.
        host.StandardInput.Write(string.Join("\n", commands) + "\n");
        host.StandardInput.Close();
        // Reading all output before WaitForExit keeps the host from blocking on a full output
        // pipe.
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        // The lookbehind splits just after each line that starts with "t=", so every piece ends
        // with its status line, and the last piece holds whatever follows the final one.
        string[] printed = Regex.Split(output, @"(?<=^t=.*\n)", RegexOptions.Multiline);
        // There is one piece per command plus that trailing one, so an extra or missing status
        // line fails here before any index is read.
        Assert.Equal(commands.Length + 1, printed.Length);
        return printed;
    }

    [Fact]
    public void HomePageReadsTheHistory()
    {
        string[] r = Run("HomePage", "pref ScoreHistory a,3,0.5,4##b,2,1,6#", "load HomePage", "wait 0.1", "pref ScoreHistory c,1", "load HomePage", "wait 0.1");
        Assert.Contains("history=2 best=6", r[2]);
        // The malformed history value produces an error and leaves the earlier count and best
        // unchanged.
        Assert.Contains("error: ", r[5]);
        Assert.Contains("history=2 best=6", r[5]);
    }

    [Fact]
    public void ArcadeRoundStartsAfterReadyAndGo()
    {
        string[] r = Run("Toulanji", "wait 1", "wait 1");
        Assert.Contains("status=None level=1 second=60", r[0]);
        Assert.Contains("ready:Ready", r[0]);
        Assert.Contains("status=Play level=1 second=59", r[1]);
        Assert.DoesNotContain("ready:", r[1]);
    }

    [Fact]
    public void SwipeThrowsOnlyAnUpwardSwipeInTheBand()
    {
        // Pieces: 3 is the show after a press below the band, 5 is a short 20-pixel swipe, 8 is
        // the standard throw, and 13 is a slow swipe held for a second.
        string[] r = Run("Toulanji", ["wait 2", "press 240 100", "release 240 100", "show ball", "press 240 200", "release 240 220", .. Throw, "show ball",
            "press 240 200", "drag 240 600", "wait 1", "release 240 600", "show ball"]);
        Assert.Contains("ball: none", r[3]);
        Assert.Contains("shots=0", r[5]);
        Assert.Contains("shots=1", r[8]);
        Assert.Contains("velocity=(0.000, 4.800, 2.604)", r[9]);
        Assert.Contains("shots=1", r[13]);
        Assert.Contains("velocity=(0.000, 0.100, 0.100)", r[14]);
        // Sound is not enabled here, so no sound lines appear; the next test sets "pref Sound 1".
        Assert.DoesNotContain("sound:", string.Concat(r));
    }

    [Fact]
    public void BasketScoresTwoOnceAThrow()
    {
        // Two "Into" hits on one throw score only once (2, then still 2), and the second throw
        // brings the score to 4 over 2 shots.
        string[] r = Run("Toulanji", ["pref Sound 1", "wait 2", .. Throw, "hit Into", "hit Into", "hit lanhuan", .. Throw, "hit Into"]);
        Assert.Contains("sound: lanwang", r[5]);
        Assert.Contains("score=2", r[5]);
        Assert.Contains("score=2", r[6]);
        Assert.Contains("sound: lanhuan", r[7]);
        Assert.Contains("score=4 shots=2", r[11]);
    }

    [Fact]
    public void TargetMetAtTimeUpGoesToTheNextLevel()
    {
        List<string> commands = ["wait 2"];
        // Twenty scored throws at 2 points each give 40, which is the level-1 target shown by the
        // HUD test.
        for (int i = 0; i < 20; i++) commands.AddRange([.. Throw, "hit Into"]);
        string[] r = Run("Toulanji", [.. commands, "wait 64", "show lanwang"]);
        // r[^3] is the "wait 64" output and r[^2] is "show lanwang", because r[^1] is the trailing
        // piece.
        Assert.Contains("status=Play level=2 second=43 score=40", r[^3]);
        Assert.Contains("target:190 level:Level-2", r[^3]);
        Assert.DoesNotContain("position=(0.000,", r[^2]);
    }

    [Fact]
    public void VideoAtTimeUpOffersToContinue()
    {
        // The sequence runs time up, accept the offer, a refused video, an accepted video, the
        // second offer at time up, and then exit to game over.
        string[] r = Run("Toulanji", "ads video", "wait 63", "click OK", "video NO", "video OK", "wait 1", "wait 47", "click Exit", "wait 2.5");
        Assert.Contains("ContinueUI:Continue?", r[1]);
        Assert.Contains("ad: ShowVideoAD()", r[2]);
        Assert.Contains("status=None", r[3]);
        Assert.Contains("ContinueUI:Continue?", r[3]);
        Assert.Contains("status=Play level=1 second=44", r[5]);
        Assert.DoesNotContain("ContinueUI", r[5]);
        Assert.Contains("ContinueUI:Continue?", r[6]);
        Assert.Contains("status=GameOver", r[8]);
        Assert.Contains("gameOver:Game over", r[8]);
    }

    [Fact]
    public void GameOverShowsAndSavesTheGameOnce()
    {
        string[] r = Run("HomePage", ["pref ScoreHistory x,1,0,6#", "load HomePage", "wait 0.1", "load Toulanji", "wait 2", .. Throw, "hit Into", .. Throw,
            "wait 63", "wait 5", "load HomePage", "wait 0.1"]);
        // r[^5] is the "wait 63" output: one scored throw out of two gives a ratio of 0.5, and the
        // high stays at the stored 6.
        Assert.Contains("status=GameOver level=1 second=0 score=2 shots=2 history=2 best=6 | gameOver:Game over gameOverScore:2 gameOverShots:2 gameOverRatio:0.5 gameOverHigh:6", r[^5]);
        Assert.Single(Regex.Matches(string.Concat(r), "ShowInterstitialNow"));
        Assert.DoesNotContain("error:", string.Concat(r));
        Assert.Contains("history=4 best=6", r[^2]);
    }

    [Fact]
    public void HudShowsTheRoundAndTheLastTenSecondsInRed()
    {
        string[] r = Run("Toulanji", "wait 2", "show time", "wait 50", "show time");
        Assert.Contains("| score:0 time:59 target:40 level:Level-1", r[0]);
        Assert.Contains("color=RGBA(1, 1, 1, 1)", r[1]);
        // The trailing space keeps this from matching a longer number that starts with 9.
        Assert.Contains("time:9 ", r[2]);
        Assert.Contains("color=RGBA(1, 0, 0, 1)", r[3]);
    }

    [Fact]
    public void PauseByButtonOrBackKey()
    {
        // A pause click before play begins leaves the status at None, while Escape during play
        // pauses.
        string[] r = Run("Toulanji", "wait 1", "click ToulanjiPause", "wait 1", "key Escape", "click ToulanjiPause", "wait 0.5");
        Assert.Contains("status=None", r[1]);
        Assert.Contains("status=Play", r[3]);
        Assert.Contains("status=Pause", r[4]);
        Assert.Contains("pause:Paused", r[4]);
        Assert.Contains("ad: ShowInterstitialNow(pause)", r[5]);
        r = Run("Toulanji", "ads native", "wait 2", "key Backspace");
        Assert.Contains("ad: ShowPauseNativeAD()", r[2]);
        Assert.Contains("status=Pause", r[2]);
        Assert.Contains("pauseNativeAD:Paused, native ad", r[2]);
    }

    [Fact]
    public void RimWobblesAfterAHit()
    {
        string[] r = Run("Toulanji", ["wait 2", .. Throw, "hit lanhuan", "wait 0.1", "show lanhuan", "wait 0.5", "show lanhuan"]);
        Assert.DoesNotContain("rotation=(0.000, 0.000, 0.000)", r[6]);
        Assert.Contains("rotation=(0.000, 0.000, 0.000)", r[8]);
    }

    [Fact]
    public void ThreePointRoundEndsAfterTheLastSpot()
    {
        // The fifth Skip ends the round; NextBtn restarts it at the first spot, and a Skip while
        // paused leaves the camera where it was.
        string[] r = Run("ThreePoint", "wait 0.1", "click Skip", "show MainCamera", "click Skip", "click Skip", "click Skip", "click Skip",
            "click NextBtn", "wait 0.5", "show MainCamera", "click Pause", "click Skip", "show MainCamera");
        Assert.Contains("position=(-0.800, 1.000, -1.200)", r[2]);
        Assert.Contains("status=Play", r[5]);
        Assert.Contains("status=GameOver", r[6]);
        Assert.Contains("| threePointGameOver:Round over", r[6]);
        Assert.Contains("status=Play", r[8]);
        Assert.DoesNotContain("threePointGameOver", r[8]);
        Assert.Contains("position=(-1.500, 1.000, -0.500)", r[9]);
        Assert.Contains("status=Pause", r[10]);
        Assert.Contains("position=(-1.500, 1.000, -0.500)", r[12]);
        r = Run("ThreePoint", "wait 0.1", "click Skip", "click Skip", "click Skip", "click Skip", "click Skip", "click ExitBtn", "show Cover");
        Assert.Contains("Cover: active=True", r[7]);
    }

    [Fact]
    public void ResumeRaisesTheFullScreenFlagForThreeSeconds()
    {
        string[] r = Run("Toulanji", "wait 1", "pause", "resume", "wait 1", "resume", "wait 2.1");
        Assert.Contains("isShowFullAds==>True", r[5]);
        // Across the run the flag line appears once, in the final wait after the second resume.
        Assert.Single(Regex.Matches(string.Concat(r), "isShowFullAds==>True"));
    }
}
