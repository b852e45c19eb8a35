/// <summary>
/// Text colours by id (Data/Color.xml); 1 to 6 are the goods qualities, so a quality casts to its colour.
/// </summary>
public enum EMyColor
{
    White = 1,
    Green = 2,
    Blue = 3,
    Purple = 4,
    Orange = 5,
    Red = 6,
    GRAY = 7,
}
