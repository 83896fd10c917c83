/// <summary>
/// A chest prize's weight in the draw.
/// </summary>
[System.Serializable]
public class ChestItem {
    public int probability;
}
