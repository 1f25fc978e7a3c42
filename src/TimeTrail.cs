/*
 * Runs a multi-car mode where one car from the cars array is driven and the rest stay in the scene
 * as heavy, idle bodies. carchanging is the hub: it makes the chosen car the GameManager's car,
 * points the main camera at it and resets the timer. Start selects the first car and Update cycles
 * to the next on the R key while feeding the car index to the UI. After a switch, a coroutine
 * waits `time` seconds and then turns camera updating back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeTrail : MonoBehaviour {
    public GameObject[] cars;
    public CarCameras cam;

    public int[] timers;
    public Tag tag;
    private int timetoadd, carCounter;
    float time = 5f;
    GameObject carobj;

    // Use this for initialization
    void Start () {
        // carCounter++ passes 0 and bumps the field to 1, but carchanging then sets carCounter
        // back to 0.
        carchanging (carCounter++);
        GameManager.gameManager.maxDamage = 4;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Wraps past the last car, e.g. with 3 cars index 2 goes to (2+1)%3 = 0.
            carchanging((carCounter + 1) % cars.Length);
        }
       
        {
            // Fetches the camera component each frame, so cam is set once Update has run.
            cam = Camera.main.GetComponent<CarCameras>();
            
        }
        if (UIManager.ui!=null)
        {
            UIManager.ui.UpdateMultiCarText(carCounter, cars.Length);
        }
    }
	
    public void carchanging(int i)
    {
      
        carCounter = i;
        // Every car is first deactivated and has Cars disabled; only index i is turned back into a
        // driven car.
        for (int x = 0; x < cars.Length; x++)
        {
            cars [x].SetActive (false);
            cars [x].GetComponent<Cars> ().enabled = false;

            if (x == i){
                cars [x].SetActive (true);
                timetoadd = 0;

                {
                    cars [x].SetActive (true);
                    cars [x].GetComponent<Rigidbody> ().isKinematic = false;

                    cars [x].GetComponent<VehicleControl> ().enabled = true;
                    cars [x].GetComponent<Cars> ().enabled = true;
                    cars [x].GetComponent<VehicleControl> ().active = true;

                    GameManager.gameManager.myCar = cars [x].GetComponent<VehicleControl> ();
                    GameManager.gameManager.myCarRigidbody = cars [x].GetComponent<Rigidbody> ();

                    // The driven car weighs 3000, against 3,000,000 for the others, so it can't
                    // push them.
                    cars[x].GetComponent<Rigidbody>().mass = 3000f;

                    cars [x].GetComponent<Cars> ().enabled = true;

                    cars [x].GetComponent<Cars> ().currentCamPos = Cars.allCamPos.normal;
                    GameConstants.camCounter = 0;
                    Camera.main.GetComponent<CarCameras> ().RefreshVehicle ();
                    GameManager.gameManager.chagecarfortimetrial (cars [x]);

                    Camera.main.GetComponent<CarCameras>().target = cars[x].transform;

                    // Resets the GameManager timer on each switch.
                    GameManager.gameManager.timer = 0f;

                    // When cam is still unset it is only fetched, and no coroutine starts to
                    // re-enable updates.
                    if(cam == null){
                        cam = Camera.main.GetComponent<CarCameras>();
                    }else{
                        cam.target = null;
                        cam.target = cars[i].transform;
                        StartCoroutine("startupdatingin");
                    }
                }

            }else{
                // Cars that aren't chosen stay active with physics on, but VehicleControl.active
                // is false and the interior renderer is hidden.
                cars [x].SetActive (true);
                cars [x].GetComponent<Cars> ().enabled = false;
                cars [x].GetComponent<Cars> ().body.enabled = true;
                if (cars [x].GetComponent<Cars> ().interior.GetComponent<Renderer> () != null) {
                    cars [x].GetComponent<Cars> ().interior.GetComponent<Renderer> ().enabled = false;
                } 
                cars [x].GetComponent<VehicleControl> ().active = false;
                cars [x].GetComponent<Rigidbody> ().mass = 3000000f;

                cars [x].GetComponent<Rigidbody> ().isKinematic = false;
                cars [x].GetComponent<VehicleControl> ().enabled = true;
            }
     
        }
        // Runs after the loop so the camera resets its view index and yaw for the new car.
        GameConstants.camCounter = 0;
        Camera.main.GetComponent<CarCameras> ().yawAngle = 0;
        Camera.main.GetComponent<CarCameras> ().RefreshVehicle ();
       

    }


    IEnumerator carDisapear()
    {
        yield return new WaitForSeconds(2f);

        carobj.SetActive(false);
        StopCoroutine("carDisapear");
    }

    IEnumerator startupdatingin(){
        Debug.Log("in the coroutine");
        // Waits `time` (5 seconds by default) before camera updating resumes.
        yield return new WaitForSeconds (time);
        cam.stopCameraUpdate = false;
     
        StopCoroutine ("startupdatingin");
    }
}
