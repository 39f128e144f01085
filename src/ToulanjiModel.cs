/// <summary>
/// 一局投篮机战绩
/// </summary>
public class ToulanjiModel
{
    public string name;
    public int shootCount;
    /// <summary>
    /// Baskets (score halved) per shot taken; 0 when no shot was taken.
    /// </summary>
    public float hitRatio;
    public int highScore;
}
