/*
 * Runs the loading screen. Awake caches child widgets and then either shows the normal panel with
 * a random tip, background and self-advancing progress bar, or, for the arena scene type, loads a
 * separate arena loading prefab instead. When the dark option is on, FixedUpdate fades the
 * background in, holds it for two seconds, fades it out and swaps in another one. TakeBgGround
 * loads each texture and resets the fade state, which restarts the cycle.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;

public class UILoading : MonoBehaviour
{
    private UISlider sliProcess;
    private UILabel labTip;
    private UITexture uiTexture;
    private TweenAlpha tweenA;
    private GameObject objLoading;
    private GameObject uiArenaLoading;
    private GameObject UIKfBattleFLoading;
    private GameObject obj_Lab;
    private bool bInit = false;
    private bool ValueAdd = false;
    private bool bCheck = false;
    /// <summary>
    /// Static, so it counts Awake calls across every instance of this screen.
    /// </summary>
    private static int startNum;
    private UInt64 tweenAtime;

    void Awake()
    {
        InitCompent();
        if (startNum > 0)
        {
            uiTexture.mainTexture = null;//防止2次打开黑屏,开始login调用一次重置backGround
        }
        startNum++;
        if (!Global.FontFixed)//修改字体时第一次先解决Next bug
        {
            Global.FontFixed = true;
            FixDynamicFontBug();
        }

        if (SceneManager.preServerSceneType != ServerSceneType.REGIONAI_TYPE_NEWARENA)
        {
            objLoading.SetActive(true);
            if (DataManager.AppConfig.FunctionCanUse((int)FunctionCheckType.SPECIAL_LOADING))
            {
                SetHideLoading(false);
                if (DataManager.AppConfig.FunctionCanUse((int)FunctionCheckType.SPECIA_LOADING_DARK))
                {
                    bCheck = true;
                    tweenA.enabled = true;
                    tweenA.alpha = 0;
                    tweenAtime = 0;
                }
                else
                {
                    tweenA.enabled = false;
                    bCheck = false;
                }
            }
            else
            {
                SetHideLoading();
                tweenA.enabled = false;
                bCheck = false;
            }

            if (uiArenaLoading != null)
            {
                GameObject.Destroy(uiArenaLoading);
            }
            SetTip();
            SetBackground();
            SetProgress(0f);
        }
        else
        {
            objLoading.SetActive(false);
            // Started on the App singleton, so the load continues if this object is destroyed;
            // ShowArenaLoading checks for that case.
            UnitySingleton<App>.Instance.StartCoroutine(AssetBundleManager.loader.Load(Helper.GetAssetBundleName(AssetType.UI, "arenaloading"), "arenaloading", typeof(GameObject), ShowArenaLoading));
        }
    }

    private void ShowArenaLoading(AssetBundleLoadAssetOperation request)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so a
        // callback that arrives after the screen is gone does nothing.
        if (this == null)
        {
            return;
        }
        if (request != null)
        {
            GameObject loadObj = request.GetAsset<GameObject>();
            if (loadObj != null)
            {
                uiArenaLoading = Instantiate(loadObj);
                if (uiArenaLoading != null)
                {
                    uiArenaLoading.transform.parent = transform;
                    uiArenaLoading.transform.localScale = Vector3.one;
                    uiArenaLoading.transform.localPosition = Vector3.zero;

                    uiArenaLoading.GetComponent<UIArenaLoading>().Show();
                }
            }
        }
    }
    /// <summary>
    /// Appends language strings until their running length passes 75000, then has NGUI prepare that
    /// text for the tip label. The string that crosses the limit is counted but not appended: with
    /// strings of 40000 and 36000 characters, only the first one is used.
    /// </summary>
    public void FixDynamicFontBug()
    {
        System.Text.StringBuilder fixSb = new System.Text.StringBuilder(65000);
        int charCount = 0;
        foreach (string langStr in UnitySingleton<DataManager>.Instance.LanguageData.Values)
        {
            charCount += langStr.Length;

            if (charCount > 75000)
                break;
            fixSb.Append(langStr);
        }
        labTip.UpdateNGUIText();
        NGUIText.Prepare(fixSb.ToString());
    }

    /// <summary>
    /// Runs once; besides caching widgets it turns the fade off and sets ValueAdd so the progress
    /// bar starts moving on its own.
    /// </summary>
    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        sliProcess = transform.FindChild("Loading/slider").GetComponent<UISlider>();
        labTip = transform.FindChild("Loading/Lab_Tip").GetComponent<UILabel>();
        uiTexture = transform.FindChild("Loading/bg").GetComponent<UITexture>();
        objLoading = transform.FindChild("Loading").gameObject;
        obj_Lab = transform.FindChild("Loading/_Lab").gameObject;

        tweenA = transform.FindChild("Loading/bg").GetComponent<TweenAlpha>();
        tweenA.enabled = false;
        ValueAdd = true;
    }

    void FixedUpdate()
    {
        if (ValueAdd)
        {
            // At 0.006 per fixed step, starting from zero it takes about 165 steps to reach 0.99,
            // after which it snaps to 1 and stops.
            sliProcess.value += 0.006f;
            if (sliProcess.value >= 0.99f)
            {
                sliProcess.value = 1;
                ValueAdd = false;
            }
        }
        if (bCheck)
        {
            // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds.
            UInt64 curTime = (UInt64)System.DateTime.Now.Ticks / 10000;
            // While no hold deadline is set, alpha rises by 0.02 per step, which is about 50 steps
            // from 0 to 1.
            if (tweenAtime <= 0)
                tweenA.alpha += 0.02f;
            if (tweenA.alpha >= 1f && tweenAtime <= 0)
            {
                // Once the background is fully visible, the deadline is set 2000 ms ahead.
                tweenAtime = curTime + 2000;
            }
            // After the deadline, alpha falls by 0.02 per step; reaching zero swaps the
            // background, and TakeBgGround then clears alpha and the deadline.
            if (tweenA.alpha > 0 && tweenAtime > 0 && tweenAtime < curTime)
            {
                tweenA.alpha -= 0.02f;
                if (tweenA.alpha <= 0)
                {
                    SetNextBackground();
                }
            }
        }
    }

    private void SetTip()
    {
        string strRandomTip = DataManager.Instance.GetLoadingTips();
        if (strRandomTip == string.Empty)
        {
            strRandomTip = DataManager.AppConfig._LoadingTips.Str;
        }
        labTip.text = strRandomTip;
    }

    private void SetBackground()
    {
        // Picks uniformly among the configured backgrounds; with none configured it uses
        // loading_bg00.
        if (OtherSetting.LoadingBG.Count > 0)
        {
            int iResIndex = UnityEngine.Random.Range(0, OtherSetting.LoadingBG.Count);
            StartCoroutine(TakeBgGround(OtherSetting.LoadingBG[iResIndex]));
        }
        else
        {
            StartCoroutine(TakeBgGround("loading_bg00"));
        }
    }

    private void SetNextBackground()
    {
        int tryCount = 0;
        string orgin = "loading_bg00";
        while (true)
        {
            // Random.Range with integer bounds excludes the maximum, so the candidate names run
            // from loading_bg01 to loading_bg03.
            int bgIndex = UnityEngine.Random.Range(1, 4);
            string strRandomBg = "loading_bg0" + bgIndex;
            if (string.Compare(orgin, uiTexture.mainTexture.name) == 0)
            {
                orgin = strRandomBg;
                break;
            }
            tryCount++;
            if (tryCount > 100)
            {
                break;
            }
        }

        StartCoroutine(TakeBgGround(orgin));
    }

    IEnumerator TakeBgGround(string assetName)
    {
        string assetBundleName = Helper.GetAssetBundleName(AssetType.Texture, assetName);
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(Texture), false);
        // A null request means the bundle could not be queued, so the error is logged and the
        // current background stays.
        if (request == null)
        {
            if (LOG.LogError) Debug.LogError("Load Error: " + assetName);
            yield break;
        }
        yield return StartCoroutine(request);
        uiTexture.enabled = false;
        yield return new WaitForEndOfFrame();
        Texture tex = request.GetAsset<Texture>();
        uiTexture.mainTexture = tex;
        yield return new WaitForEndOfFrame();
        uiTexture.enabled = true;
        tex = null;
        AssetBundleManager.UnloadAssetBundle(assetBundleName);
        if (DataManager.AppConfig.FunctionCanUse((int)FunctionCheckType.SPECIA_LOADING_DARK))
        {
            tweenA.alpha = 0;
            tweenAtime = 0;
        }
    }

    private void SetProgress(float sliValue)
    {
        InitCompent();
        // Values within 0.01 of either end snap to exactly 0 or 1: 0.995 becomes 1 and 0.005
        // becomes 0.
        if (sliValue >= 0.99f)
        {
            sliValue = 1;
        }
        if (sliValue <= 0.01f)
        {
            sliValue = 0;
        }
        sliProcess.value = sliValue;
    }

    /// <summary>
    /// The argument is the visibility: the default true shows the slider, tip and label, and false
    /// hides them.
    /// </summary>
    private void SetHideLoading(bool bShow = true)
    {
        sliProcess.gameObject.SetActive(bShow);
        labTip.gameObject.SetActive(bShow);
        obj_Lab.gameObject.SetActive(bShow);
    }
}
