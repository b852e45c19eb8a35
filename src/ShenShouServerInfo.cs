using System.Collections.Generic;

/// <summary>
/// The server's state of one of the player's divine beasts: unlocked (isOpen 1), assisting in
/// battle (isUse 1), and the gear it wears by slot 1 to 5.
/// </summary>
public class ShenShouServerInfo
{
    public int id = 0;
    public int isOpen = 0;
    public int isUse = 0;
    public Dictionary<int, SSEquipServer> dicEquip = new Dictionary<int, SSEquipServer>();
}

/// <summary>
/// A piece of divine beast gear, worn or in the beast bag: item id, goods row, quality, intensify
/// level and the grade it adds to the beast that wears it.
/// </summary>
public class SSEquipServer
{
    public uint EquipID = 0;
    public uint baseIndex = 0;
    public int Quality = 0;
    public uint intensifyLevel = 0;
    public int EquipGrade = 0;
}
