/// <summary>
/// One line of a talk movie, queued in Global.talkMovieList.
/// </summary>
public class TalkChat
{
    public int npcID = 0;
    public string text = string.Empty;
}
