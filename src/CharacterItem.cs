using UnityEngine;

/// <summary>
/// A character for sale. Its unlocked flag is kept in PlayerPrefs under its id.
/// </summary>
[System.Serializable]
public class CharacterItem {
    public string id;
    public string name;
    public int price;

    /// <summary>
    /// 1 when unlocked.
    /// </summary>
    public int Unlocked {
        get { return GetUnlockedById(id); }
    }

    /// <summary>
    /// Whether the crystal balance covers the price; the buyer takes the price.
    /// </summary>
    public bool CanUnlock {
        get { return PersistValues.self.CryStal >= price; }
    }

    public static int GetUnlockedById(string id) {
        return PlayerPrefs.GetInt(id, 0);
    }

    /// <summary>
    /// Any id works, so a chest prize holding a treasure's id unlocks that treasure.
    /// </summary>
    public static void SetUnlockedById(string id) {
        PlayerPrefs.SetInt(id, 1);
    }
}
