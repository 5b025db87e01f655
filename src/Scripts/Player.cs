/*
 * Networked player with three round trips through the server. CmdSetName relays a name to every
 * client, and each client stores it and adds the identity to GameManager.AllPlayerDoAction.
 * BeginGame sends an RPC to all clients, but only the client whose Local identity matches loads
 * the scene. ClientIsReady records the identity in a static server-side set, and ClientsAreReady
 * checks that set against every connection.
 */
using System.Collections;
using System.Collections.Generic;
using Mirror;
using UnityEngine;

public class Player : NetworkBehaviour
{
    #region Public and hide Variables

    public static Player Local = null;

    [SerializeField]
    private string nameId = "Billy";

    public string NameId { get => nameId; set => nameId = value; }

    public bool IsStartingGame { get => isStartingGame; set => isStartingGame = value; }

    #endregion


    #region Private varaibles

    private Camera sceneCamera = null;
    private static HashSet<NetworkIdentity> ReadyClients = new HashSet<NetworkIdentity>();
    private bool isStartingGame = false;

    #endregion


    #region Unity methods

    IEnumerator Start()
    {
        // Start is a coroutine, so Local and the camera are set one frame later.
        yield return null;
        Debug.Log("Start");
        if (isLocalPlayer)
        {
            Local = this;
            sceneCamera = Camera.main;
        }
    }

    #endregion


    #region Public methods

    public void RegisterPlayerReady()
    {
        // The cast throws if the active NetworkManager is not a MatchNetworkManager.
        MatchNetworkManager matchNetworkManager = (MatchNetworkManager)NetworkManager.singleton;

        matchNetworkManager.RegisterPlayerReady(netIdentity);
    }


    [Command]
    public void CmdSetName(string inName, NetworkIdentity inNetId)
    {
        RpcSetName(inName, inNetId);
    }


    [ClientRpc]
    public void RpcSetName(string inName, NetworkIdentity inNetId)
    {
        nameId = inName;

        GameManager.AllPlayerDoAction.Add(inNetId);
    }


    [Server]
    public void BeginGame(NetworkIdentity inNetworkIdentity, bool inIsStartingGame, int inNumberOfPlayer)
    {
        RpcBeginGame(inNetworkIdentity, inIsStartingGame, inNumberOfPlayer);
    }


    [ClientRpc]
    private void RpcBeginGame(NetworkIdentity inNetworkIdentity, bool inIsStartingGame, int inNumberOfPlayer)
    {
        if (Local.netIdentity != inNetworkIdentity)
        {
            return;
        }

        GameMatchConfiguration.Local.LoadScene(inIsStartingGame, inNumberOfPlayer, isClientOnly);
    }


    public void ClientIsReady()
    {
        CmdClientIsReady(netIdentity);
    }


    /// <summary>
    /// Without the authority check, any client may call this on any Player, so the identity
    /// argument decides what is recorded, not the caller.
    /// </summary>
    [Command(requiresAuthority = false)]
    private void CmdClientIsReady(NetworkIdentity inNetId)
    {
        ReadyClients.Add(inNetId);
    }


    [Server]
    public static bool ClientsAreReady()
    {
        bool result = true;

        // With no connections the result is true; a connection whose identity is null or not
        // recorded makes it false.
        foreach (NetworkConnectionToClient connection in NetworkServer.connections.Values)
        {
            result = result && ReadyClients.Contains(connection.identity);
        }

        return result;
    }

    #endregion
}
