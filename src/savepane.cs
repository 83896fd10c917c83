/*
 * Save prompt handlers: save restores the player at the save point, facing its forward direction,
 * sets the normal state and starts the countdown panel; cancel closes the prompt and shows the
 * fail panel.
 */
using UnityEngine;

public class savepane : MonoBehaviour
{

    void save()
    {
        Player.self.saverest();
        Player.self.transform.position = Player.self.savePoint.position;
        Player.self.transform.rotation = Player.self.savePoint.rotation;
        Player.self.SetForwardDirection(Player.self.savePoint.forward);

        Player.self.m_playerState = PlayerState.normal;
        PanelManager.me.savepanel.SetActiveRecursively(false);
        // CountDown freezes time on enable and resumes it after three seconds.
        PanelManager.me.CountDown.SetActiveRecursively(true);


    }
    void cancel()
    {
        PanelManager.me.savepanel.SetActiveRecursively(false);
        PanelManager.me.failPanel.SetActiveRecursively(true);
  }
}
