/*
 * Refreshes the crystal label from saved values every 0.1 s of scaled game time instead of every
 * frame.
 */
using UnityEngine;

public class CrystalUpdate : MonoBehaviour {
    public UILabel crystalLabel;
    private float updateTime = 0f;

    void Update() {
        updateTime -= Time.deltaTime;
        if (updateTime < 0f) {
            crystalLabel.text = "" + PersistValues.self.CryStal;
            updateTime = 0.1f;
        }
    }
}
