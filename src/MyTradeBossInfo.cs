/// <summary>One guild boss damage row: the role and its score.</summary>
public class MyTradeBossInfo
{
    public uint roleID;
    public string rolename = string.Empty;
    public uint rolescore;
}
