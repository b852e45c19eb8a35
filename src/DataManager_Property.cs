using System.Collections.Generic;

/// <summary>Names, values and scores of item and growth properties, by property type (Data/Property.xml).</summary>
public partial class DataManager
{
    Dictionary<int, PropertyInfo> propertyTable;

    PropertyInfo GetPropertyInfo(int type)
    {
        if (propertyTable == null)
        {
            propertyTable = new Dictionary<int, PropertyInfo>();
            PropertyConfig config = LoadTable<PropertyConfig>("Property") ?? new PropertyConfig();
            for (int i = 0; i < config.props.Count; i++)
                propertyTable[config.props[i].Type] = config.props[i];
        }
        PropertyInfo info;
        return propertyTable.TryGetValue(type, out info) ? info : null;
    }

    public string GetAddtionProName(int type)
    {
        PropertyInfo info = GetPropertyInfo(type);
        return info == null ? string.Empty : GetString(info.NameIndex);
    }

    /// <summary>The value as shown: a percent type with decimals places ("1.5%" for 150 with 1), else the number.</summary>
    public string GetAddtionProValue(int type, int value, int decimals = 0)
    {
        PropertyInfo info = GetPropertyInfo(type);
        if (info != null && info.Percent == 1)
            return (value / 100f).ToString("F" + decimals) + "%";
        return value.ToString();
    }

    /// <summary>The property as it reads: its text with the value (e.g. "Attack +120"), else "Name +value".</summary>
    public string GetAddtionProFomatString(int type, int value)
    {
        PropertyInfo info = GetPropertyInfo(type);
        return info == null || info.TextID == 0 ? GetAddtionProName(type) + " +" + GetAddtionProValue(type, value, 1) : string.Format(GetString(info.TextID), value);
    }

    /// <summary>What the property adds to an item's score; 0 for a type the table lacks.</summary>
    public float GetPropertyScore(int type, int value)
    {
        PropertyInfo info = GetPropertyInfo(type);
        return info == null ? 0 : info.Score * value;
    }
}
