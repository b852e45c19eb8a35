using System.Xml.Serialization;

/// <summary>One property of an item: its type (a row of Data/Property.xml) and value.</summary>
public class PropertyBase
{
    [XmlAttribute("Type")]
    public int Type = 0;
    [XmlAttribute("Value")]
    public int Value = 0;
}
