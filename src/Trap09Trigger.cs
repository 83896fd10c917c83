/*
 * Kills the player unless they are dead or invincible, or their downLastTime is positive; armor
 * gives no protection.
 */
using UnityEngine;

public class Trap09Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if ( Player.self.invincibleLastTime > 0f || Player.self.downLastTime > 0)
        {
            return;
        }

        Player.self.Dead(true);

    }
}
