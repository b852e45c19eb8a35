using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// StreamingAssets/AppConfig.xml: the switches that turn client functions off, and the default
/// loading tip.
/// </summary>
[XmlRoot("AppConfig")]
public class AppConfig
{
    [XmlElement("Function")]
    public List<AppFunctionSwitch> functions = new List<AppFunctionSwitch>();

    [XmlElement("LoadingTips")]
    public AppLoadingTips _LoadingTips = new AppLoadingTips();

    /// <summary>
    /// A function not listed is on.
    /// </summary>
    public bool FunctionCanUse(int id)
    {
        for (int i = 0; i < functions.Count; i++)
        {
            if (functions[i].ID == id)
                return functions[i].Open;
        }
        return true;
    }
}

public class AppFunctionSwitch
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Open")]
    public bool Open = true;
}

public class AppLoadingTips
{
    [XmlAttribute("Str")]
    public string Str = string.Empty;
}
