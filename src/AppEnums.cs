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
