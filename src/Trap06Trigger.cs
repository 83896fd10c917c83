/*
 * Kills the player on contact unless they are dead or invincible.
 */
using UnityEngine;

public class Trap06Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead || Player.self.invincibleLastTime > 0f)
        {

            return;
        }

        Player.self.Dead(true);
    }
}
