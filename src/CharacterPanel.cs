/*
 * Character shop carousel. Left and Right step a shared index that wraps around the list, and
 * ChangeCharacter shows that model and switches the buy or run controls by its unlock state. OnBuy
 * spends crystals and records the unlock, or switches to the money warning panel. characters and
 * characterDatas are indexed together, so they need matching order.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterPanel : MonoBehaviour {

    public Player it;
    
    public List<GameObject> characters;
    public List<CharacterItem> characterDatas;

    public GameObject preObj;
    public GameObject nextObj;

    public UILabel priceLabel;
    
    public UILabel nameLabel;

	public UILabel yourmoney;


    public GameObject buyObj;
    public GameObject unlockedObj;
	public GameObject run;
    
    /// <summary>
    /// Static, so every instance shares one index; OnEnable resets it to 0.
    /// </summary>
    public static int curIdx;
    
    void OnEnable()
    {
		yourmoney.text = "$:" + PersistValues.self.CryStal;
        curIdx = 0;
        ChangeCharacter();
    }

    void Left()
    {
        curIdx--;
        if (curIdx < 0)
        {
            // Wraps below zero: with 4 characters, stepping left from 0 gives -1, then 3.
            curIdx += characters.Count;
        }
        curIdx = curIdx % characters.Count;

        ChangeCharacter();
    }

    void Right()
    {
        curIdx = (curIdx + 1) % characters.Count;
        ChangeCharacter();
    }

    void ChangeCharacter()
    {
        for (int i = 0; i < characters.Count; i++)
        {
         
            if (i != curIdx)
            {
                characters[i].SetActiveRecursively(false);
            }
            else
            {
                characters[i].SetActiveRecursively(true);
                
            }
        }

        // Only an unlocked character is applied to the player model; a locked one just shows its
        // price and buy button.
        if (characterDatas[curIdx].Unlocked == 1)
        {
                run.SetActiveRecursively(true);
			buyObj.SetActiveRecursively(false);
            unlockedObj.SetActiveRecursively(true);
			it.SetModel(curIdx);
        }
        else
        {
			buyObj.SetActiveRecursively(true);
            unlockedObj.SetActiveRecursively(false);
			run.SetActiveRecursively(false);
        }

		nameLabel.text = string.Empty + characterDatas[curIdx].name;
		priceLabel.text = "$:" + characterDatas[curIdx].price;
    }

    void OnBuy()
    {
        if (characterDatas[curIdx].CanUnlock)
        {
			// The price is deducted before the unlock is stored, and the money label is refreshed
			// from the new balance.
			PersistValues.self.CryStal -= characterDatas[curIdx].price;
			yourmoney.text = "$:" + PersistValues.self.CryStal;
            CharacterItem.SetUnlockedById(characterDatas[curIdx].id);
            
			buyObj.SetActiveRecursively(false);
            unlockedObj.SetActiveRecursively(true);
			run.SetActiveRecursively(true);

			it.SetModel(curIdx);
        }
        else
        {
            PanelManager.me.choosePanel.SetActiveRecursively(false);
            PanelManager.me.moneyWarnWithoutBuyPanel.SetActiveRecursively(true);
        }
    }
}
