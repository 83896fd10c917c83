/// <summary>
/// The run's figures, and the choices made for it on the choose panel.
/// </summary>
[System.Serializable]
public class PlayerAttribute {
    public int CurCoin;
    public float CurDistance;
    public float CurScore;
    public int Armor;
    public bool Revivable;
    public bool ColorCrystal;
    /// <summary>
    /// 1, or 2 with the double-crystal item.
    /// </summary>
    public int Multiplier = 1;
}
