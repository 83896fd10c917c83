/*
 * Kills the player on contact unless they are already dead or invincible; armor gives no
 * protection.
 */
using UnityEngine;

public class Trap05Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if (Player.self.invincibleLastTime > 0f)
        {
            return;
        }
        
        Player.self.Dead(true);
    }
}
