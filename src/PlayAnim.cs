/*
 * Holds two inspector flags; Start does nothing.
 */
using UnityEngine;

public class PlayAnim : MonoBehaviour
{
    public bool isCheckpoint;

    public bool isParkticket;

    private void Start()
    {
    }
}
