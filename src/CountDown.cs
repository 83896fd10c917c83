/*
 * Freezes the game on enable and counts 3, 2, 1 in real time, then restores timeScale and swaps
 * this panel for the play panel.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour
{
    public UILabel countDownLabel;

    void OnEnable() {
        Time.timeScale = 0f;
        countDownLabel.text = "3";
        
        Resume();
    }

    public void Resume() {
        StartCoroutine(ExecuteResume());
    }

    IEnumerator ExecuteResume() {
        countDownLabel.gameObject.active = true;
        // Real time is needed because timeScale is 0 here. With 2.4 s left the label shows
        // (int)3.4 = 3; with 0.3 s left it shows 1.
        float time = Time.realtimeSinceStartup + 3;
        
        while(time - Time.realtimeSinceStartup >= 0) {
            countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1);
            yield return 1;
        }
        
        countDownLabel.gameObject.active = false;

        Time.timeScale = 1f;

        PanelManager.me.CountDown.SetActiveRecursively(false);
        PanelManager.me.playPanel.SetActiveRecursively(true);
    }
}
