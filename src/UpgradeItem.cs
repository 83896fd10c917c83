using UnityEngine;

/// <summary>
/// An upgrade with levels 0 to 5. Its level is kept in PlayerPrefs under its id.
/// </summary>
[System.Serializable]
public class UpgradeItem {
    /// <summary>
    /// The crystal price of the next level, at levels 0 to 4.
    /// </summary>
    public static int[] levelCost = new int[]{200, 400, 800, 1600, 3200};

    public string id;

    public int Level {
        get { return PlayerPrefs.GetInt(id, 0); }
        set { PlayerPrefs.SetInt(id, value); }
    }
}
