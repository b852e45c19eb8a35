/// <summary>Build kind from the base config.</summary>
public enum APPType
{
    Development = 0,
    Release = 1,
}

/// <summary>Which network the client talks to.</summary>
public enum APPNetType
{
    Local = 0,
    Extranet = 1,
}

/// <summary>Channel SDK kind (no longer used).</summary>
public enum APPSDKType
{
    MySDK = 0,
}

public enum EGAMETYPE
{
    Beta = 0,
    Release = 1,
}

/// <summary>How the main character was created.</summary>
public enum CreateType
{
    Unknow = 0,
    Create = 1,
    Login = 2,
}

/// <summary>AppConfig function switches (ids of its Function rows).</summary>
public enum FunctionCheckType
{
    KOR_GOOGLE = 2001,
    SPECIAL_LOADING = 2002,
    SPECIA_LOADING_DARK = 2003,
}

/// <summary>Kind of the server scene the player is in.</summary>
public enum ServerSceneType
{
    REGIONAI_TYPE_NORMAL = 0,
    REGIONAI_TYPE_NEWARENA = 1,
}

/// <summary>A way to a function that needs more than opening its window.</summary>
public enum SpecialGoWay
{
    NULL = 0,
    KR_BIND = 1,
}
