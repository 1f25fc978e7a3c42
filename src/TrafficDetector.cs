/*
 * Penalises cars that run a red signal. A trigger with detect set only marks the TrafficDetector
 * above detector as red. A trigger without detect removes a life from a car that enters while its
 * own isRed is set, updating counters, the notification and the lose state. Start picks the
 * warning text by companion, and OnEnable clears isRed each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficDetector : MonoBehaviour
{
    [HideInInspector]
    public bool right = false;

    [HideInInspector]
    public bool left = false;

    public string InstructorMsg;

    private string msg;

    private bool causedDamage;

    private string reason = "Don't break the traffic signal!";

    public bool isRed;

    public bool detect;
    public GameObject detector;

    private void Start()
    {
        causedDamage = false;
        if (GameManager.gameManager.CompanionSelect.justin)
            this.msg = "Breaking the signal will cost you a life!";
        else
        {
            this.msg = "Oh no! You lose a life for breaking the signal!";
        }
    }

    /// <summary>
    /// Each enable starts unmarked, so after re-enabling, a penalty needs a fresh pass through a
    /// detect trigger.
    /// </summary>
    private void OnEnable()
    {
        this.isRed = false;
    }
    private void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Car")
        {
            if (detect)
            {
                // GetComponentInParent checks detector's own object before its parents.
                detector.GetComponentInParent<TrafficDetector>().isRed = true;
            }
            if (this.isRed)
            {
                // This unbraced if governs the whole block below, so detect triggers never take a
                // life.
                if(!detect)
                if (!GameConstants.ComboPurchased)
                {
                    CustomPlayerController controller = GameManager.gameManager.myCar.GetComponent<CustomPlayerController>();
                    GameManager.gameManager.currentDamage--;
                    if (GameManager.gameManager.thisLevelNumber == 8 && RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
                    {
                        UIManager.ui.ShowCustomNotification("You lose health when you break a signal!");
                    }
                    Profile.SignalsBroken++;
                    print("duducted from traffic collider " + obj.gameObject.name + " this name " + name);
                    // Sets a negative coin balance to zero; positive balances are left alone.
                    if (Prime31.P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE) <= 0)
                    {
                        Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 0);
                    }
                    GameConstants.signaldemage++;
                    GameManager.gameManager.notificationTime = 1;
                    UIManager.ui.ShowNotificationPanel(this.msg, false);
                    UIManager.ui.instructorFace.sprite = UIManager.ui.angryFace;
                    causedDamage = true;
                    UIManager.ui.UpdateDamage();
                    // At currentDamage 1, this entry reaches 0 and ends the round unless revive is
                    // on.
                    if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn)
                    {
                        GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
                    }
                }
            }
        }
    }
}
