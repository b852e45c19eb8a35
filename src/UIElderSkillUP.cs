/// <summary>The elder skill upgrade screen's material slot state: 1 a chosen material was taken out, 2 the empty slot asks to choose one.</summary>
public class UIElderSkillUP
{
    public static int UpGoodState = 0;
}
