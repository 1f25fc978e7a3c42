/*
 * Counts calls in PlayerPrefs and shows the rate-us popup once four calls have passed.
 */
using UnityEngine;

public class rateuscount : MonoBehaviour
{
    private void Start()
    {
    }

    public static void ShowRateUsPopUps()
    {
        // Starting with no saved key, the first four calls raise the counter to 4 without a popup.
        // The fifth call and every later call show it.
        if (PlayerPrefs.GetInt("ratecounter") >= 4)
        {
            GameConstants.ShowRateUsPopUp();
        }
        else
        {
            PlayerPrefs.SetInt("ratecounter", PlayerPrefs.GetInt("ratecounter") + 1);
        }
    }
}
