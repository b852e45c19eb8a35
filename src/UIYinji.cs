/// <summary>The inscription window; its pages (UIMoyinSystem, UIMoyinQH...) are panels under it.</summary>
public class UIYinji : UIWindow
{
    public override void Show()
    {
        base.Show();
        transform.FindChild("UIMoyinSystem").GetComponent<UIMoyinSystem>().Show();
    }
}
