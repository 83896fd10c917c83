/*
 * Hurts the player if Armor is above 0 and otherwise kills them, ignoring contact while the player
 * is dead or invincible.
 */
using UnityEngine;

public class Trap07Trigger : MonoBehaviour {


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
