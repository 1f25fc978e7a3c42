using UnityEngine;

/// <summary>
/// Per-car data on each car prefab: its name, its health (the lives of a level), its paint
/// materials and its blinker lights. A spawned car takes the colour saved for it in the garage.
/// </summary>
public class Cars : MonoBehaviour
{
    public enum allCamPos
    {
        normal
    }

    public string carName;

    public int health = 4;

    /// <summary>
    /// The four palette paints, then the custom paint of the colour slider.
    /// </summary>
    public Material[] myMaterials;

    public Renderer body;

    public GameObject interior;

    public GameObject blinkerLights;

    public allCamPos currentCamPos;

    private void Start()
    {
        int color = PlayerPrefs.GetInt("CurrentColorOf_" + carName, 0);
        if (color == 4)
        {
            myMaterials[4].color = new Color(PlayerPrefs.GetFloat("ColorCodeOf5thMat_red_" + carName), PlayerPrefs.GetFloat("ColorCodeOf5thMat_green_" + carName), PlayerPrefs.GetFloat("ColorCodeOf5thMat_blue_" + carName), 1f);
        }
        SwitchColor(color);
    }

    /// <summary>
    /// Paints the body with material 0 to 4.
    /// </summary>
    public void SwitchColor(int index)
    {
        body.material = myMaterials[index];
    }

    public void StartBlinker()
    {
        blinkerLights.SetActive(true);
    }

    public void StopBlinker()
    {
        blinkerLights.SetActive(false);
    }
}
