/*
 * Drives a Mirror NetworkManager and its KCP transport found on the same GameObject: callers set
 * the address, port and online/offline scenes, then start a server or a client and poll
 * IsConnected. Start caches both components and publishes this object as the static Instance,
 * while Initialize repeats the lookup for callers that need it before Start has run. Every setter
 * and starter dereferences the cached references, so one of those two must have run first.
 */
using UnityEngine;
using kcp2k;
using Mirror;

public class AutoConnection : MonoBehaviour
{
    private string localHostAdress = "localhost";
    private string serverIpV4PublicAdress = "localhost";
    private int serverPort = 8000;

    NetworkManager networkManager = null;
    KcpTransport networkManagertransport = null;

    public static AutoConnection Instance;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Start NetworkManager");
        Instance = this;

        networkManager = GetComponent<NetworkManager>();
        networkManagertransport = GetComponent<KcpTransport>();
    }

    public void Initialize()
    {
        networkManager = GetComponent<NetworkManager>();
        networkManagertransport = GetComponent<KcpTransport>();
    }

    public void SetNetworkManagerServerPort()
    {
        Debug.Log("Set NetworkManager Port : " + serverPort);

        // The transport port is a ushort, so the int is cast; the value 8000 passes through
        // unchanged.
        networkManagertransport.Port = (ushort)serverPort;
    }

    public void SetNetworkManagerLocalHostAdress()
    {
        Debug.Log("Set NetworkManager Adress : " + localHostAdress);

        networkManager.networkAddress = localHostAdress;
    }

    public void SetNetworkManagerServerIpV4PublicAdress()
    {
        Debug.Log("Set NetworkManager Adress : " + serverIpV4PublicAdress);

        networkManager.networkAddress = serverIpV4PublicAdress;
    }

    public void SetNetworkManagerOnlineScene(string inNameScene)
    {
        Debug.Log("Set NetworkManager online scene : " + inNameScene);

        networkManager.onlineScene = inNameScene;
    }

    public void SetNetworkManagerOfflineScene(string inNameScene)
    {
        Debug.Log("Set NetworkManager offline scene : " + inNameScene);

        networkManager.offlineScene = inNameScene;
    }

    public void NetworkManagerStartServer()
    {
        Debug.Log("Connect Host");

        networkManager.StartServer();
    }

    public void NetworkManagerStartClient()
    {
        Debug.Log("Connect Client");

        networkManager.StartClient();
    }

    /// <summary>
    /// Reads Mirror's static server or client state rather than anything on this component, so the
    /// answer does not depend on which NetworkManager started it.
    /// </summary>
    public bool IsConnected(bool inIsServer)
    {
        bool isConnected = false;

        if (inIsServer)
        {
            isConnected = NetworkServer.active;
        }
        else
        {
            isConnected = NetworkClient.active;
        }

        return isConnected;
    }
}
