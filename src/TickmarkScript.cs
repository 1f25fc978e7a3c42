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
        // The tick hides itself after showing, and a coroutine needs an active object, so it is
        // switched on first. Started by name so that StopCoroutine("show") can cancel it.
        base.gameObject.SetActive(true);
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
