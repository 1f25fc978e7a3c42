/*
 * Bootstraps the game. It resets time scale, can wipe saved preferences, queues the Intro scene,
 * and logs new versus returning users using a marker key.
 */
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainController : MonoBehaviour
{
	public bool deleteData = false;
    private void Awake()
    {
        Time.timeScale = 1;
        int coinBalance = ScoreManager.GetCoinBalance();
        if (deleteData)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
        PlayerPrefs.Save();
        RALVENIXGameConstants.gameState = GameStates.INTRO;
        SceneManager.LoadScene("Intro");
        // On a first launch with no network, the default coin balance is written directly.
        if (!P31Prefs.hasKey("YouAreOld"))
        {
            GAHelper.LogEvent("New Users", "Tapped");
            P31Prefs.setBool("YouAreOld", true);
            if (Application.internetReachability == NetworkReachability.NotReachable)
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, RALVENIXGameConstants.DefaultCoinBalance);
        }
        else
        {
            GAHelper.LogEvent("Updated Users", "Tapped");
        }

    }

    private void Start()
    {

    }
}
