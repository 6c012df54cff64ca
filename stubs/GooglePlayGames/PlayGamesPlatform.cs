// Stand-in for the games-services plug-in's platform. Sign-in succeeds only when the device has an
// account (the host's --account NAME); reports answer true only while signed in, and each one, made
// or refused, is kept in Lines and printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        // The account signed in on the device, or null when there is none.
        public static string Account;
        public readonly List<string> Lines = new List<string>();
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public bool IsAuthenticated() => Account != null;
        public ILocalUser localUser => this;
        public void Authenticate(System.Action<bool> callback) => callback(IsAuthenticated());

        public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
            => Report("achievement " + achievementID + " " + progress, callback);

        public void ReportScore(long score, string board, System.Action<bool> callback)
        {
            if (IsAuthenticated()) {
                if (!boards.ContainsKey(board)) boards[board] = new List<long>();
                boards[board].Add(score);
            }
            Report("leaderboard " + board + " " + score, callback);
        }

        void Report(string line, System.Action<bool> callback)
        {
            Print(IsAuthenticated() ? line : line + " refused: not signed in");
            callback(IsAuthenticated());
        }

        public void ShowLeaderboardUI(string board)
        {
            var scores = boards.TryGetValue(board, out var list) ? list.OrderByDescending(s => s) : Enumerable.Empty<long>();
            Print("showing leaderboard " + board + ": " + string.Join(" ", scores));
        }

        void Print(string line)
        {
            Lines.Add(line);
            System.Console.WriteLine(line);
        }
    }
}
