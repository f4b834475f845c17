/// <summary>
/// Five kinds of tile; the printed grid shows each by its first letter, and no two share one.
/// </summary>
public enum TileType
{
    Arid,
    Fertile,
    Green,
    Plague,
    Scorched
}
