/*
 * Holds one XML Property element whose Type, Value and Name attributes map to fields; missing
 * attributes keep the zero or empty defaults.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("Property")]
public class OccFourStageProperty
{
    [XmlAttribute("Type")]
    public int Type = 0;
    [XmlAttribute("Value")]
    public int Value = 0;
    [XmlAttribute("Name")]
    public string Name = string.Empty;
}
