/*
 * Shows the finished run's crystals, distance and score, truncated to whole numbers, each time the
 * panel is enabled; restart resets the player and opens item selection rather than the main menu.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {
    public UILabel ScoreLabel;
    public UILabel DistanceLabel;
    public UILabel CrystalLabel;

    void OnEnable() {
        CrystalLabel.text = "Crystal : " + Player.self.attribute.CurCoin;

        DistanceLabel.text = "Distance : " + (int)Player.self.attribute.CurDistance;

        ScoreLabel.text = "Score : " + (int)Player.self.attribute.CurScore;
    }
    
    void ClickRestart() {
        Player.self.Restart();

        PanelManager.me.failPanel.SetActiveRecursively(false);
        PanelManager.me.choosePanel.SetActiveRecursively(true);
    }
}
