/*
 * Shows msg once, for 2 seconds with the angry face, when a Car enters facing the wrong way.
 * causeDamage removes a life unless a combo is purchased.
 */
using UnityEngine;

public class WrongSide : MonoBehaviour
{
    public string msg;

    private bool isMsgShowed;

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Car" && !this.isMsgShowed)
        {
            Debug.Log("local angle of the vehicle" + obj.transform.rotation.y);
            // rotation.y is the quaternion's y component, not an angle. A 90° yaw gives sin 45° ≈
            // 0.707, so that car counts as wrong side.
            if (obj.transform.rotation.y < 0f)
            {
                Debug.Log("right side");
            }
            else
            {
                Debug.Log("wrong side");
                // Set only on the wrong-side branch, so a right-side entry can still be followed
                // by a warning later.
                this.isMsgShowed = true;
                GameManager.gameManager.notificationTime = 2;
                UIManager.ui.ShowNotificationPanel(this.msg, false);
                UIManager.ui.instructorFace.sprite = UIManager.ui.angryFace;
            }
        }
    }

    private void causeDamage()
    {
        if (GameConstants.ComboPurchased)
        {
            return;
        }
        GameManager.gameManager.currentDamage--;
        UIManager.ui.UpdateDamage();
        if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn)
        {
            GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
        }
    }
}
