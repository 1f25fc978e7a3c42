/*
 * Runs the gameplay scene's pause toggle and its exits. Each method first writes the shared static
 * gameState in RALVENIXGameConstants, then either shows or hides the pause panel or loads another
 * scene, which can read the state set here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay : MonoBehaviour {

    public GameObject pauseScreenPanel;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {





        // Escape only switches between play and pause; in any other state, such as win or lose,
        // the key does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (RALVENIXGameConstants.gameState == GameStates.GAME_PLAY)
            {
                PauseGame();
            }
            else if (RALVENIXGameConstants.gameState == GameStates.GAME_PAUSE)
            {
                ResumeGame();
            }
        }
    }

    public void PauseGame()
    {
        pauseScreenPanel.SetActive(true);
        RALVENIXGameConstants.gameState = GameStates.GAME_PAUSE;
    }

    public void ResumeGame()
    {
        pauseScreenPanel.SetActive(false);
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
    }

    public void GameOverWin()
    {
        RALVENIXGameConstants.gameState = GameStates.GAME_WIN;
        SceneManager.LoadScene("GameOver");
    }

    public void GameOverLose()
    {
        RALVENIXGameConstants.gameState = GameStates.GAME_LOSE;
        SceneManager.LoadScene("GameOver");
    }

    public void OpenLevelSelect()
    {
        RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;

        RALVENIXAdHelper.CheckForInterstitial();
        SceneManager.LoadScene("LevelSelect");
    }

    public void Retry()
    {
        // The state is set back to play before the scene reloads, so Escape can pause the
        // restarted level.
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        
        RALVENIXAdHelper.CheckForInterstitial();
        SceneManager.LoadScene("GamePlay");
    }
}
