using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Text.xml: every string id the client shows.</summary>
[XmlRoot("Texts")]
public class TextConfig
{
    [XmlElement("Text")]
    public List<TextInfo> texts = new List<TextInfo>();
}

public class TextInfo
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Value")]
    public string Value = string.Empty;
}

/// <summary>Data/FunctionOpen.xml: the level each function opens at and the text shown before.</summary>
[XmlRoot("FunctionOpens")]
public class FunctionOpenConfig
{
    [XmlElement("Function")]
    public List<FunctionOpenInfo> functions = new List<FunctionOpenInfo>();
}

public class FunctionOpenInfo
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("OpenLevel")]
    public int OpenLevel = 0;
    [XmlAttribute("TipID")]
    public int TipID = 0;
}
