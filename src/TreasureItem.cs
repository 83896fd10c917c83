/// <summary>
/// A treasure. It is unlocked by id through CharacterItem.SetUnlockedById, as a chest prize does.
/// </summary>
[System.Serializable]
public class TreasureItem {
    public string id;
    public string imageName;
    public string description;

    /// <summary>
    /// 1 when unlocked.
    /// </summary>
    public int Unlocked {
        get { return CharacterItem.GetUnlockedById(id); }
    }
}
