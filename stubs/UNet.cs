// Stand-in for Unity's UNet networking and matchmaker (UnityEngine.Networking, .Match, .Types): no
// network or server; commands run here, and the matchmaker keeps its matches and answers at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer;

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;

        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
    }

    public class NetworkWriter { }

    public class NetworkReader { }

    public class CommandAttribute : Attribute { }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public GameObject playerPrefab;
        public NetworkMatch matchMaker;

        void Awake() => singleton = this;

        public void StartMatchMaker() => matchMaker = new NetworkMatch();

        /// <summary>
        /// Unlike UNet, which starts a server and a local client here, this only spawns the local
        /// player; NetworkServer.active comes from Listen.
        /// </summary>
        public void StartHost(MatchInfo info) => StartClient(info);

        // Spawns the player prefab as this machine's local player.
        public void StartClient(MatchInfo info)
        {
            foreach (NetworkBehaviour b in Instantiate(playerPrefab, new Vector3(0, 0, 0), Quaternion.identity).components.OfType<NetworkBehaviour>()) b.isLocalPlayer = true;
        }
    }

    public static class NetworkServer
    {
        public static bool active;

        /// <summary>
        /// Only sets the flag and reports success; no port is opened.
        /// </summary>
        public static bool Listen(MatchInfo matchInfo, int listenPort) => active = true;
    }
}

namespace UnityEngine.Networking.Types
{
    public enum NetworkID : ulong { }
}

namespace UnityEngine.Networking.Match
{
    public class MatchInfo { }

    public class MatchInfoSnapshot
    {
        public NetworkID networkId;
        public string name;
        public int maxSize, currentSize;
    }

    public class NetworkMatch
    {
        public delegate void DataResponseDelegate<T>(bool success, string extendedInfo, T responseData);

        List<MatchInfoSnapshot> matches = new List<MatchInfoSnapshot>();

        public void CreateMatch(string matchName, uint matchSize, bool matchAdvertise, string matchPassword, string publicClientAddress, string privateClientAddress, int eloScoreForMatch, int requestDomain, DataResponseDelegate<MatchInfo> callback)
        {
            // Ids count up from 0 in creation order rather than coming from a matchmaking server.
            matches.Add(new MatchInfoSnapshot { networkId = (NetworkID)matches.Count, name = matchName, maxSize = (int)matchSize, currentSize = 1 });
            callback(true, "", new MatchInfo());
        }

        public void ListMatches(int startPageNumber, int resultPageSize, string matchNameFilter, bool filterOutPrivateMatchesFromResults, int eloScoreTarget, int requestDomain, DataResponseDelegate<List<MatchInfoSnapshot>> callback)
        {
            callback(true, "", matches.Where(m => m.name.Contains(matchNameFilter)).Skip(startPageNumber * resultPageSize).Take(resultPageSize).ToList());
        }

        public void JoinMatch(NetworkID netId, string matchPassword, string publicClientAddress, string privateClientAddress, int eloScoreForClient, int requestDomain, DataResponseDelegate<MatchInfo> callback)
        {
            MatchInfoSnapshot match = matches.FirstOrDefault(m => m.networkId == netId && m.currentSize < m.maxSize);
            if (match != null) match.currentSize++;
            callback(match != null, "", match == null ? null : new MatchInfo());
        }
    }
}
