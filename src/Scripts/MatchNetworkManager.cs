/*
 * Extends the manager with one hook that finds the identity's Player component and marks that
 * client ready.
 */
using Mirror;

public class MatchNetworkManager : NetworkManager
{
    #region Public methods

    public void RegisterPlayerReady(NetworkIdentity inNetworkIdentity)
    {
        Player player = inNetworkIdentity.GetComponent<Player>();

        player.ClientIsReady();
    }

    #endregion
}
