using GooglePlayGames.BasicApi;
using UnityEngine;

// ReSharper disable once CheckNamespace
public static class GPGSIds
{
    /// <summary>
    /// Sent as the leaderboard id in AddScoreToLeaderboard, so scores go to whichever leaderboard
    /// this names.
    /// </summary>
    public const string leaderboard_highscore = "LEADERBOARD_ID_PLACEHOLDER";
   

}
