// Stand-in for the leaderboard service (UnityEngine.Social and GooglePlayGames): prints the score
// sent and the board shown.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Leaderboard: score " + score + " sent to " + board);
            callback(true);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public void ShowLeaderboardUI(string board) { UnityEngine.Debug.Log("Leaderboard: showing " + board); }
    }
}
