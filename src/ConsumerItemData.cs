/*
 * Shop row for a consumable: shows its price and owned amount, and buying spends crystals to add
 * the item's quantity.
 */
using UnityEngine;

public class ConsumerItemData : MonoBehaviour {
    public ConsumerItem item;
    public GameObject buyButtonObj;
    public UILabel priceLabel;
    public UILabel amountLabel;

    void OnEnable() {
        UpdateState();
    }

    void OnBuy() {
        // If crystals are short, nothing changes and the no-buy warning panel is shown.
        if (PersistValues.self.CryStal >= item.price) {
            PersistValues.self.CryStal -= item.price;

            item.Amount += item.quantity;

            UpdateState();
        }
        else {
            PanelManager.me.ShowMoneyWarnPanelWithoutBuy();
        }
    }

    void UpdateState() {
        priceLabel.text = "" + item.price;
        amountLabel.text = "" + item.Amount;
    }
}
