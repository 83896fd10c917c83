using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the attack animation, then deals the hit 0.3 seconds later.
/// </summary>
public class Trap12Trigger : MonoBehaviour {

    public Animation ani;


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

        // Each touch starts its own coroutine.
        StartCoroutine(ExecuteAttack());
	}

    IEnumerator ExecuteAttack()
    {
        ani.Play("chr_monster_attack");
        // The hit is decided after the wait, so the dead and invincible checks are run again then.
        yield return new WaitForSeconds(0.3f);

        if (Player.self.m_playerState == PlayerState.dead || Player.self.invincibleLastTime > 0f)
        {
            yield break;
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
