/// <summary>The element-skill page of the skill window (UI_ID_NAME.UISkill); reloads after a decompose when the flag is up.</summary>
public class UIYsSkill : UIWindow
{
    public static bool bRefreshFJReturn = false;
}
