/// <summary>A quest's state: not taken, under way, or its goal completed.</summary>
public enum EQuestState
{
    NONE = 0,
    ACCEPTED = 1,
    COMPLETED = 2,
}
