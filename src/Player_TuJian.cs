using System.Collections.Generic;

/// <summary>The main player's pokedex: each card's level and stage, by card id.</summary>
public partial class Player
{
    public Dictionary<int, int> TuJianLevel = new Dictionary<int, int>();
    public Dictionary<int, int> TuJianStage = new Dictionary<int, int>();

    public void ChangeTuJianInfo(MSGS2C_POKEDEX_LEVELUP data)
    {
        TuJianLevel[data.id] = data.level;
    }

    public void ChangeTuJianStageInfo(MSGS2C_POKEDEX_STAGE data)
    {
        TuJianStage[data.id] = data.stage;
    }
}
