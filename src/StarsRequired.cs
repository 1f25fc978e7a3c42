using UnityEngine;

/// <summary>
/// The stars-required badge shown beside the rate-us button. ModeselectionScript runs Start again
/// after it has summed the stars.
/// </summary>
public class StarsRequired : MonoBehaviour
{
	public void Start ()
	{
	}
}
