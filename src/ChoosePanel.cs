/*
 * Pre-run item selection. On enable it shows the owned count of three consumables and turns off
 * the collider of any item the player has none of, so it cannot be picked. The toggle handlers
 * store each choice in the player's attributes, and PanelManager.ClickPlay reads them to consume
 * one of each chosen item.
 */
using UnityEngine;

public class ChoosePanel : MonoBehaviour {
    public UILabel reviveLabel;
    public UILabel colorCrystalLabel;
    public UILabel doubleCrystalLabel;

    public Collider reviveCollider;
    public Collider colorCrystalCollider;
    public Collider doubleCrystalCollider;

    void OnEnable() {
        reviveLabel.text = "" + ConsumerItem.GetAmountById("20006");
        colorCrystalLabel.text = "" + ConsumerItem.GetAmountById("20007");
        doubleCrystalLabel.text = "" + ConsumerItem.GetAmountById("20008");

        reviveCollider.enabled = ConsumerItem.GetAmountById("20006") > 0;
        colorCrystalCollider.enabled = ConsumerItem.GetAmountById("20007") > 0;
        doubleCrystalCollider.enabled = ConsumerItem.GetAmountById("20008") > 0;
    }

    void OnSelectRevive(bool _checked) {
        Player.self.attribute.Revivable = _checked;
    }

    void OnSelectColorCrystal(bool _checked) {
        Player.self.attribute.ColorCrystal = _checked;
    }

    void OnSelectDoubleCrystal(bool _checked) {
        // Double crystal is stored as a multiplier; PanelManager consumes the item only when it is
        // exactly 2.
        Player.self.attribute.Multiplier = _checked ? 2 : 1;
    }
}
