/*
 * Reacts to objects tagged Car. A solid collision shows a fixed restricted-area notice. Entering
 * the trigger either shows msg once and hides relatedObj, or, with signalDodge set, costs a life
 * on each entry through the shared GameManager and UIManager.
 */
using UnityEngine;

public class RestrictedArea : MonoBehaviour
{
    public string msg;

    public GameObject[] relatedObj;

    /// <summary>
    /// Set on the first warning so later trigger entries stay silent. It is public, so other code
    /// can clear it.
    /// </summary>
    public bool msgDisplayed;

    public bool signalDodge;

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Car")
        {
            UIManager.ui.ShowNotificationPanel("That Area Is Restricted.Sorry", false);
            UIManager.ui.instructorFace.sprite = UIManager.ui.happyFace;
        }
    }

    private void OnTriggerEnter(Collider obj)
    {
        if (!this.signalDodge)
        {
            if (obj.tag == "Car" && !this.msgDisplayed)
            {
                this.msgDisplayed = true;
                for (int i = 0; i < this.relatedObj.Length; i++)
                {
                    this.relatedObj[i].SetActive(false);
                }
                GameManager.gameManager.notificationTime = 5;
                UIManager.ui.ShowNotificationPanel(this.msg, false);
                UIManager.ui.instructorFace.sprite = UIManager.ui.angryFace;
            }
        }
        else if (obj.tag == "Car")
        {
            // A purchased combo skips the penalty entirely, including the warning.
            if (GameConstants.ComboPurchased)
            {
                return;
            }
            // currentDamage counts remaining lives. At 1, this entry drops it to 0, and the round
            // is lost unless revive is on.
            GameManager.gameManager.currentDamage--;
            GameConstants.signaldemage++;
            GameManager.gameManager.notificationTime = 1;
            UIManager.ui.ShowNotificationPanel("Breaking the signal will cost you a life!", false);
            UIManager.ui.instructorFace.sprite = UIManager.ui.angryFace;
            UIManager.ui.UpdateDamage();
            if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn)
            {
                GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
            }
        }
    }
}
