/*
 * Warning dialog handlers: closing returns to item selection, and getting crystals opens the
 * buy-coin panel.
 */
using UnityEngine;

public class MoneyWarnPanel : MonoBehaviour {
    void Close() {
        gameObject.SetActiveRecursively(false);
        PanelManager.me.choosePanel.SetActiveRecursively(true);
    }

    void GetCrystal() {
        gameObject.SetActiveRecursively(false);
        PanelManager.me.ShowBuyCoinPanel();
    }
}
