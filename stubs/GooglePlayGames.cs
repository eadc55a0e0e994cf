// Stand-in for the Google Play Games sign-in and leaderboard service (GooglePlayGames). Nobody is
// signed in unless a test's own call signs in; scores reported then are kept by leaderboard id.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser
    {
        public bool authenticated { get; internal set; }
    }

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();

        /// <summary>The last score reported to each leaderboard.</summary>
        public Dictionary<string, long> reportedScores { get; } = new Dictionary<string, long>();

        /// <summary>A test's own call: signs the player in or out.</summary>
        public void SignInForTest(bool signedIn) => localUser.authenticated = signedIn;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                reportedScores[board] = score;
            }
            callback(localUser.authenticated);
        }
    }
}
