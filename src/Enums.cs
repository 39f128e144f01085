/// <summary>
/// Modes the scripts switch on; DataKey names become PlayerPrefs keys through ToString.
/// </summary>
public enum GameStatusMode
{
    None,
    Play,
    Pause,
    GameOver
}

public enum ScreenMode
{
    HomePage,
    Toulanji,
    ThreePoint
}

public enum RoundMode
{
    RoundOne,
    RoundTwo
}

public enum Language
{
    cn,
    en
}

public enum DataKey
{
    Sound,
    ScoreHistory
}
