/*
 * Loads and unloads scenes additively as the car drives through trigger volumes. On start it loads
 * the tunnel scene unless a tunnel object already exists or a shared load is still running. A car
 * entering the trigger does one of two things. In fade mode it saves the car and camera pose into
 * GameConstants and reloads the city scene. Otherwise, depending on the inspector flags, it starts
 * additive loads of the city or road-sign scenes, or schedules their unload two seconds later.
 */
using UnityEngine;
using System.Collections;

public class SeamlessLevelManager : MonoBehaviour {
	public bool createCity;
	public bool createRoadSigns;
	public bool destroyCity;
	public bool destroyRoadSigns;
	public bool isFade =false;
	// The tunnel load under way, so managers starting before it has finished do not load it again.
	static AsyncOperation tunnelLoad;

	// Use this for initialization
	void Start ()
	{
		if (GameObject.Find ("HS_Tunnel_Part") == null && (tunnelLoad == null || tunnelLoad.isDone)) {
			tunnelLoad = Application.LoadLevelAdditiveAsync ("HS_TunnelPart");
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Car") {
			if (isFade) {

				print(FindObjectOfType<VehicleControl> ().transform.position);
				GameConstants.constants.keepPlayerStats = true;
				// The car collider sits two levels below the body that carries the Rigidbody, so
				// the grandparent transform is the one whose pose and velocity are saved.
				GameConstants.constants.playerPos = col.transform.parent.parent.position;
				GameConstants.constants.playerRot = col.transform.parent.parent.eulerAngles;
				GameConstants.constants.cameraPos = Camera.main.transform.position;
				GameConstants.constants.cameraRot = Camera.main.transform.eulerAngles;
				GameConstants.constants.playerVelocity =col.transform.parent.parent.GetComponent<Rigidbody> ().velocity;
				Application.LoadLevelAsync ("cityday");
				Application.LoadLevelAdditive (140);

			} else {
				if (createCity) {
					StartCoroutine ("LoadCity");
				}

				if (createRoadSigns) {
					StartCoroutine ("LoadRoadSigns");
				}
				if (destroyCity) {
					Invoke ("DestroyCity", 2F);
				}

				if (destroyRoadSigns) {
					Invoke ("DestroyRoadSigns", 2F);
				}
			}
		}
	}

	void DestroyCity ()
	{
		UnityEngine.SceneManagement.SceneManager.UnloadScene ("cityday");
		CancelInvoke ("DestroyCity");
	}

	void DestroyRoadSigns ()
	{
		UnityEngine.SceneManagement.SceneManager.UnloadScene ("roadsigns");
		CancelInvoke ("DestroyRoadSigns");
	}

	IEnumerator LoadCity ()
	{
		if (GameObject.Find ("City") == null) {
			Application.LoadLevelAdditiveAsync ("cityday");
		}
		yield return new WaitForSeconds (.01F);
	}

	IEnumerator LoadRoadSigns ()
	{
		if (GameObject.Find ("RoadSigns") == null) {
			Application.LoadLevelAdditiveAsync ("roadsigns");
		}
		yield return new WaitForSeconds (.01F);
	}
}
