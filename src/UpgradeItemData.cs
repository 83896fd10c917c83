/*
 * Shop row for an upgrade with levels 0 to 5: shows the cost of the next level and a slider
 * position, and buying spends crystals to raise the level by one.
 */
using UnityEngine;

public class UpgradeItemData : MonoBehaviour {
    public UpgradeItem item;
    public GameObject buyButtonObj;
    public UISlider levelSlider;
    public UILabel priceLabel;
    /// <summary>
    /// Slider position per level, indexed by level, e.g. level 3 shows 0.6.
    /// </summary>
    public static float[] sliderValue = new float[]{0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f};

    private AudioSource upgradeSound;

    void Awake() {
        upgradeSound = GameObject.Find("Music/UI_buy").GetComponent<AudioSource>();
    }

    void OnEnable() {
        UpdateState();
    }

    void OnBuy() {
        // The cost is indexed by the current level, so it is the price of moving from that level
        // to the next.
        if (PersistValues.self.CryStal >= UpgradeItem.levelCost[item.Level]) {
            PersistValues.self.CryStal -= UpgradeItem.levelCost[item.Level];
            item.Level++;

            upgradeSound.Play();

            UpdateState();
        }
        else {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }
    }

    void UpdateState() {
        // At level 5 the buy button and price are hidden, so that button can no longer trigger
        // OnBuy.
        if (item.Level == 5) {
            buyButtonObj.SetActiveRecursively(false);
            priceLabel.gameObject.SetActiveRecursively(false);
        }
        else {
            priceLabel.text = "" + UpgradeItem.levelCost[item.Level];
        }
        
        levelSlider.sliderValue = sliderValue[item.Level];
    }
}
