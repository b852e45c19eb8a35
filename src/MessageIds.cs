/*
 * Holds every message class name with its numeric wire id in one ordered list. GetId maps a
 * message type to its id by the type's simple name, and is used both for sending and for
 * registering handlers. GetName maps a received id back to a name. Several names share one id, so
 * only the name-to-id direction is one-to-one, and list order decides which name an id gives back.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The one table of message ids. The kinds of a message that is read again by its msgtype
/// (MSGS2C_MOYIN_QIANGHUA...) travel under their envelope's id, listed after it.
/// </summary>
public static class MessageIds
{
    /// <summary>
    /// Order matters: the envelope of a shared id must come before its kinds, because GetName
    /// returns the first match. For example, id 2505 gives MSGS2C_MSERVERANSWER, while GetId also
    /// gives 2505 for each of the four names listed after it.
    /// </summary>
    static readonly List<KeyValuePair<string, int>> table = new List<KeyValuePair<string, int>>
    {
        // client to server
        Id("MSGC2S_MOYIN_STRENGTHENING", 1001),
        Id("MSGC2S_MOYIN_AUTO_DECOMPOSITIOND", 1002),
        Id("MSGC2S_PRE_QUESTCUMURECHARGEINFO", 1101),
        Id("MSGC2S_PRE_QUESTCUMUCOSTINFO", 1102),
        Id("MSGC2S_MC_AQUEST_GETREWARD", 1103),
        Id("MSGC2S_CFG_GETCUMURECHARGEREWARD", 1104),
        Id("MSGC2S_MC_RECHARGEGIVE_GETREWARD", 1105),
        Id("MSGC2S_INVITECODE_BIND", 1106),
        Id("MSGC2S_INVITECODE_GETREWARD", 1107),
        Id("MSGC2S_MISC_CHUANSONG", 1201),
        Id("MSGC2S_RETRIEVE_GETREWARD", 1202),
        Id("MSGC2S_FAMILY_APPOINJOB", 1203),
        Id("MSGC2S_RIDES_FEED_SOUL", 1301),
        Id("MSGC2S_PET_FEED_SOUL", 1302),
        Id("MSGC2S_WING_FEED_SOUL", 1303),
        Id("MSGC2S_RUNE_EXCHANGE", 1304),
        Id("MSGC2S_MSERVERARENA_DAYTARGET_REWARD", 1305),
        Id("MSGC2S_MSERVERARENA_GETHONORREWARD", 1306),
        Id("MSGC2S_LEAGUE_WAR_MOVE_TO_NPC", 1307),
        Id("MSGC2S_MISC_REWARDLVFUND", 1401),
        Id("stLabelDeleteCharSelectUserCmd", 1402),
        // server to client
        Id("MSGS2C_MC_AQUEST_LIST", 2101),
        Id("MSGS2C_MC_AQUEST_GETREWARD", 2102),
        Id("MSGS2C_MC_FFZ_COUNT", 2103),
        Id("MSGS2C_MC_FFZ_RECEIVE", 2104),
        Id("MSGS2C_MC__FFZ_GOODS_SHOW", 2105),
        Id("MSGS2C_MC__FFZ_CUMU_REWARD", 2106),
        Id("MSGS2C_INVITECODE_INFO", 2107),
        Id("MSGS2C_INVITECODE_BINDRESULT", 2108),
        Id("MSGS2C_PRE_CUMUINFO", 2109),
        Id("MSGS2C_LEADERWAR_HURTINFO", 2201),
        Id("MSGS2C_COUNTRY_GETVAR", 2401),
        Id("MSGS2C_INVITECODE_REWARDLIST", 2501),
        Id("MSGS2C_INVITECODE_ADDREWARD", 2502),
        Id("MSGS2C_INVITECODE_GETREWARDRESULT", 2503),
        Id("MSGS2C_HIDEUI", 2504),
        Id("MSGS2C_MSERVERANSWER", 2505),
        Id("MSGS2C_MSERVERANSWER_RANKLIST", 2505),
        Id("MSGS2C_MSERVERANSWER_SELFINFO", 2505),
        Id("MSGS2C_MSERVERANSWER_QUESTION", 2505),
        Id("MSGS2C_MSERVERANSWER_SUPPORT", 2505),
        Id("MSGS2C_SEAL", 2506),
        Id("MSGS2C_SEAL_ACTIVATE", 2506),
        Id("MSGS2C_SEAL_USE", 2506),
        Id("MSGS2C_SEAL_INFO", 2506),
        Id("MSGS2C_CHARM", 2507),
        Id("MSGS2C_CHARM_THUMB_UP", 2507),
        Id("MSGS2C_PLACE_FLOWERS", 2507),
        Id("MSGS2C_POKEDEX", 2508),
        Id("MSGS2C_POKEDEX_LEVELUP", 2508),
        Id("MSGS2C_POKEDEX_BUY", 2508),
        Id("MSGS2C_POKEDEX_STAGE", 2508),
        Id("MSGS2C_POKEDEX_BUY_OPEN", 2508),
        Id("MSGS2C_ELESKILL", 2509),
        Id("MSGS2C_ELESKILL_INLAY", 2509),
        Id("MSGS2C_ELESKILL_DECOMPOSE", 2509),
        Id("MSGS2C_ELESKILL_REMOVE", 2509),
        Id("MSGS2C_ELESKILL_INTENSIFY", 2509),
        Id("MSGS2C_ELESKILL_GETRUNE", 2509),
        Id("MSGS2C_ELESKILL_ACTIVE", 2509),
        Id("MSGS2C_MOYIN", 2510),
        Id("MSGS2C_MOYIN_FEED_SOULING", 2510),
        Id("MSGS2C_MOYIN_QIANGHUA", 2510),
        Id("MSGS2C_MOYIN_DECOMPOSITION", 2510),
    };

    static KeyValuePair<string, int> Id(string name, int id)
    {
        return new KeyValuePair<string, int>(name, id);
    }

    public static int GetId(Type type)
    {
        for (int i = 0; i < table.Count; i++)
        {
            // Matches on Type.Name, so namespaces are ignored and two classes with the same simple
            // name get the same id; each call scans the whole list.
            if (table[i].Key == type.Name)
                return table[i].Value;
        }
        // An unlisted type throws instead of returning a default id, so a message is never sent or
        // registered under a made-up number.
        throw new ArgumentException("message has no id: " + type.Name);
    }

    /// <summary>
    /// The class name a frame's id is read as: the first listed, the envelope.
    /// </summary>
    public static string GetName(int id)
    {
        for (int i = 0; i < table.Count; i++)
        {
            if (table[i].Value == id)
                return table[i].Key;
        }
        // An id not in the table gives null, unlike GetId, which throws.
        return null;
    }
}
