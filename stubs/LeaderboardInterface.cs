// Stand-in for the GameCenter sign-in, which can't be had here: it only says that it was called.
using System;

public class LeaderboardInterface
{
    public static void LoginGameCenter()
    {
        Console.WriteLine("leaderboard: LoginGameCenter()");
    }
}
