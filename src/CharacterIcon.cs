/*
 * Selection icon that is clickable only when its character id reports unlocked (1). A click moves
 * the highlight marker here and switches the player model.
 */
using UnityEngine;

public class CharacterIcon : MonoBehaviour {
	public int index;
	public string id;
	public string spriteName;

	public Transform chooseIcon;
	
	void OnEnable()
	{
        if (CharacterItem.GetUnlockedById(id) == 1)
        {
			GetComponent<UISprite>().spriteName = spriteName;
			collider.enabled = true;
		}
        else
        {
			// Locked icons use the grey sprite and lose their collider, so clicks are ignored.
			GetComponent<UISprite>().spriteName = spriteName + "grey";
			collider.enabled = false;
        }
	}
	
	void OnClick(){
		chooseIcon.position = transform.position;
		Player.self.SetModel(index);
	}
}
