/*
 * In-run display: keeps the coin and score labels current, forwards the speed buttons to the
 * player, and runs three-second real-time countdowns for resuming from pause and for reviving.
 * self exposes the single instance and is set in Awake. The resume countdown restores timeScale
 * and swaps the pause panel for the run panel; the revive countdown only returns the player to the
 * normal state.
 */
using UnityEngine;
using System.Collections;

public class RunningPanel : MonoBehaviour {
    public static RunningPanel self;
    public GameObject pausePanel;
    public GameObject runpanel;

    public UILabel coinLabel;
    public UILabel scoreLabel;
    public UILabel countDownLabel;

    private int curCoin = 0;
    private int curScore = 0;

    void Awake() {
        self = this;
    }

    void Update() {
        // Labels are refreshed every fifth frame to limit string building, so they can lag by up
        // to four frames.
        if (Time.frameCount % 5 == 0) {
            coinLabel.text = "coins:" + Player.self.attribute.CurCoin;

            scoreLabel.text = "score:" + (int)Player.self.attribute.CurScore;
        }
    }

    void OnEnable() {
        // The cached values only seed the labels on enable; Update reads the player's attributes
        // directly.
        curScore = (int)Player.self.attribute.CurScore;
        curCoin = Player.self.attribute.CurCoin;

        coinLabel.text = "Coins:" + curCoin;
        scoreLabel.text = "Score:" + curScore;

        countDownLabel.text = "3";
    }

    void SpeedUp() {
        Player.self.FastGameTime();
    }

    void SpeedDown() {
        Player.self.SlowGameTime();
    }

    void GamePause() {
    }

    public void Resume() {
        StartCoroutine(ExecuteResume());
    }

    IEnumerator ExecuteResume() {
        countDownLabel.gameObject.active = true;
        // Real time is used since timeScale is 0 while paused; the label shows whole seconds left
        // plus one, e.g. 3 with 2.1 s to go.
        float time = Time.realtimeSinceStartup + 3;

        while (time - Time.realtimeSinceStartup >= 0) {
            countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1);
            yield return 1;
        }

        countDownLabel.gameObject.active = false;

        Time.timeScale = 1f;

        pausePanel.SetActiveRecursively(false);
        runpanel.SetActiveRecursively(true);
    }

    public void Revive() {
        StartCoroutine(ExecuteRevive());
    }

    IEnumerator ExecuteRevive() {
        countDownLabel.gameObject.active = true;
        float time = Time.realtimeSinceStartup + 3;

        while (time - Time.realtimeSinceStartup >= 0) {
            countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1);
            yield return 1;
        }

        countDownLabel.gameObject.active = false;

        // timeScale is left unchanged here; only the player state is set back to normal.
        Player.self.m_playerState = PlayerState.normal;
    }
}
