/*
 * Hurts the player, or kills them when no Armor is left. A player who is jumping, invincible or
 * dead passes unharmed.
 */
using UnityEngine;

public class Trap10Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if ( Player.self.invincibleLastTime > 0f || Player.self.doingJump)
        {
            return;
        }

        if (Player.self.attribute.Armor > 0)
        {
            Player.self.OnHurt();
        }
        else
        {
            Player.self.Dead(true);
        }
    }
}
