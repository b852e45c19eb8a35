/*
 * Boots the game client. Init caps the frame rate at 30, adjusts the resolution, makes this object
 * persistent, creates the named persistent root objects, and then starts a coroutine. That
 * coroutine loads the base config, asks for permission through the SDK, and waits for it before
 * adding the core manager components to the manager root. After that, AppState listeners handle
 * two states: the start-scene state sets a flag on UIStart, and the data-initialize state adds the
 * gameplay managers, starts a repeating ObjectManager loop and, when enabled, the pad SDK. The
 * class also owns a global slow-motion timer: SetTimeScale changes Time.timeScale, and Update sets
 * it back to 1 once the requested real time has passed.
 */
using System.Collections;
using UnityEngine;

public class App : UnitySingleton<App>, IManager
{
    public static string AppVersion = "1.0";
    private const float _TimeScaleLastTime = 2.00f;
    public static bool AgreePermission = false;

    public static bool SupportPermission = true;
   
    /// <summary>
    /// Assigned only by NGGamepadInitialize, and only when the config enables that feature;
    /// otherwise it stays null.
    /// </summary>
    public static NGGameSDK NGGPad;

    private static GameObject ui;
	private static GameObject manager;
	private static GameObject voice;
	
	public static GameObject DynamicObject;
	public static GameObject checkPlayer;
    public static GameObject scriptEffect;
    private float updateInterval = 0.5F;
    private float fps;
    private int frames = 0;
    private double lastInterval;

    public float T1 = 5f;
    public float T2 = 5f;
    public float T3 = 5f;
    public float TTTT = 0.01f;
    private void OnApplicationQuit()
    {
        if (LOG.LogError)
            Debug.LogError("ApplicationQuit");
        // Passes application quit on to the NetManager singleton.
        UnitySingleton<NetManager>.Instance.Quit();
    }

    public bool Init()
    {
        Application.targetFrameRate = 30;
        SetResolution();
        // Runs after the frame rate and resolution are set; its coroutine part continues
        // asynchronously, so managers do not exist yet when Init returns true.
        AppInitialize();
        return true;
    }
	void InitCrashPlug()
	{
		BuglyAgent.ConfigDebugMode (false);
		BuglyAgent.InitWithAppId ("YOUR_BUGLY_APP_ID");
		BuglyAgent.EnableExceptionHandler ();
	}
    void StateInitialize()
    {
        //数据加载完毕
        AppState.AddListener(OnStartScene, EAppState._00_StartScene);
        AppState.AddListener(OnDatatInitialize, EAppState._02_DataInitialize);

    }
    void AppInitialize()
    {
        BaseSetting();
        BaseObjectInitialize();
        StartCoroutine(StartInit());
    }
    IEnumerator StartInit()
    {
        BaseData.InitBaseData_();
        InitPermission();
        // Checks once per frame, because yielding a plain value makes Unity resume on the next
        // frame. It keeps waiting until AgreePermission becomes true; when permission is
        // unsupported, the loop is skipped entirely.
        while (IsWaitingPermission())
        {
            yield return 5;
        }
        // Listeners are registered only after the base managers are attached, so the state
        // callbacks add their components to an already populated manager root.
        ManagerInitiialize();
        StateInitialize();
    }

    //正式版 开启
    static void InitPermission()
    {
        // Needs the manager root created in BaseObjectInitialize, which runs before this coroutine
        // starts; SupportPermission is overwritten here with the SDK's answer.
        manager.AddComponent<SDKManager>();
        SupportPermission = SDKManager.sdk.IsSupportFunction("Permission");
        if (SupportPermission)
        {
            SDKManager.sdk.TryCallFunction("Permission", new object[] { "sb" });
        }
    }
    //正式版 检测
    bool IsWaitingPermission()
    {
        // True keeps StartInit waiting; AgreePermission has to be set to true from outside this
        // method for startup to continue.
        return SupportPermission && !AgreePermission;
    }
    void BaseSetting()
    {
        DontDestroyOnLoad(this);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Platform.BaseSetting();

    }

