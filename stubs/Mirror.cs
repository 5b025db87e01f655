// Stand-in for Mirror, which no registry serves here: one process, no network. A [Command] or [ClientRpc]
// runs where it is called, as on a Mirror host. Only the members that the scripts and the start call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    public class CommandAttribute : Attribute
    {
        public bool requiresAuthority = true;
    }

    public class ClientRpcAttribute : Attribute { }

    public class ServerAttribute : Attribute { }

    public class ClientAttribute : Attribute { }

    public class NetworkIdentity : MonoBehaviour
    {
        public bool isLocalPlayer;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public NetworkIdentity netIdentity => GetComponent<NetworkIdentity>();

        public bool isLocalPlayer => netIdentity.isLocalPlayer;

        public bool isClientOnly => NetworkClient.active && !NetworkServer.active;
    }

    public class NetworkConnectionToClient
    {
        public NetworkIdentity identity;
    }

    public static class NetworkServer
    {
        public static bool active;

        public static Dictionary<int, NetworkConnectionToClient> connections = new Dictionary<int, NetworkConnectionToClient>();

        public static void AddPlayerForConnection(NetworkConnectionToClient conn, GameObject player)
        {
            // Mirror adds to connections when a client connects and here also spawns the player;
            // this stub only sets the identity and adds the connection under the current count.
            conn.identity = player.GetComponent<NetworkIdentity>();
            connections.Add(connections.Count, conn);
        }
    }

    public static class NetworkClient
    {
        public static bool active;
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;

        public string networkAddress;
        public string onlineScene;
        public string offlineScene;

        public virtual void Awake()
        {
            singleton = this;
        }

        public void StartServer()
        {
            NetworkServer.connections.Clear();
            NetworkServer.active = true;
        }

        public void StartClient()
        {
            NetworkClient.active = true;
        }
    }
}
