using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Reads an XML file into its class with XmlSerializer.
/// </summary>
public class MyXML
{
    public static T LoadXml<T>(string path, bool logError) where T : class
    {
        using (StreamReader reader = MyFile.LoadFile(path, logError))
        {
            if (reader == null)
                return null;
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            return serializer.Deserialize(reader) as T;
        }
    }
}
