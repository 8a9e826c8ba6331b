// Stand-in for Google Play Games (GooglePlayGames): no sign-in service is reached. Authenticate
// signs the local player in; leaderboards keep each board's best score and achievements their
// progress, in memory. Only what the game and its start call. Not the plugin's code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        readonly Player player = new Player();
        public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        class Player : ILocalUser
        {
            public bool authenticated { get; set; }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => player;

        public void Authenticate(ILocalUser user, Action<bool> callback)
        {
            player.authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (player.authenticated && (!bestScores.TryGetValue(board, out long best) || score > best)) bestScores[board] = score;
            callback(player.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (player.authenticated) achievements[achievementID] = progress;
            callback(player.authenticated);
        }

        public void ShowLeaderboardUI(string board) =>
            Console.WriteLine($"Leaderboard {board}: best score {(bestScores.TryGetValue(board, out long best) ? best : 0)}");
    }
}
