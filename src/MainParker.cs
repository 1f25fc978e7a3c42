using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A parking spot or a checkpoint, the parent of four ParkCheck boxes. A spot counts once the car
/// is inside all four boxes and has stopped; a checkpoint counts as soon as the car touches one.
/// </summary>
public class MainParker : MonoBehaviour
{
    /// <summary>
    /// How many of the four boxes the car is inside.
    /// </summary>
    [HideInInspector]
    public int checks;

    public bool _checkpoint;

    /// <summary>
    /// Set by ParkCheck once the car inside all four boxes has nearly stopped.
    /// </summary>
    [HideInInspector]
    public bool noVelo;

    /// <summary>
    /// Shown by the instructor when this spot is reached; empty shows nothing.
    /// </summary>
    public string message = "";

    public GameObject refrence_for_compass;

    public bool showReversePointer;

    /// <summary>
    /// A spot waits while the car stays in all four boxes until it is slow enough for
    /// GameManager.Parked, then reports; a checkpoint reports at once.
    /// </summary>
    public IEnumerator fullParked()
    {
        if (!_checkpoint)
        {
            noVelo = false;
            while (checks == 4 && (!noVelo || GameManager.gameManager.myCarRigidbody.velocity.magnitude >= 0.2f))
            {
                yield return null;
            }
            if (checks != 4)
            {
                yield break;
            }
        }
        GameManager.gameManager.Parked(Array.IndexOf(GameManager.gameManager.allParkings, this), message, _checkpoint);
    }

    /// <summary>
    /// An AI car parked here first: the level is lost.
    /// </summary>
    public void AIwin()
    {
        if (GameManager.gameManager.currentGameState == GameManager.AllGameStates.INGAME)
        {
            GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
        }
    }
}
