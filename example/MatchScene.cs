// The start: does Unity's part (builds the scene's objects, sends them Awake and Start), connects as host and
// plays the match for the players named on the command line.
using System.Reflection;
using kcp2k;
using Mirror;
using UnityEngine;

public static class MatchScene
{
    /// <summary>
    /// Components are all added before Awake and Start are sent, since SendMessage reaches only the
    /// components an object already has.
    /// </summary>
    public static AutoConnection Load(byte minPlayer, byte maxPlayer)
    {
        GameObject networkManagerObject = new GameObject();
        networkManagerObject.AddComponent<MatchNetworkManager>();
        networkManagerObject.AddComponent<KcpTransport>();
        AutoConnection autoConnection = networkManagerObject.AddComponent<AutoConnection>();

        GameObject configurationObject = new GameObject();
        GameMatchConfiguration configuration = configurationObject.AddComponent<GameMatchConfiguration>();
        // minPlayer and maxPlayer are private instance fields, so they are set by reflection
        // before Awake runs; if either is renamed, GetField returns null and SetValue throws.
        BindingFlags serialized = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(GameMatchConfiguration).GetField("minPlayer", serialized).SetValue(configuration, minPlayer);
        typeof(GameMatchConfiguration).GetField("maxPlayer", serialized).SetValue(configuration, maxPlayer);

        // Awake reaches both objects before Start reaches either, and the stub
        // NetworkManager.Awake sets the singleton that later calls read.
        foreach (string message in new[] { "Awake", "Start" })
        {
            networkManagerObject.SendMessage(message);
            configurationObject.SendMessage(message);
        }

        return autoConnection;
    }

    public static Player Join(bool isLocalPlayer)
    {
        GameObject playerObject = new GameObject();
        playerObject.AddComponent<NetworkIdentity>().isLocalPlayer = isLocalPlayer;
        Player player = playerObject.AddComponent<Player>();

        // Each call adds a new connection to NetworkServer.connections, whether or not a server
        // was started.
        NetworkServer.AddPlayerForConnection(new NetworkConnectionToClient(), playerObject);
        playerObject.SendMessage("Start");

        return player;
    }

    public static void Main(string[] args)
    {
        AutoConnection autoConnection = Load(2, 4);
        autoConnection.SetNetworkManagerServerPort();
        autoConnection.SetNetworkManagerLocalHostAdress();
        autoConnection.SetNetworkManagerOnlineScene("Game");
        autoConnection.SetNetworkManagerOfflineScene("Menu");
        autoConnection.NetworkManagerStartServer();
        autoConnection.NetworkManagerStartClient();
        Debug.Log("Server connected : " + autoConnection.IsConnected(true));
        Debug.Log("Client connected : " + autoConnection.IsConnected(false));

        // The count comes from the number of names; the tests expect it clamped to the configured
        // 2 to 4, so one name gives 2 and five give 4.
        int numberOfPlayer = GameMatchConfiguration.GetNumberOfPlayer(args.Length);
        Debug.Log("Number of players : " + numberOfPlayer);

        for (int i = 0; i < args.Length; i++)
        {
            // Only the first name joins as the local player.
            Player player = Join(i == 0);
            player.CmdSetName(args[i], player.netIdentity);
            player.BeginGame(player.netIdentity, true, numberOfPlayer);
            Debug.Log("Player name : " + player.NameId + ", action recorded : " + GameManager.AllPlayerDoAction.Contains(player.netIdentity));
        }

        Debug.Log("Clients are ready : " + Player.ClientsAreReady());
    }
}
