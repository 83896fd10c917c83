/*
 * Kills the player on contact unless they are dead or invincible. A high trap is dodged while
 * downLastTime is positive, and a low one while jumping. isHigh is cleared on disable, so a reused
 * trap starts low.
 */
using UnityEngine;

public class Trap01Trigger : MonoBehaviour {

    public bool isHigh; // default is floor high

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
        
        if(isHigh && Player.self.downLastTime > 0f)
        {
            return;
        }

        if(!isHigh && Player.self.doingJump)
        {
            return;
        }
        Player.self.Dead(true);
    }

    void OnDisable()
    {
        isHigh = false;
    }

    public void SetHigh(bool flag)
    {
        this.isHigh = flag;
    }
}
