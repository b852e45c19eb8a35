/*
 * Holds the app-wide base configuration as static fields and fills them at startup. InitBaseData_
 * first restores the language, then reads BaseConfig from streaming assets. It picks the entry
 * whose ConfigID matches the file's top-level ConfigID and copies that entry into this class and
 * into static fields of SDKManager, TTSDK, NetManager and LOG. If the file cannot be read, no
 * entry matches, or an exception is thrown, the remaining fields keep their defaults and the
 * problem is logged.
 */
using System;
using UnityEngine;

/// <summary>
/// APP基础配置
/// </summary>
public class BaseData
{
	/// <summary>
	/// 游戏类型
	/// </summary>
	public static APPType appType= APPType.Development;
	/// <summary>
	/// 游戏网络类型
	/// </summary>
	public static APPNetType appNetType = APPNetType.Local;
	/// <summary>
	/// 渠道SDK类型（已弃用）
	/// </summary>
	public static APPSDKType appSDKType = APPSDKType.MySDK;
	/// <summary>
	/// SDK整合后台标记
	/// </summary>
	public static int SDKPlatform = 0;
	/// <summary>
	/// 充值方式-0，道具充值，1，钻石充值
	/// </summary>
    public static int PlatformRechargeType = 1;
	/// <summary>
	/// 默认域名
	/// </summary>
    public static string DeviceInfoURL = string.Empty;
	/// <summary>
	/// 公告路径
	/// </summary>
    public static string NoticeConfigURL = string.Empty;
    /// <summary>
    /// 配置文件下载路径 Key：val=appConfigURL+AppConfig.xml
    /// </summary>
    public static string URLAppConfig = string.Empty;
    /// <summary>
    /// 配置文件下载地址 back
    /// </summary>
    public static string URLAppBackConfig = string.Empty;

    public static string GameBaseVersion = string.Empty;
    /// <summary>
    /// 初始化基础配置
    /// </summary>
    public static void InitBaseData_()
    {
        // 初始化语言
		AppLocalization.InitBase ();

        try
        {
            XMLBaseConfig _config = MyXML.LoadXml<XMLBaseConfig>(Application.streamingAssetsPath + "/BaseConfig.unity3d", true);
            if (_config == null)
            {
                if (LOG.LogError)
                    Debug.LogError("读取BaseConfig失败");
                return;
            }
            // The top-level ConfigID selects which baseList entry applies; the first match wins,
            // and the method returns right after copying it.
            int configID = _config.ConfigID;
			GameBaseVersion = _config.GameBaseVersion;

			SDKManager.TTDataURL = _config.TTDataURL;

            for (int i = 0; i < _config.baseList.Count; i++)
            {
                if (_config.baseList[i].ConfigID == configID)
                {
                    var _baseInfo = _config.baseList[i];
                    appType = (APPType)_baseInfo.AppType;
                    appNetType = (APPNetType)_baseInfo.AppNetType;
                    appSDKType = (APPSDKType)_baseInfo.SDKType;
                    URLAppConfig = _baseInfo.AppConfigUrl;

                    SDKPlatform = _baseInfo.SDKPlatform;
                    // The notice file sits next to the app config: ".../AppConfig.xml" becomes
                    // ".../AppConfig_Notice.xml".
                    NoticeConfigURL = _baseInfo.AppConfigUrl.Replace(".xml", "_Notice.xml");
                    DeviceInfoURL = _baseInfo.DeviceInfoURL;
                    PlatformRechargeType = _baseInfo.PlatformRechargeType;

                    // 后台对域名的解析有冲突，导致部分配置功能失效。现修改头文件解析方式
                    int index = 0;
                    for (int j = 0; j < 3; j++)
                    {
                        int start = index <= 0 ? 0 : index + 1;
                        index = _baseInfo.AppConfigUrl.IndexOf('/', start);
                    }
                    // When the index found is not past position 0, URLAppBackConfig keeps its
                    // previous value.
                    if (index > 0)
                    {
                        string subName = URLAppConfig.Remove(0, index + 1);
                        URLAppBackConfig = _config.BackYuMing + subName;
                    }

                    if (LOG.Log)
                        Debug.Log("BaseConfig " + configID + ": AppConfig " + URLAppConfig + ", Notice " + NoticeConfigURL + ", Back " + URLAppBackConfig);

                    // 0 turns off all logging, 1 keeps errors only, and 2 turns on both; any other
                    // value leaves the LOG flags unchanged.
                    if (_baseInfo.Log == 0)
                    {
                        LOG.Log = false;
                        LOG.LogError = false;
                    }
                    else if (_baseInfo.Log == 1)
                    {
                        LOG.Log = false;
                        LOG.LogError = true;
                    }
                    else if (_baseInfo.Log == 2)
                    {
                        LOG.Log = true;
                        LOG.LogError = true;
                    }
					
					//sdk
					SDKManager.channelID = _baseInfo.ChannelID;
                    SDKManager.TokenURL = _baseInfo.TokenURL;
					//腾讯广点通
					SDKManager.gm_cid = _baseInfo.TT_cid;
					SDKManager.uwid = _baseInfo.TT_uwid;
					TTSDK.AccountURL = _baseInfo.AccountURL;
					NetManager.GameServer = _baseInfo.GameServer;

                    _baseInfo = null;
                    return;

                }
            }

            // Reached only when no entry matched the selected ConfigID.
            if (LOG.LogError)
                Debug.LogError("未找到configID:"+configID+" 的相关配置，请仔细检查");
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }
}
