using UnityEngine;

/// <summary>
/// The player's saved values, each kept in PlayerPrefs under its own name. The static self is set in
/// Awake.
/// </summary>
public class PersistValues : MonoBehaviour {
    public static PersistValues self;

    void Awake() {
        self = this;
    }

    /// <summary>
    /// The crystal balance that the store, the chest and the characters spend.
    /// </summary>
    public int CryStal {
        get { return PlayerPrefs.GetInt("CryStal", 0); }
        set { PlayerPrefs.SetInt("CryStal", value); }
    }

    public int MaxScore {
        get { return PlayerPrefs.GetInt("MaxScore", 0); }
        set { PlayerPrefs.SetInt("MaxScore", value); }
    }

    public int MaxCoin {
        get { return PlayerPrefs.GetInt("MaxCoin", 0); }
        set { PlayerPrefs.SetInt("MaxCoin", value); }
    }

    public int MaxDistance {
        get { return PlayerPrefs.GetInt("MaxDistance", 0); }
        set { PlayerPrefs.SetInt("MaxDistance", value); }
    }
}
