/// <summary>The inscription window; its pages (UIMoyinSystem, UIMoyinQH...) are panels under it.</summary>
public class UIYinji : UIWindow
{
}
