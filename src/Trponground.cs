/*
 * Kills the player on contact unless they are dead, invincible or in the middle of a jump.
 */
using UnityEngine;

public class Trponground : MonoBehaviour {

	void OnTriggerEnter () {
        if (Player.self.m_playerState == PlayerState.dead)
        {

            return;
        }

        if (Player.self.invincibleLastTime > 0f || Player.self.doingJump)
        {
            return;
        }

        Player.self.Dead(true);
	}
	

}
