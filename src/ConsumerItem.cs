using UnityEngine;

/// <summary>
/// A consumable sold in quantity for a price. The amount held is kept in PlayerPrefs under its id.
/// </summary>
[System.Serializable]
public class ConsumerItem {
    public string id;
    public int price;
    public int quantity;

    public int Amount {
        get { return GetAmountById(id); }
        set { PlayerPrefs.SetInt(id, value); }
    }

    public static int GetAmountById(string id) {
        return PlayerPrefs.GetInt(id, 0);
    }

    /// <summary>
    /// A negative amount spends.
    /// </summary>
    public static void AddAmountById(string id, int amount) {
        PlayerPrefs.SetInt(id, GetAmountById(id) + amount);
    }
}
