using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset listing the bundles that have a version in one language; named "localization_" + language.
/// </summary>
public class DataLocalization : Object
{
    public List<string> asstes = new List<string>();
}
