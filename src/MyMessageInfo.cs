/// <summary>How a queued message is shown; a non-text kind is queued once at a time.</summary>
public enum MyMessageDpType
{
    MMDT_TEXT = 0,
    MMDT_LEVELUP = 1,
    MMDT_OFFLINE = 2,
}

/// <summary>A message waiting in Global's queue for the message tip.</summary>
public class MyMessageInfo
{
    public MyMessageDpType dpType = MyMessageDpType.MMDT_TEXT;
    public string text = string.Empty;
}

/// <summary>A "goods needed" message waiting in Global's queue for the need-goods tip.</summary>
public class MyMessageNeedGoodsInfo
{
    public MyMessageDpType dpType = MyMessageDpType.MMDT_TEXT;
    public string text = string.Empty;
}