    void OnStartScene(params object[] info)
    {
        UIStart.bStart = true;
    }
    void Loop()
    {
		MySingleton<ObjectManager>.Instance.Loop ();
    }
	//内购基础对象
    public void NGGamepadInitialize()
    {
        // When the feature check fails, nothing is created and NGGPad stays null.
        if (DataManager.AppConfig.FunctionCanUse(1001))
        {
            GameObject goSDK = null;
            // Passing a null reference makes InitBaseObject create a fresh persistent object named
            // NGGameSDK.
            InitBaseObject( ref goSDK, "NGGameSDK", true);
            NGGPad = goSDK.AddComponent<NGGameSDK>();
        }
    }
 
	void OnDatatInitialize(params object[] info)
    {
		voice.AddComponent<VoiceManager> ();
		manager.AddComponent<PlayerManager> ();
		manager.AddComponent<SoundManager> ();
        manager.AddComponent<MonsterManager>();
        manager.AddComponent<SummonManager>();
        manager.AddComponent<PetManager>();
      
       
        // ObjectManager starts ticking 0.5 s after data initialization, then every 0.1 s.
        InvokeRepeating("Loop",0.5f,0.1f);
       
        NGGamepadInitialize();
    }
   
    void ManagerInitiialize()
    {
        //----------------Other
		manager.AddComponent<TimerManager>();
        manager.AddComponent<CoroutineManager>();
		manager.AddComponent<AssetBundleManager>();
		manager.AddComponent<PoolManager>();
		manager.AddComponent<NetManager>();
        manager.AddComponent<TradeManager>();
		manager.AddComponent<NotificationManager>();
		manager.AddComponent<EffectManager>();
		manager.AddComponent<MyScriptController>();
		manager.AddComponent<GoodsManager>();
		manager.AddComponent<ActiveManager>();
		manager.AddComponent<SceneManager>();
		manager.AddComponent<BuildingManager>();
		manager.AddComponent<QuestManager>();
		manager.AddComponent<TeamManager>();
		
		ui.AddComponent<UIManager>();
		// ui was resolved in BaseObjectInitialize, so UIManager goes onto an existing _UIRoot when
		// the scene already has one.
		ui.transform.localPosition = new Vector3(-300f, -300f, 0);

		manager.AddComponent<DataManager>();
        manager.AddComponent<FBManager>();

        // This object does not go through InitBaseObject, so it is not marked DontDestroyOnLoad
        // here.
        var iosstrokit = new GameObject();
        LocalSetting.SysSetting.Init();
        iosstrokit.transform.name = "IOSStrokitManager";
        iosstrokit.AddComponent<IOSStrokitManager>();
    }

    private void BaseObjectInitialize()
    {
		InitBaseObject (ref voice, "_02_voice", true);
        InitBaseObject( ref manager, "_00_MANAGER",true);
        InitBaseObject( ref checkPlayer, "CheckPlayer",true);
        InitBaseObject( ref scriptEffect, "ScriptEffect",true);

        InitBaseObject(ref DynamicObject, "DynamicObject", true);
        // Both overlay panels use depth 10 and start their render queue at 3550; the script-effect
        // panel starts inactive.
        var scriptpanel = scriptEffect.AddComponent<UIPanel>();
        scriptpanel.depth = 10;
        scriptpanel.renderQueue = UIPanel.RenderQueue.StartAt;
        scriptpanel.startingRenderQueue = 3550;
        scriptEffect.SetActive(false);
        var dynamicpanel = DynamicObject.AddComponent<UIPanel>();
        dynamicpanel.depth = 10;
        dynamicpanel.renderQueue = UIPanel.RenderQueue.StartAt;
        dynamicpanel.startingRenderQueue = 3550;
        // Reuses a _UIRoot that already exists in the scene; InitBaseObject creates one only when
        // Find returned null, then renames it and makes it persistent.
        ui = GameObject.Find("_UIRoot");
        InitBaseObject( ref ui, "_UIRoot",true);
      
    }
    /// <summary>
    /// Fills obj in place: it creates a new empty GameObject only when obj is null, then always
    /// sets the name, and exempts the object from scene unloads when asked.
    /// </summary>
    private void InitBaseObject( ref GameObject obj, string name,bool dontDestroyOnLoad)
    {
        if (obj == null)
        {
            obj = new GameObject();
        }
        obj.name = name;
        if (dontDestroyOnLoad)
            DontDestroyOnLoad(obj);
    }
    private void OnFPS()
    {
    }
    /// <summary>
    /// 外界调用此function处理慢动作
    /// </summary>
    /// <param name="scale">0表示暂停，1为正常速度，2为加速，不能小于0 </param>
    /// <param name="lastTime">慢动作持续的时间 （真实时间）</param>
    /// <param name="delayTime">延迟开始的时间，不要为负数 （真实时间）</param>

