/*
 * Shows the current run's crystals, distance and score when enabled, and stops game time by
 * setting timeScale to 0 at that moment.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {
    public UILabel scoreLabel;
    public UILabel distanceLabel;
    public UILabel crystalLabel;

    void OnEnable() {
        crystalLabel.text = "Crystal : " + Player.self.attribute.CurCoin;

        distanceLabel.text = "Distance : " + (int)Player.self.attribute.CurDistance;
        
        scoreLabel.text = "Score : " + (int)Player.self.attribute.CurScore;

        Time.timeScale = 0f;
    }
}
