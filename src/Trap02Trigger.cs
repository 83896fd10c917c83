/*
 * Hurts the player while Armor is above 0, otherwise kills them. Players who are dead or
 * invincible, or whose downLastTime is positive, are unaffected.
 */
using UnityEngine;

public class Trap02Trigger : MonoBehaviour {


    void OnTriggerEnter()
    {
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        if ( Player.self.downLastTime > 0f || Player.self.invincibleLastTime > 0f)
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
