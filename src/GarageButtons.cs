using UnityEngine;

/// <summary>
/// The garage button on the mode-select screen, with its new-car blip.
/// </summary>
public class GarageButtons : MonoBehaviour
{
	public GameObject SpawnerBlip;
}
