using System.Collections;
using UnityEngine;

public class TickmarkScript : MonoBehaviour
{
    private void Start()
    {
    }

    /// <summary>
    /// Shows the tick for two seconds, then hides it.
    /// </summary>
    public void showTickMark()
    {
        // Started by name so that StopCoroutine("show") can cancel it.
        base.StartCoroutine("show");
    }

    private IEnumerator show()
    {
        base.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        base.gameObject.SetActive(false);
        yield break;
    }
}
