/*
 * Keeps one scene-persistent Google Play Games helper that signs the player in on Awake, reports
 * scores to a fixed leaderboard and opens the leaderboard screen. Awake puts the newest instance
 * in a static field for other scripts and keeps its GameObject across scene loads. Score reporting
 * and the UI go through the Social API that signIn activates.
 */
using UnityEngine;
using UnityEngine.Networking;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class playServices : MonoBehaviour
{
    public static playServices instance_PS;
    void Awake()
    {

        instance_PS = this;

        DontDestroyOnLoad(this.gameObject);
        signIn();
    }

    // Use this for initialization
    void Start()
    {
    

    }
    #region login
    public void signIn()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        // Sign-in finishes asynchronously, and the callback only logs the outcome.
        Social.localUser.Authenticate((bool success) => {
            // handle success or failure
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
    }
    #endregion

    // Update is called once per frame
    void Update()
    {

    }

    #region  push score
    public void AddScoreToLeaderboard(int score)
    {
        // The success flag only reaches the log, and a failed report is not retried.
        Social.ReportScore(score, GPGSIds.leaderboard_highscore, (bool success) =>
        {
            Debug.Log("Reported Score to LeaderBoard " + success);

        });
    }
    #endregion


    public void ShowLeaderboardsUI()
    {
        Social.ShowLeaderboardUI();
        
    }
}
