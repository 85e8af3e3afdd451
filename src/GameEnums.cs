/// <summary>
/// Enumerations for swipe direction, score-adding mode and Russian/English formatting.
/// </summary>
public enum Swipe
{
    None,
    Up,
    Down,
    Left,
    Right
}

public enum TipeAddingScores
{
    none,
    one,
    two
}

public enum stringFormatLang
{
    Russian,
    English
}
