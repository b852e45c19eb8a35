/*
 * Binds Color.xml through XmlSerializer: every Color element under the root becomes one ColorInfo,
 * and any attribute left out keeps the default set on its field.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GameDefine
{
    /// <summary>Data/Color.xml: the hex colour of each EMyColor.</summary>
    [XmlRoot("Colors")]
    public class ColorConfig
    {
        [XmlElement("Color")]
        public List<ColorInfo> colors = new List<ColorInfo>();
    }

    public class ColorInfo
    {
        [XmlAttribute("ID")]
        public int ID = 0;
        [XmlAttribute("Value")]
        public string Value = "FFFFFF";
    }
}
