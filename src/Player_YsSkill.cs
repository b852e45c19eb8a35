using System.Collections.Generic;

/// <summary>An element rune the player holds: in the bag (skillid 0) or in slot pos of a skill.</summary>
public class YsRune
{
    public uint id;
    public int index;
    public int level;
    public int skillid;
    public int pos;
}

/// <summary>The main player's element skills and runes.</summary>
public partial class Player
{
    public List<int> YsSkills = new List<int>();
    public List<YsRune> YsRunes = new List<YsRune>();

    public YsRune GetYsRune(uint id)
    {
        return YsRunes.Find(r => r.id == id);
    }

    /// <summary>The rune goes into the slot; the one that sat there goes back to the bag.</summary>
    public void YsFuShiXQReturn(MSGS2C_ELESKILL_INLAY data)
    {
        foreach (YsRune r in YsRunes)
            if (r.skillid == data.skillid && r.pos == data.pos)
                r.skillid = r.pos = 0;
        YsRune rune = GetYsRune(data.runeid);
        if (rune == null)
            return;
        rune.skillid = data.skillid;
        rune.pos = data.pos;
    }

    public void YsFuShiZCReturn(MSGS2C_ELESKILL_REMOVE data)
    {
        foreach (YsRune r in YsRunes)
            if (r.skillid == data.skillid && r.pos == data.pos)
                r.skillid = r.pos = 0;
    }

    public void DeleteYsRune(uint id)
    {
        YsRunes.RemoveAll(r => r.id == id);
    }

    public void QhRuneReturn(MSGS2C_ELESKILL_INTENSIFY data)
    {
        YsRune rune = GetYsRune(data.runeid);
        if (rune != null)
            rune.level = data.level;
    }

    public void GetNewYsRune(MSGS2C_ELESKILL_GETRUNE data)
    {
        DeleteYsRune(data.runeid);
        YsRunes.Add(new YsRune { id = data.runeid, index = data.index, level = data.level });
    }

    public void GetNewYsSkill(MSGS2C_ELESKILL_ACTIVE data)
    {
        if (!YsSkills.Contains(data.skillid))
            YsSkills.Add(data.skillid);
    }
}
