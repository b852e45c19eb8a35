/*
 * MyColor keeps an id-to-color-string table and wraps text in bracket color tags closed by "[-]".
 * NMLoger is a singleton that gathers named string values about the main player and events into
 * one dictionary. Callers run Init to clear it, call the recording methods, then read Logs, and
 * static counters track whether each Init is matched by one read. Every recording method uses
 * Dictionary.Add, so recording the same key twice between Init calls throws an ArgumentException.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDefine;

public class MyColor
{
    public MyColor()
    {

    }

    /// <summary>
    /// Static, so registered entries are shared by all callers; Init overwrites an existing id
    /// instead of throwing.
    /// </summary>
    static Dictionary<int, string> MyColors = new Dictionary<int, string>(); 

    public static void Init(int id,string _value)
    {
        MyColors[id] = _value;
    }

    public static string GetColor(EMyColor color)
    {
        if (MyColors.ContainsKey((int)color))
        {
            return MyColors[(int)color];
        }

        // Fallback for an id that was never registered, so GetColor(string, color) still wraps the
        // text.
        return "FFFFFF";
    }

    public static string SetColor(string strBase,EMyColor color)
    {
        string val = string.Empty;

        if (MyColors.ContainsKey((int)color))
        {
            val = val + "[" + MyColors[(int)color] + "]";
        }
        else
        {
            // Unlike GetColor(string, color), an unregistered color leaves the text without tags.
            return strBase;
        }

        // Example: with the color's id mapped to "FF0000", "Hi" becomes "[FF0000]Hi[-]".
        val = val + strBase + "[-]";

        return val;
    }

    public static string GetColor(string str,EMyColor color)
    {
        str = "[" + GetColor(color) + "]"+str+"[-]";
        return str;
    }

   public static string GetColor(int strid, EMyColor color)
    {
       // Looks up the text by string id in DataManager, then wraps it as above.
       return GetColor(UnitySingleton<DataManager>.Instance.GetString(strid),color);
   }
 
}

public class NMLoger : MySingleton<NMLoger> 
{
    /// <summary>
    /// Static counters shared by every NMLoger instance; the comparison in Init depends on them.
    /// </summary>
    static int initCount = 0;
    static int readCount = 0;

    private Dictionary<string, string> logs = new Dictionary<string, string>();
    public void Init()
    {
        // initCount counts Init calls and readCount counts reads of Logs. They differ when an Init is not
        // matched by exactly one read of Logs, and then an error is logged if LOG.LogError is set.
        if (NMLoger.initCount != NMLoger.readCount && LOG.LogError)
        {
            Debug.LogError("有问题！赶快查！");
        }
        NMLoger.initCount++;

        // Clears after the check, so the previous round's entries are gone whether or not they
        // were read.
        logs.Clear();
    }

    public Dictionary<string, string> Logs
    {
        get
        {
            // Every read counts, so reading Logs twice after one Init makes the counts differ at
            // the next Init.
            NMLoger.readCount++;
            return logs;
        }
    }

    public void Now()
    {
        logs.Add("Now", Helper.GetTime());
    }

    public void GetGem(int gem)
    {
        logs.Add("GetGem", gem.ToString());
    }

    public void UseGem(int gem)
    {
        logs.Add("UseGem", gem.ToString());
    }

    public void MyGem()
    {
        // Player fields are recorded only when MainPlayer exists; otherwise the key is simply
        // absent.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyGem", UnitySingleton<PlayerManager>.Instance.MainPlayer.pGem.ToString());
        }
    }

    public void GetMoney(int gold)
    {
        logs.Add("GetGold", gold.ToString());
    }

    public void UseGold(int gold)
    {
        logs.Add("UseGold", gold.ToString());
    }

    public void MyMoney()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyMoney", UnitySingleton<PlayerManager>.Instance.MainPlayer.pMoney.ToString());
        }
    }

    public void MyLevel()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("Level", UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel.ToString());
        }
    }

    public void MySex()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("Sex", UnitySingleton<PlayerManager>.Instance.MainPlayer.byGender.ToString());
        }
    }

    public void MyOccupation()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("Occupation", UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation.ToString());
        }
    }

    public void MyCamp()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyCamp", UnitySingleton<PlayerManager>.Instance.MainPlayer.m_btCamp.ToString());
        }
    }

    public void MyHonor()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyHonor", UnitySingleton<PlayerManager>.Instance.MainPlayer.duelHonour.ToString());
        }
    }

    public void MyStrength()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyStrength", UnitySingleton<PlayerManager>.Instance.MainPlayer.PhyStrength.ToString());
        }
    }

    public void MyExperience()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyExperience", UnitySingleton<PlayerManager>.Instance.MainPlayer.LifeExp.ToString());
        }
    }

    public void MyExploit()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            logs.Add("MyExploit", UnitySingleton<PlayerManager>.Instance.MainPlayer.Exploit.ToString());
        }
    }

    public void ServerName()
    {

    }

    /// <summary>
    /// Arbitrary keys share the dictionary with fixed ones such as "Now" or "GetGem", so reusing
    /// one of those names in the same round also throws.
    /// </summary>
    public void Add(string key,string val)
    {
        logs.Add(key, val);
    }

    public void Add(string key, int val)
    {
        logs.Add(key, val.ToString());
    }

    public void ItemIdx(int idx)
    {
        logs.Add("ItemIdx",idx.ToString());
    }
}
