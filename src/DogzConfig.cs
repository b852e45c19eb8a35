using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Dogz.xml: the divine beasts and the fusion sets.</summary>
[XmlRoot("DogzConfig")]
public class DogzConfig
{
    [XmlElement("Dogz")]
    public List<SSInfoThis> dogzInfos = new List<SSInfoThis>();
    [XmlElement("HeCheng")]
    public List<SSHeChengSetInfo> heChengInfos = new List<SSHeChengSetInfo>();
}

/// <summary>A divine beast: name text, icon and the grade it has before its gear.</summary>
public class SSInfoThis
{
    [XmlAttribute("ID")]
    public int id = 0;
    [XmlAttribute("NameID")]
    public int nameID = 0;
    [XmlAttribute("Icon")]
    public string iconName = string.Empty;
    [XmlAttribute("Grade")]
    public int grade = 0;
}

/// <summary>A fusion set: Num beast gear pieces of this quality and step fuse into a better one.</summary>
public class SSHeChengSetInfo
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Quality")]
    public int Quality = 0;
    [XmlAttribute("StepLv")]
    public int StepLv = 0;
    [XmlAttribute("Num")]
    public int Num = 0;
}
