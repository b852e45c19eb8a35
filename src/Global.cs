/*
 * Keeps process-wide static state. It holds a millisecond clock built from the last server
 * timestamp plus locally elapsed time, two FIFO lists of pop-up messages that drive UIManager, a
 * queue of talk sequences, and a screen scale cached against a 1334x750 reference. For each
 * message list, Add appends and shows the UI. GetOne reads the head without removing it. HaveNext
 * drops the head and reports whether another entry is waiting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Global
{
	private const int NormalWidth = 1334;
	private const int NormalHeight = 750;

	public static int LifeTime = 0;
	public static uint WaitFightTime = 0;           //点击进入游戏到罪大到第1次接到主动消息的时间
	
	public static bool ChatUIIsOpen = false;
	public static ulong TimePing = 0;
    public static uint AccontMaxPlayerLevel = 0;    //账号角色的最高等级

	public static EGAMETYPE GameType = EGAMETYPE.Beta;
	public static int GameType_ = 1;

	private static ulong servertime = 0;
	private static ulong LoginStartTime = 0;
	public static bool FontFixed = false;
	public static CreateType MainCreateType = CreateType.Unknow;
	public static bool NeedCreateAction = false;


	// 获取当前系统时间，单位毫秒
	public static ulong ServerTime
	{
		set
		{
			// Storing the local millisecond count at the same moment lets the getter add the time
			// elapsed since the server value arrived. DateTime ticks are 100 ns, so dividing by
			// 10000 gives milliseconds.
			servertime = value;
			LoginStartTime = (ulong)(DateTime.Now.Ticks / 10000);
		}
		get
		{

			// Example: if the value was set to 1,000,000 when the local count was 5,000, a read at
			// local 7,000 returns 1,002,000.
			return servertime + (ulong)(DateTime.Now.Ticks / 10000) - LoginStartTime;

		}
	}

    // 转换时间时需要生成服的时间过来（因为有时差）
	public static uint ServerTimeForSecond
	{
		get
		{
			return (uint)(ServerTime / 1000);
		}
	}

    // 生成服世界时间（总时间 - 1970年8小时）
	public static ulong WorldTime
	{
		get
		{
			// 8 hours is 28,800,000 ms, which is subtracted from ServerTime.
			ulong TimeZone = (1000 * 60 * 60 * 8); ;
			return (ServerTime - TimeZone);
		}
	}

	private static List<MyMessageInfo> messageList = new List<MyMessageInfo>();
	public static void AddMessage(MyMessageInfo info)
	{
		for (int i = 0; i < messageList.Count; i++)
		{
			// A non-text message whose dpType is already queued is dropped, but the tip is still
			// refreshed. Text messages are always appended.
			if ((messageList[i].dpType == info.dpType) && (info.dpType != MyMessageDpType.MMDT_TEXT))
			{
				UnitySingleton<UIManager>.Instance.TryToShowMessageTip(false);
				return;
			}
		}
		messageList.Add(info);
		UnitySingleton<UIManager>.Instance.TryToShowMessageTip(false);
	}
	public static void ClearAllMessageTip()
	{
		messageList.Clear();
	}
	/// <summary>
	/// Calling this is how the current message is consumed. On an empty list it removes nothing and
	/// returns false.
	/// </summary>
	public static bool HaveNextMessage()
	{
		if (messageList.Count > 0)
		{
			messageList.RemoveAt(0);
		}
		return messageList.Count > 0;

	}
	/// <summary>
	/// Returns null when the list is empty.
	/// </summary>
	public static MyMessageInfo GetOneMessage()
	{
		if (messageList.Count > 0)
		{
			return messageList[0];
		}
		return null;

	}


	private static List<MyMessageNeedGoodsInfo> messageNeedGoodsList = new List<MyMessageNeedGoodsInfo>();
	public static void AddNeedGoodsMessage(MyMessageNeedGoodsInfo info)
	{
		for (int i = 0; i < messageNeedGoodsList.Count; i++)
		{
			// Uses the same duplicate rule as AddMessage, but it opens the need-goods tip window
			// instead.
			if ((messageNeedGoodsList[i].dpType == info.dpType) && (info.dpType != MyMessageDpType.MMDT_TEXT))
			{
				UnitySingleton<UIManager>.Instance.Open( UI_ID_NAME.UITipNeedGoods);
				return;
			}
		}
		messageNeedGoodsList.Add(info);
		UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITipNeedGoods);
	}
	public static void ClearAllNeedGoodsMessageTip()
	{
		messageNeedGoodsList.Clear();
	}
	public static bool HaveNextNeedGoodsMessage()
	{
		if (messageNeedGoodsList.Count > 0)
		{
			messageNeedGoodsList.RemoveAt(0);
		}
		return messageNeedGoodsList.Count > 0;

	}
	public static MyMessageNeedGoodsInfo GetOneNeedGoodsMessage()
	{
		if (messageNeedGoodsList.Count > 0)
		{
			return messageNeedGoodsList[0];
		}
		return null;

	}

	
	public static Queue<List<TalkChat>> talkMovieList = new Queue<List<TalkChat>>();

	private static float screenScale = -1;

	public static float ScreenScale
	{
		get
		{
			if (screenScale < 0)
			{
				// For example, on 1920x1080, scalew is about 1.439 and scaleh is 1.44.
				float scalew = 1f * Screen.width / NormalWidth;
				float scaleh = 1f * Screen.height / NormalHeight;
				// The smaller ratio is kept so the reference layout fits both dimensions. It is
				// cached after the first read, so later resolution changes are not picked up.
				screenScale = (scaleh < scalew) ? scaleh : scalew;
			}
			return screenScale;
		}
	}
}
