using UnityEngine;

/// <summary>
/// The player car's collision handler: each crash into an obstacle during play costs one life, and
/// hitting a pedestrian ends the level.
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
        // Hitting a pedestrian during play loses the level at once; GameOver then says why.
        if (collision.gameObject.GetComponent<SmartPedestrian>() != null && GameManager.gameManager.currentGameState == GameManager.AllGameStates.INGAME)
        {
            RALVENIXGameConstants.gameOverByPedestrian = true;
            GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
            return;
        }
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
