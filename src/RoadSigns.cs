using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only marks a sign object.
/// </summary>
public class RoadSigns : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
