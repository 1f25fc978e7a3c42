/*
 * Starts an asynchronous scene load as soon as the object starts and keeps the returned operation.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{
    private AsyncOperation loadpre;

    private void Start()
    {
        this.loadpre = Application.LoadLevelAsync(string.Empty);
    }

    private void Update()
    {
    }
}
