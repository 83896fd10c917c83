/*
 * Shows one character model at a time from the characters array, going back to the first one each
 * time the component is enabled.
 */
using UnityEngine;

public class CharacterGrid : MonoBehaviour {
	public GameObject prefab;
	public GameObject[] characters; 

	public UILabel priceLabel;

	int curCharacterIdx;

	UIGrid grid;

	// Use this for initialization

	void OnEnable () {
		curCharacterIdx = 0;

		UpdateCharacter();
	}

	void UpdateCharacter(){
		// Activates only the entry at curCharacterIdx, with its children, and deactivates every
		// other entry.
		for (int i = 0; i < characters.Length; i++) {
			if(curCharacterIdx == i)
				characters[i].SetActiveRecursively(true);
			else
				characters[i].SetActiveRecursively(false);
		}
	}

	void Buy(){
	}
	
	// Update is called once per frame
	void Update () {
	}
}
