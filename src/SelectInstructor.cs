/*
 * Runs the instructor-selection screen. It keeps one tick object per character and shows only the
 * chosen one. The continue button stays disabled and dimmed until a choice exists. The chosen name
 * lives in a static game-constant string. Indices 0 to 3 map to the four names in the same order
 * in both switches, so the two methods must be kept in step.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectInstructor : MonoBehaviour
{
	public GameObject[] Chosen_CharacterTick;

	public Button ContinueCharacterSelection;

	public Text ContinueBtnText;

	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey ("CurrentlyChosenCharacter")) {

			UpdateCharacterInfo ();

		} else {
			ContinueCharacterSelection.interactable = false;
			ContinueBtnText.GetComponent<Text> ().color = new Color (247f / 255f, 217f / 255f, 0f / 255f, 0.25f);
		}
	}


	void UpdateCharacterInfo ()
	{
		// Stays -1 for an unrecognised name, so the loop below then hides every tick.
		int index = -1;
		switch (RALVENIXGameConstants.CurrentlyChosenCharacter) {
		case "Katie":
			index = 0;
		
			break;
		case "Owen":
			index = 1;
		
			break;
		case "Beckie":
			index = 2;
		
			break;
		case "Lucas":
			index = 3;
		
			break;
		}

	

		for (int i = 0; i < Chosen_CharacterTick.Length; i++) {

			if (i == index) {
					
				Chosen_CharacterTick [i].SetActive (true);

			} else {
				Chosen_CharacterTick [i].SetActive (false);
			}
		}
		GAHelper.LogEvent ("Select Instructor", "Instrcutor Name", RALVENIXGameConstants.CurrentlyChosenCharacter);
	}

	static Dictionary<string, int> dr;

	public void SelectCharacter (int TickNo)
	{

		switch (TickNo) {
		case 0:
			RALVENIXGameConstants.CurrentlyChosenCharacter = "Katie";

			break;

		case 1:
			RALVENIXGameConstants.CurrentlyChosenCharacter = "Owen";
			break;

		case 2:
			RALVENIXGameConstants.CurrentlyChosenCharacter = "Beckie";
			break;

		case 3:
			RALVENIXGameConstants.CurrentlyChosenCharacter = "Lucas";
			break;

		}


		
		for (int i = 0; i < Chosen_CharacterTick.Length; i++) {

			if (i == TickNo) {
				
				Chosen_CharacterTick [i].SetActive (true);
		
			} else {
				Chosen_CharacterTick [i].SetActive (false);
			}
		}

		if (UIManager.ui != null) {
			UIManager.ui.UpdateCharacter ();
		}

		// Alpha goes from 0.25 to full, undoing the dimming that Start applies when no character
		// was saved.
		ContinueCharacterSelection.interactable = true;
		ContinueBtnText.GetComponent<Text> ().color = new Color (247f / 255f, 217f / 255f, 0f / 255f, 1);
	}
}
