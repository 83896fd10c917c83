/*
 * Grants one chest reward: it either unlocks the character with this id or adds amount to the
 * consumable item with this id.
 */
using UnityEngine;

public class ChestContent : MonoBehaviour {

    public bool unlock;

    public string id;

    public int amount;


    public void Reward()
    {
        if (unlock)
        {
            CharacterItem.SetUnlockedById(id);
        }
        else
        {
            ConsumerItem.AddAmountById(id, amount);
        }
    }

}
