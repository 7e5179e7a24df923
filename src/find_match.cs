/*
 * Pairs players through Unity's legacy matchmaker by room name. FindInternetMatch lists the
 * matches under that name and joins the last one listed. If none are found, it creates a
 * two-player match under the saved name. When a create or join succeeds, the menu canvas is
 * hidden, the loading canvas is shown, and the game starts as host or client. Start must run
 * first, because it starts the matchmaker that these calls use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking.Types;
using UnityEngine.Networking.Match;
using UnityEngine.Networking;

public class find_match : NetworkBehaviour
{
    public GameObject canvas;
    public GameObject loadingcanvas;
    /// <summary>
    /// This is saved by FindInternetMatch so that an empty list can create a match under the same
    /// name.
    /// </summary>
    string roomName;
    void Start()
    {
        NetworkManager.singleton.StartMatchMaker();
    }
    public void CreateInternetMatch(string matchName)
    {
        // Two players at most, listed publicly, with an empty password.
        NetworkManager.singleton.matchMaker.CreateMatch(matchName, 2, true, "", "", "", 0, 0, OnInternetMatchCreate);
    }

    void OnInternetMatchCreate(bool success, string extendedInfo, MatchInfo matchInfo)
    {
        if (success)
        {
            Debug.Log("Create match succeeded");
            canvas.SetActive(false);
            loadingcanvas.SetActive(true);
            NetworkServer.Listen(matchInfo, 9000);
            NetworkManager.singleton.StartHost(matchInfo);
        }
        else
        {
            Debug.LogError("Create match failed");
        }
    }

    public void FindInternetMatch(string matchName)
    {
        roomName = matchName;
        // This asks for page 0 with up to 10 results whose names match matchName.
        NetworkManager.singleton.matchMaker.ListMatches(0, 10, matchName, true, 0, 0, OnInternetMatchList);
    }

    void OnInternetMatchList(bool success, string extendedInfo, List<MatchInfoSnapshot> matches)
    {
        if (success)
        {
            
            if (matches.Count != 0)
            {
                // The last entry in the returned list is joined.
                NetworkManager.singleton.matchMaker.JoinMatch(matches[matches.Count - 1].networkId, "", "", "", 0, 0, OnJoinInternetMatch);
            }
            else
            {
                Debug.Log("No matches in requested room!");
                CreateInternetMatch(roomName);
                
            }
        }
        else
        {
            Debug.LogError("Couldn't connect to match maker");
        }
    }

    void OnJoinInternetMatch(bool success, string extendedInfo, MatchInfo matchInfo)
    {
        if (success)
        {
            Debug.Log("Able to join a match");
            canvas.SetActive(false);
            loadingcanvas.SetActive(true);
            Cmdcmdconnectedplayer();
            NetworkManager.singleton.StartClient(matchInfo);
        }
        else
        {
            Debug.LogError("Join match failed");
        }
    }

    void OnMatchJoined(bool success, string extendedInfo, MatchInfo matchInfo)
    {
        if (success)
        {
            Debug.Log("Able to join a match");
            canvas.SetActive(false);
        }
    }

    [Command]
    void Cmdcmdconnectedplayer()
    {

        Debug.Log("yo nigga i have connected");
        loadingcanvas.SetActive(false);
    }

}
