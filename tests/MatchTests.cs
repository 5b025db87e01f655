/*
 * Drives the MatchScene helpers under xUnit and checks connection setup, the player-count clamp,
 * name recording and client readiness. Every test works on static state (the active flags, the
 * connection dictionary, GameManager's set, the manager singleton) that persists from one test to
 * the next; only the first test resets the flags.
 */
using kcp2k;
using Mirror;
using Xunit;

// One class: the scripts share static state, so these tests must not run in parallel.
public class MatchTests
{
    [Fact]
    public void ConnectionIsSetUpAndStarted()
    {
        // Both flags are cleared first because an earlier test may have left them set, and the
        // false asserts made before each start depend on that.
        NetworkServer.active = NetworkClient.active = false;
        AutoConnection autoConnection = MatchScene.Load(2, 4);

        autoConnection.SetNetworkManagerServerPort();
        autoConnection.SetNetworkManagerLocalHostAdress();
        autoConnection.SetNetworkManagerOnlineScene("Game");
        autoConnection.SetNetworkManagerOfflineScene("Menu");
        Assert.False(autoConnection.IsConnected(true));
        autoConnection.NetworkManagerStartServer();
        // Checked after the server starts, so it shows the client flag is kept apart from the
        // server's.
        Assert.False(autoConnection.IsConnected(false));
        autoConnection.NetworkManagerStartClient();

        Assert.Equal(8000, autoConnection.GetComponent<KcpTransport>().Port);
        Assert.Equal("localhost", NetworkManager.singleton.networkAddress);
        Assert.Equal("Game", NetworkManager.singleton.onlineScene);
        Assert.Equal("Menu", NetworkManager.singleton.offlineScene);
        Assert.True(autoConnection.IsConnected(true));
        Assert.True(autoConnection.IsConnected(false));
    }

    [Fact]
    public void NumberOfPlayerIsKeptInTheRange()
    {
        MatchScene.Load(2, 4);

        // With the range 2 to 4 given to Load, 1 is raised to 2, 3 stays 3 and 5 is cut to 4.
        Assert.Equal(2, GameMatchConfiguration.GetNumberOfPlayer(1));
        Assert.Equal(3, GameMatchConfiguration.GetNumberOfPlayer(3));
        Assert.Equal(4, GameMatchConfiguration.GetNumberOfPlayer(5));
    }

    [Fact]
    public void SetNameRecordsThePlayerAction()
    {
        Player player = MatchScene.Join(false);

        player.CmdSetName("Red", player.netIdentity);

        Assert.Equal("Red", player.NameId);
        Assert.Contains(player.netIdentity, GameManager.AllPlayerDoAction);
    }

    [Fact]
    public void ClientsAreReadyOnceEveryClientBeganItsGame()
    {
        MatchScene.Load(2, 4).NetworkManagerStartServer();
        Player local = MatchScene.Join(true);
        Player other = MatchScene.Join(false);

        // The test expects readiness to stay false until the local player has also begun its game.
        other.ClientIsReady();
        other.BeginGame(other.netIdentity, true, 2);
        Assert.False(Player.ClientsAreReady());

        local.BeginGame(local.netIdentity, true, 2);
        Assert.True(Player.ClientsAreReady());
    }
}
