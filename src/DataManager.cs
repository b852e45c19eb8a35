using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDefine;

/// <summary>
/// The client's tables, read from StreamingAssets. The text, colour and function tables load at
/// start; when they are in, the app moves to _02_DataInitialize. Feature tables load on first use.
/// </summary>
public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    public static AppConfig AppConfig = new AppConfig();

    public Dictionary<int, string> LanguageData = new Dictionary<int, string>();

    Dictionary<int, FunctionOpenInfo> functionOpens = new Dictionary<int, FunctionOpenInfo>();

    public bool bDataLoaded = false;

    /// <summary>
    /// Reads StreamingAssets/Data/name.xml into its table class; null when the file is missing.
    /// </summary>
    public static T LoadTable<T>(string name) where T : class
    {
        return MyXML.LoadXml<T>(Application.streamingAssetsPath + "/Data/" + name + ".xml", true);
    }

    void Start()
    {
        StartCoroutine(LoadData());
    }

    IEnumerator LoadData()
    {
        AppConfig config = MyXML.LoadXml<AppConfig>(Application.streamingAssetsPath + "/AppConfig.xml", true);
        if (config != null)
            AppConfig = config;
        yield return null;

        TextConfig text = LoadTable<TextConfig>("Text");
        if (text != null)
        {
            for (int i = 0; i < text.texts.Count; i++)
                LanguageData[text.texts[i].ID] = text.texts[i].Value;
        }
        ColorConfig colors = LoadTable<ColorConfig>("Color");
        if (colors != null)
        {
            for (int i = 0; i < colors.colors.Count; i++)
                MyColor.Init(colors.colors[i].ID, colors.colors[i].Value);
        }
        FunctionOpenConfig functions = LoadTable<FunctionOpenConfig>("FunctionOpen");
        if (functions != null)
        {
            for (int i = 0; i < functions.functions.Count; i++)
                functionOpens[functions.functions[i].ID] = functions.functions[i];
        }
        yield return null;

        bDataLoaded = true;
        if (LOG.Log)
            Debug.Log("DataManager: tables loaded, " + LanguageData.Count + " texts");
        AppState.SetState(EAppState._02_DataInitialize);
    }

    public string GetString(int id)
    {
        string value;
        if (LanguageData.TryGetValue(id, out value))
            return value;
        if (LOG.LogError)
            Debug.LogError("text id not found: " + id);
        return string.Empty;
    }

    /// <summary>
    /// A function is open when the app config does not switch it off and the main player has its
    /// level; showTip puts its locked tip up when it is not.
    /// </summary>
    public bool FunctionCanUse(int id, bool showTip)
    {
        if (!AppConfig.FunctionCanUse(id))
            return false;
        FunctionOpenInfo info;
        if (!functionOpens.TryGetValue(id, out info))
            return true;
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player != null && player.byLevel >= info.OpenLevel)
            return true;
        if (showTip)
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, string.Format(GetString(info.TipID), info.OpenLevel));
        return false;
    }
}
