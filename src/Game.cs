/// <summary>
/// The drink picked on the selection screen, an index into Fruits.This_List.
/// </summary>
public static class Game
{
    public static int itemIndex;
}
