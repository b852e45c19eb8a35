/// <summary>Goods helpers.</summary>
public partial class Helper
{
    /// <summary>Puts the quality's frame ("Quality_1" to "Quality_6") on the sprite.</summary>
    public static void SetGoodQualityName(UISprite spr, int quality)
    {
        spr.spriteName = "Quality_" + quality;
    }
}
