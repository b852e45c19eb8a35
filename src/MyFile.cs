using System.IO;
using UnityEngine;

/// <summary>
/// Opens the client's text files.
/// </summary>
public class MyFile
{
    /// <summary>
    /// Returns null when the file is not there; logError says whether that is logged.
    /// </summary>
    public static StreamReader LoadFile(string path, bool logError)
    {
        if (!File.Exists(path))
        {
            if (logError && LOG.LogError)
                Debug.LogError("file not found: " + path);
            return null;
        }
        return new StreamReader(path, CONST.MyEncoding);
    }
}
