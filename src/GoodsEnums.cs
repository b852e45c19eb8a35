/// <summary>Where an item slot sits: the goods tip picks its buttons by it.</summary>
public enum GoodsPosType
{
    OtherDefault = 0,
    UIMoYinEquUI,
    UIMoYinPack,
    UIMoYinFJ,
}

/// <summary>The player's bags.</summary>
public enum PackageTYPE
{
    P_Bag = 1,
    P_Equip = 2,
    P_MoYin = 3,
}

/// <summary>Inscription slots: 1 (the weapon) to 10.</summary>
public enum EQUIP_MOYINPOS
{
    MOYIN_POS_UNKNOW = 0,
    MOYIN_POS_WEAPON = 1,
    MOYIN_POS_SIZE = 11,
}

/// <summary>Addon values an item carries beyond its table row; property types 3001 to 3018 are inscription properties.</summary>
public enum EGOODS_ADDON_PRO
{
    EGAP_QUALITY = 1,
    EGOODSADDON_MOYIN_MIN = 3000,
    EGOODSADDON_MOYIN_MAX = 3019,
}

/// <summary>Currency types; each has a goods row (Goods.xml Currency) for its icon and name.</summary>
public enum EMoneyList
{
    EML_GOLD = 51,
    EML_GEM = 52,
    EML_COUPONS = 53,
    EML_LILIAN = 54,
    EML_SIGIL = 55,
    EML_RUNESS = 56,
    ECOIN_MOYIN_GOLD = 57,
}
