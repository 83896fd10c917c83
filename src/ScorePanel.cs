/*
 * Each time the panel is enabled, shows the saved best score, coin count and distance from the
 * persistent value store.
 */
using UnityEngine;

public class ScorePanel : MonoBehaviour {
    public UILabel maxScoreLabel;
    public UILabel maxCoinLabel;
    public UILabel maxDistanceLabel;

    void OnEnable() {
        maxScoreLabel.text = "maxScore: " + PersistValues.self.MaxScore;
        maxCoinLabel.text = "maxCoin: " + PersistValues.self.MaxCoin;
        maxDistanceLabel.text = "maxDistance: " + PersistValues.self.MaxDistance;
    }
}
