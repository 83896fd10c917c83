/*
 * Chest open button that pays with a key item when one is held and otherwise with crystals, then
 * asks the chest panel to open. The display switches between the key cost view and the crystal
 * cost view. It is refreshed on enable and every tenth of a second.
 */
using UnityEngine;

public class ChestOpenButton : MonoBehaviour {

    public string costKeyId;
    public int costCrystalAmount;

    public UILabel keyAmountLabel;


    public GameObject keyObj;
    public GameObject crystalObj;

    public ChestPanel chest;

    float updateTime = 0;
	// Update is called once per frame
	void Update () {
        updateTime -= Time.deltaTime;
        if (updateTime < 0)
        {
            // Polls at most every 0.1 s; updateTime starts at 0, so the first frame refreshes at
            // once.
            updateTime = 0.1f;
            UpdateButton();

        }
	}

    void OnEnable()
    {
        UpdateButton();
    }

    void UpdateButton()
    {
        if(ConsumerItem.GetAmountById(costKeyId) > 0)
        {
            keyObj.SetActiveRecursively(true);
            crystalObj.SetActiveRecursively(false);
            keyAmountLabel.text = string.Empty + ConsumerItem.GetAmountById(costKeyId);
        }
        else
        {
            keyObj.SetActiveRecursively(false);
            crystalObj.SetActiveRecursively(true);
        }
    }

    void OnClick()
    {
        if (ConsumerItem.GetAmountById(costKeyId) > 0)
        {
            ConsumerItem.AddAmountById(costKeyId, -1);
        }
        else
        {
			if(PersistValues.self.CryStal >= costCrystalAmount){
				PersistValues.self.CryStal -= costCrystalAmount;
			}
			else{
				// With too few crystals, nothing is spent, the warning shows, and the method
				// returns before the chest opens.
				PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
				return;
			}
        }

        chest.OpenChest();
    }
}
