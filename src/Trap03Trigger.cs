/*
 * Hurts the player when Armor is above 0 and otherwise kills them, skipping players who are
 * already dead or invincible.
 */
using UnityEngine;

public class Trap03Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if ( Player.self.invincibleLastTime > 0f)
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
