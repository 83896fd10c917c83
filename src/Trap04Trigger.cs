/*
 * Hurts the player while Armor is above 0 and otherwise kills them. Nothing happens if the player
 * is dead or invincible.
 */
using UnityEngine;

public class Trap04Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead || Player.self.invincibleLastTime > 0f )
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
