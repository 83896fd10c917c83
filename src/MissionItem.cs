using UnityEngine;

/// <summary>
/// A mission. Its completed flag is kept in PlayerPrefs under its id.
/// </summary>
[System.Serializable]
public class MissionItem {
    public string id;

    /// <summary>
    /// 1 when completed.
    /// </summary>
    public int Completed {
        get { return PlayerPrefs.GetInt(id, 0); }
    }
}
