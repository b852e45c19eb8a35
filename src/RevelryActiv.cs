/*
 * Reads task display rows from XML; each row builds its go-way from the window name and special
 * type the first time it is read, then keeps that object.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GameUtils
{
    /// <summary>A points-event task's display row (Data/RevelryActive.xml): icon, name and where its go-way leads.</summary>
    public class RevelryActiv
    {
        [XmlAttribute("ID")] public int ID;
        [XmlAttribute("Icon")] public string iconName;
        [XmlAttribute("NameID")] public int nameID;
        [XmlAttribute("GoUI")] public string goUI;
        [XmlAttribute("GoSpecial")] public int goSpecial;
        GoWayInfo _goWay;
        /// <summary>Null when the row names no window.</summary>
        public GoWayInfo goWay
        {
            get
            {
                // Enum.Parse throws when goUI is not a UI_ID_NAME member; goSpecial is cast to
                // SpecialGoWay unchecked.
                if (_goWay == null && !string.IsNullOrEmpty(goUI))
                    _goWay = new GoWayInfo { UIID = (UI_ID_NAME)System.Enum.Parse(typeof(UI_ID_NAME), goUI), SpecialType = (SpecialGoWay)goSpecial };
                return _goWay;
            }
        }
    }

    [XmlRoot("RevelryActives")]
    public class RevelryActivTable
    {
        /// <summary>
        /// Each Active element under the root becomes one row.
        /// </summary>
        [XmlElement("Active")] public List<RevelryActiv> rows = new List<RevelryActiv>();
    }
}
