/*
 * Stores quest states by group and quest pair; a pair that was never set reads as NONE.
 */
using System.Collections.Generic;

/// <summary>The main player's quest states, by quest group and quest.</summary>
public partial class QuestManager
{
    Dictionary<long, EQuestState> questStates = new Dictionary<long, EQuestState>();

    public EQuestState GetQuestState(int questID, int groupID)
    {
        EQuestState state;
        // The group goes in the high 32 bits and the quest in the low, so group 2, quest 5 is
        // 0x200000005; the uint cast keeps a negative quest id from filling the high bits.
        return questStates.TryGetValue(((long)groupID << 32) | (uint)questID, out state) ? state : EQuestState.NONE;
    }

    public void SetQuestState(int questID, int groupID, EQuestState state)
    {
        questStates[((long)groupID << 32) | (uint)questID] = state;
    }
}
