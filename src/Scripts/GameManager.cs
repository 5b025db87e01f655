/*
 * Holds a static, process-wide set of player identities; the tests show CmdSetName adding to it.
 */
using System.Collections.Generic;
using Mirror;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    #region Static variable

    public static HashSet<NetworkIdentity> AllPlayerDoAction = new HashSet<NetworkIdentity>();

    #endregion
}