    void _SetTimeScale(float scale, float lastTime, float delayTime = 0)
    {
        // A negative scale is clamped to 0, and a non-positive duration becomes the 2-second
        // default. For example, (0.2, 0) runs at 0.2 speed until OnTime sees 2 real seconds pass.
        // The start time comes from realtimeSinceStartup, so even a scale of 0 still expires.
        if (scale < 0)
            scale = 0;
        if (lastTime <= 0)
        {
            lastTime = _TimeScaleLastTime;
        }

        timeScaleStartBool = true;
        timeScaleLastTime = lastTime;
        timeScaleStartTime = Time.realtimeSinceStartup;
        Time.timeScale = scale;

    }
    IEnumerator SetTimeScaleDelay(float scale, float lastTime, float delayTime)
    {
        // Waits with WaitForSeconds, then applies the change the same way an immediate call would.
        yield return new WaitForSeconds(delayTime);
        _SetTimeScale(scale, lastTime, delayTime);
    }
    public static void SetTimeScale(float scale, float lastTime, float delayTime = 0)
    {
        // A zero or negative delay applies at once. A positive delay defers through a coroutine on
        // the singleton, so when it fires it overwrites whatever scale is active at that moment.
        if (delayTime > 0)
        {
            UnitySingleton<App>.Instance.StartCoroutine(UnitySingleton<App>.Instance.SetTimeScaleDelay(scale, lastTime, delayTime));
        }
        else
        {
            UnitySingleton<App>.Instance._SetTimeScale(scale, lastTime, delayTime);
        }

    }
    /// <summary>
    /// 设置默认速度
    /// </summary>
    public static void SetTimeScaleDefault()
    {
        // Clearing the flag stops OnTime from resetting again; calling this ends any slow motion
        // early.
        timeScaleStartBool = false;
        timeScaleLastTime = 0;
        timeScaleStartTime = 0;
        Time.timeScale = 1;
    }
    void OnTime()
    {
        // Checked every frame from Update. It measures real time, so the scale it restores does
        // not affect it.
        if (timeScaleStartBool && (Time.realtimeSinceStartup - timeScaleStartTime) >= timeScaleLastTime)
        {
            SetTimeScaleDefault();
        }
    }
    /// <summary>
    /// Static timer state shared by the static and instance time-scale methods; only one
    /// slow-motion window is tracked at a time.
    /// </summary>
    static float timeScaleLastTime = 0;

    static float timeScaleStartTime = 0;
    static bool timeScaleStartBool = false;

    void Update()
    {
        OnFPS();
        OnTime();
    }

    void SetResolution()
    {
        int _width = Screen.width;
        int _height = Screen.height;
        if (LOG.Log)
        {
            Debug.Log(string.Format("当前分辨率:{0}*{1}", _width, _height));
        }
        // Only screens wider than CONST.SCREEN_W_MAX are changed; Helper.GetNormalScreen rewrites
        // both dimensions by reference before the switch to full screen.
        if (_width > CONST.SCREEN_W_MAX)
        {
            Helper.GetNormalScreen(ref _width, ref _height);
            Screen.SetResolution(_width, _height, true);
            if (LOG.Log)
            {
                Debug.Log(string.Format("设置分辨率:{0}*{1}", _width, _height));
            }
        }
    }
}
