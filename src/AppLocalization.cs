/*
 * Tracks the selected language code and the owned language codes, saving both through
 * LocalSetting, and resolves localized asset bundles and UI atlases. InitBase restores the saved
 * choice and falls back to the first two lines of language.txt in streaming assets. LoadAtlas then
 * requests the localization table plus the shared and language-prefixed atlas bundles, and their
 * callbacks fill static caches. TryGetAtlas, GetLocalizationName and NeedLocalization read those
 * caches, so their answers depend on which asynchronous loads have completed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AppLocalization
{
	public static string Localization = string.Empty;

	public static string LocalizationPre
	{
		get
		{
			if (string.IsNullOrEmpty (Localization)) {
				return string.Empty;
			}
			return "@"+Localization+"_";
		}
	}
	private static List<UIAtlas> my_atlas = new List<UIAtlas>();
	/// <summary>
	/// localization_assets maps each table name to its asset list; localizationAssets is used as a
	/// set of the asset names localized for the current language, and its byte values are ignored.
	/// </summary>
	private static Dictionary<string, List<string>> localization_assets = new Dictionary<string, List<string>>();
	
	private static Dictionary<string,byte> localizationAssets = new Dictionary<string, byte>();
	
	//读取的key
	private static string LK1 = "KeyLl1I";
    /// <summary>
    /// Owned codes joined with underscores; starting empty, SetUse("4") then SetUse("7") gives
    /// "_4_7".
    /// </summary>
    private static string beOwned = string.Empty;
	private static string LKey = "KeyLanguage";


	public static void SetUse(string value)
	{
		// Membership is a substring test, so a value already contained in the string is not
		// appended again; the whole string is saved on every call.
		if (beOwned.IndexOf(value) < 0) {
			beOwned += "_"+value;
		}
		LocalSetting.SetString(LK1,beOwned);
	}
   
    
    public static bool BeOwned(string str)
    {
		// An empty code stands for the base language and always counts as owned.
		if (str == string.Empty) {
			return true;
		}
        return beOwned.IndexOf(str) >= 0;
    }

	public static void SetLanguage(string language)
	{
		Localization = language;
		// An empty selection is saved as "0" so InitBase can tell an explicit default from no
		// saved choice; InitBase turns "0" back into empty.
		if (language == string.Empty) {
			language = "0";
		}
		LocalSetting.SetString(LKey,language);
	}
	/// <summary>
	/// 选择默认
	/// </summary>
	public static void SetLanguageBaseNull()
	{
		// Saving an empty value makes the next InitBase take the language from language.txt again.
		LocalSetting.SetString(LKey,string.Empty);
	}
	public static void InitBase ()
	{
		Localization = string.Empty;
		string local = LocalSetting.GetString (LKey);
		Localization = local;
		if (Localization == "0") {
			Localization = string.Empty;
		}

		beOwned = string.Empty;
		beOwned = LocalSetting.GetString (LK1);

		try {
			using(StreamReader reader = MyFile.LoadFile(Application.streamingAssetsPath+"/language.txt",false)){
				if(reader != null)
				{
					string line = reader.ReadLine();
					
					// The file's first line applies only when nothing was saved; the word
					// "language" is stripped, so a line "language7" yields "7".
					if (line != null && string.IsNullOrEmpty (local)){
						Localization = line.Replace("language",string.Empty);
						if (Localization == "auto") {
							// "auto" picks a code from the device language, using "3" for any
							// language not listed.
							switch (Application.systemLanguage) {
							case SystemLanguage.German:
								Localization = "7";
								break;
							case SystemLanguage.Portuguese:
								Localization = "9";
								break;
							case SystemLanguage.Russian:
								Localization = "8";
								break;
							case SystemLanguage.Spanish:
								Localization = "4";
								break;
							case SystemLanguage.Turkish:
								Localization = "5";
								break;
							default:
								Localization = "3";
								break;
					   		}

						}
										
					}
					// The second line seeds the owned codes only when none were saved.
					line = reader.ReadLine();
					if (line != null && string.IsNullOrEmpty (beOwned)){
						beOwned = line;
						if (beOwned == null) {
							beOwned = string.Empty;
						}
					}

				}
			}
			if (LOG.Log)
				Debug.Log("Language: " + Localization + ", owned: " + beOwned);

		} catch (System.Exception e) {
			Debug.LogException(e);
		}
	}
	
	public static void LoadAtlas(){
		// Every cache is cleared before reloading, so atlases from an earlier language are
		// dropped; the loads below finish asynchronously and in no fixed order.
		localization_assets.Clear();
		localizationAssets.Clear();
		
		my_atlas.Clear ();
		LoadZone();
		//本地下载对象池
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle("b.uicommon.unity3d", "uicommon", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle("b.molatlas.unity3d", "moLatlas", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle("b.goodsicon.unity3d", "goodsicon", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle("b.totematla.unity3d", "totematla", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle("b.elderatlas.unity3d", "elderatlas", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle("b.goodsicon1.unity3d", "goodsicon1", typeof(GameObject), OnLoadedUIAtlas));
	
	
		//单独下载的语言
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle(LocalizationPre+"b.medal.unity3d", "medal", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle(LocalizationPre+"b.chatlas.unity3d", "chatlas", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle(LocalizationPre+"b.loginatlas.unity3d", "loginatlas", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle(LocalizationPre+"b.otheratlas.unity3d", "otheratlas", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle(LocalizationPre+"b.uicommon99.unity3d", "uicommon99", typeof(GameObject), OnLoadedUIAtlas));
		UnitySingleton<CoroutineManager>.Instance.MyStart (AssetBundleManager.loader.LoadSingle(LocalizationPre+"b.goodsicon99.unity3d", "goodsicon99", typeof(GameObject), OnLoadedUIAtlas));

	}
	
	public static UIAtlas TryGetLocalizationAtlas(string atlasName)
	{
		// Only bundles listed for the current language qualify; the atlas is then matched by exact
		// object name, and the result is null until it has loaded.
		string bundleName = Helper.GetABFormat (AssetType.Base, atlasName);
		if (localizationAssets.ContainsKey (bundleName)) {
			for (int i = 0; i < my_atlas.Count; i++) {
				if (atlasName == my_atlas[i].name) {
					return my_atlas[i];
				}
			}
		}
		return null;
	}
	
	static void OnLoadedUIAtlas(AssetBundleLoadAssetOperation requst)
	{
		GameObject go = requst.GetAsset<GameObject>();
		if(go != null)
		{
			// Atlases are kept in arrival order, which is the order the searches below use.
			my_atlas.Add(go.GetComponent<UIAtlas>());
		}
	}
	//---查找方法---
	public static UIAtlas TryGetAtlas(string spName)
	{
		if (string.IsNullOrEmpty (spName)) {
			return null;
		}
		// Returns the first loaded atlas that contains the sprite, so when several atlases share a
		// sprite name, the earliest one to load wins.
		for (int i = 0; i < my_atlas.Count; i++) {
			if (my_atlas [i].HaveSpriteName (spName))
				return my_atlas [i];
		}
        if (LOG.LogError && !string.IsNullOrEmpty(spName)) 
        {
            Debug.LogError("图集错误，没有找到：" + spName);
        }
		return null;
	}
	
	static void LoadZone()
	{
	
		// Runs as a coroutine on the App singleton; OnInit receives the loaded table assets.
		App.Instance.StartCoroutine  (AssetBundleManager.loader.LoadData ("localization", OnInit));
	}
	
	static void OnInit(Object[] assets)
	{

		for (int i = 0; i < assets.Length; i++) {
			// Each asset is cast to DataLocalization; if a name repeats, the last list is kept.
			localization_assets [assets [i].name] = (assets [i] as DataLocalization).asstes;
		}
		// For Localization "7", the table named localization_7 supplies the asset names; with no
		// language, the key is "localization_".
		string keyName = "localization_"+Localization;
		if (localization_assets.ContainsKey (keyName)) {
		
			for (int i = 0; i < localization_assets[keyName].Count; i++) {
				localizationAssets[localization_assets[keyName][i]] = 0;
			}
		}
	
	}
	
	public static string GetLocalizationName(string assetName)
	{
		if (localizationAssets.ContainsKey (assetName)) {
			// A listed name x with Localization "7" becomes "@7_x"; unlisted names come back
			// unchanged.
			return LocalizationPre+assetName;
		}
		return assetName;
	}
	public static bool NeedLocalization(string assetName)
	{
		return localizationAssets.ContainsKey (assetName);
	}
	
	//@zh_
	public static void GetLocalization(string name,out string local,out bool needUpdate)
	{
		local = null;
		needUpdate = false;
		// Reverses the prefix: "@7_x" gives local "7", so the name needs an underscore after the
		// @. needUpdate is true when that code is owned or is the current language.
		if (name.StartsWith ("@")) {
			local = name.Substring(1,name.IndexOf('_')-1);
			needUpdate = BeOwned(local) || Localization == local;
		}
	}
	
	
}
