// Stand-in for the Play Games SDK, not the SDK: there is no sign-in service here, so a local player
// is signed in and the leaderboards are kept in memory and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance = new PlayGamesPlatform();
        Dictionary<string, long> boards = new Dictionary<string, long>();

        public bool authenticated { get; private set; }

        public ILocalUser localUser
        {
            get { return this; }
        }

        /// <summary>
        /// Makes this platform Social.Active.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        /// <summary>
        /// Keeps the best score of each leaderboard.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("[leaderboard] " + board + ": " + boards.GetValueOrDefault(board));
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("[leaderboard] " + boards.Count + " board(s)");
            foreach (string board in boards.Keys)
            {
                ShowLeaderboardUI(board);
            }
        }
    }
}
