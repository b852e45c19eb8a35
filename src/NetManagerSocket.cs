/*
 * Owns the game connection. Awake builds the GameNet around a shared queue and registers one
 * handler per server message id. Start connects to the host and port in GameServer. Update drains
 * the queue on the main thread and calls each frame's handler. The queue is a ConcurrentQueue, so
 * it can be filled from a thread other than Update's; SendMsg serializes a message and passes the
 * bytes to GameNet.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NetManager's connection: connects to the game server named in the base config, and each frame
/// after the tables are loaded hands every message that came in to the handler registered for its id.
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    ConcurrentQueue<CmdInfo> receivedQueue = new ConcurrentQueue<CmdInfo>();
    /// <summary>
    /// Keyed by wire id; because kinds share their envelope's id, one handler receives the envelope
    /// and every kind sent under it.
    /// </summary>
    Dictionary<int, OnMessageEventHandler> handlers = new Dictionary<int, OnMessageEventHandler>();
    GameNet gameNet;

    /// <summary>The game server, "host:port", from the base config (BaseData).</summary>
    public static string GameServer = string.Empty;

    protected override void Awake()
    {
        base.Awake();
        // GameNet gets the queue it fills and must exist before Start connects.
        gameNet = new GameNet(receivedQueue);
        RegisterHandlers();
    }

    /// <summary>
    /// Every server message the client handles, by its id.
    /// </summary>
    void RegisterHandlers()
    {
        AddHandler(typeof(MSGS2C_INVITECODE_REWARDLIST), OnInviteShowListMsg);
        AddHandler(typeof(MSGS2C_INVITECODE_ADDREWARD), OnInviteAddRewardMsg);
        AddHandler(typeof(MSGS2C_INVITECODE_GETREWARDRESULT), OnInviteGetRetrueMsg);
        AddHandler(typeof(MSGS2C_HIDEUI), OnHideUIMsg);
        AddHandler(typeof(MSGS2C_MSERVERANSWER), OnKFQYMSG);
        AddHandler(typeof(MSGS2C_SEAL), OnSealMSG);
        AddHandler(typeof(MSGS2C_CHARM), OnCharmValueMSG);
        AddHandler(typeof(MSGS2C_POKEDEX), OnTuJianMSG);
        AddHandler(typeof(MSGS2C_ELESKILL), OnYsSkillMSG);
        AddHandler(typeof(MSGS2C_MOYIN), OnMoYinMSG);
        AddHandler(typeof(MSGS2C_LEADERWAR_HURTINFO), OnLeaderWarHurtInfo);
        AddHandler(typeof(MSGS2C_MC_AQUEST_LIST), OnRevelryList);
        AddHandler(typeof(MSGS2C_MC_AQUEST_GETREWARD), OnRevelryGetReward);
        AddHandler(typeof(MSGS2C_MC_FFZ_COUNT), OnRolloverCount);
        AddHandler(typeof(MSGS2C_MC_FFZ_RECEIVE), OnRolloverReceive);
        AddHandler(typeof(MSGS2C_MC__FFZ_GOODS_SHOW), OnRolloverGoods);
        AddHandler(typeof(MSGS2C_MC__FFZ_CUMU_REWARD), OnRolloverReward);
        AddHandler(typeof(MSGS2C_PRE_CUMUINFO), OnCumuInfo);
        AddHandler(typeof(MSGS2C_INVITECODE_INFO), OnInviteInfo);
        AddHandler(typeof(MSGS2C_INVITECODE_BINDRESULT), OnInviteBindResult);
        AddHandler(typeof(MSGS2C_COUNTRY_GETVAR), OnCountryGetVar);
    }

    void AddHandler(System.Type msgType, OnMessageEventHandler handler)
    {
        // A later registration for the same id replaces the earlier one, and a type missing from
        // MessageIds throws here, during Awake.
        handlers[MessageIds.GetId(msgType)] = handler;
    }

    void Start()
    {
        if (string.IsNullOrEmpty(GameServer))
        {
            if (LOG.LogError)
                Debug.LogError("NetManager: no game server in the base config");
            return;
        }
        // GameServer must be "host:port"; for example, "localhost:7000" connects to localhost on
        // port 7000.
        string[] address = GameServer.Split(':');
        gameNet.Connect(address[0], int.Parse(address[1]));
    }

    /// <summary>Frames stay queued until DataManager has loaded its tables, which the handlers read.</summary>
    void Update()
    {
        // While the tables are not loaded nothing is dequeued, so frames wait in order and none is
        // lost.
        if (!UnitySingleton<DataManager>.Instance.bDataLoaded)
            return;
        CmdInfo cmd;
        // Drains everything queued so far; if a handler throws, the loop stops and the remaining
        // frames wait for the next Update.
        while (receivedQueue.TryDequeue(out cmd))
        {
            OnMessageEventHandler handler;
            // A frame with no registered handler is still dequeued and dropped, with an error
            // logged only when error logging is on.
            if (handlers.TryGetValue(cmd.id, out handler))
            {
                if (LOG.Log)
                    Debug.Log("NetManager: received " + MessageIds.GetName(cmd.id));
                handler(cmd);
            }
            else if (LOG.LogError)
            {
                Debug.LogError("NetManager: no handler for message " + cmd.id);
            }
        }
    }

    public GameNet GetGameNet()
    {
        return gameNet;
    }

    public void SendMsg(object msg)
    {
        GetGameNet().Send(MySerializer.Serialize(msg));
    }

    public void Quit()
    {
        if (LOG.Log)
            Debug.Log("NetManager: quit");
        gameNet.Close();
    }
}
