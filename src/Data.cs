/// <summary>
/// The figures of the game being played; a new Data is the new game.
/// </summary>
public class Data
{
    public static Data Current;
    public int second;
    public int scoreNum;
    public int curNum;
    public int continueNum;
    public int viewIndex;

    public Data()
    {
        Current = this;
    }
}
