/*
 * Publishes inspector-set player limits as static properties and loads the match scene on the
 * client. Awake copies the limits so other scripts can read them through the class, while Local is
 * only set in Start. The load waits briefly, additively loads build scene 2 and then registers the
 * local Player as ready.
 */
using System.Collections;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMatchConfiguration : MonoBehaviour
{
    #region Static variable

    public static GameMatchConfiguration Local = null;

    public static byte MaxPlayer { get; private set; } = 0;

    public static byte MinPlayer { get; private set; } = 0;

    public static string DefaultPlayerName { get; private set; }

    #endregion


    #region Variables

    [SerializeField]
    private byte maxPlayer = 0;

    [SerializeField]
    private byte minPlayer = 0;

    #endregion


    #region Unity methods

    void Awake()
    {
        MaxPlayer = maxPlayer;
        MinPlayer = minPlayer;
    }

    void Start()
    {
        Local = this;
    }

    #endregion


    #region Public methods

    public static int GetNumberOfPlayer(int inNumberOfPlayer)
    {
        // Clamps the count to the limits: with Min 2 and Max 4, 1 becomes 2, 6 becomes 4 and 3
        // stays. Max is checked last, so it wins if Min exceeds it.
        if (inNumberOfPlayer < MinPlayer)
        {
            inNumberOfPlayer = MinPlayer;
        }

        if (inNumberOfPlayer > MaxPlayer)
        {
            inNumberOfPlayer = MaxPlayer;
        }

        return inNumberOfPlayer;
    }


    [Client]
    public void LoadScene(bool inIsStartingGame, int inNumberOfPlayer, bool inIsClientOnly)
    {
        StartCoroutine(DoLoadScene(inIsStartingGame, inNumberOfPlayer, inIsClientOnly));
    }

    [Client]
    public IEnumerator DoLoadScene(bool inIsStartingGame, int inNumberOfPlayer, bool inIsClientOnly)
    {
        Debug.Log("Do Load Scene");

        yield return null;

        yield return new WaitForSeconds(0.2f);
        SceneManager.LoadScene(2, LoadSceneMode.Additive);
        Player.Local.RegisterPlayerReady();

        yield return new WaitForSeconds(0.2f);
    }

    #endregion
}
