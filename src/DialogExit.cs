/*
 * Button handlers for an exit dialog. Cancel hides it, shows an interstitial ad and quits the
 * application; clickNo returns to the main panel; Confirm restarts the player and closes the fail
 * and pause panels before showing the main panel.
 */
using UnityEngine;

public class DialogExit : MonoBehaviour {
    void Cancel()
    {
        this.gameObject.SetActiveRecursively(false);
        Adunion4Unity.Instance.showInterstitialAd("gameexit");
        Application.Quit();
        Adunion4Unity.Instance.closeBannerAd();

    }

    void clickNo()
    {
        this.gameObject.SetActiveRecursively(false);


        PanelManager.me.mainPanel.SetActiveRecursively(true);
    }

    void Confirm()
    {
        this.gameObject.SetActiveRecursively(false);
        Player.self.Restart();

        PanelManager.me.failPanel.SetActiveRecursively(false);
        PanelManager.me.pausePanel.SetActiveRecursively(false);
        PanelManager.me.mainPanel.SetActiveRecursively(true);
    }
}
