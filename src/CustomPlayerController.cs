using UnityEngine;

/// <summary>
/// The player car's collision handler: each crash into an obstacle during play costs one life.
/// </summary>
public class CustomPlayerController : MonoBehaviour
{
    /// <summary>
    /// When set, crashes cost nothing.
    /// </summary>
    [HideInInspector]
    public bool noDamage;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Obstacles" || noDamage || GameManager.gameManager.currentGameState != GameManager.AllGameStates.INGAME)
        {
            return;
        }
        GameManager.gameManager.currentDamage--;
        GameConstants.citydamage++;
        Profile.Crashes++;
        // The HUD is loaded additively, so it may not be there yet.
        if (UIManager.ui != null)
        {
            UIManager.ui.UpdateDamage();
        }
        // With revive on, zero lives is left to the revive flow.
        if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn)
        {
            GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
        }
    }
}
