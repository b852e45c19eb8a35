/// <summary>
/// Every window UIManager can open; UIManager's table gives each its class.
/// </summary>
public enum UI_ID_NAME
{
    UITips,
    UIMessageTip,
    UITipNeedGoods,
    UIServerWait,
    UIHelp,
    UIGoodsTipNormal,
    UIGoodsTipFuShi,
    UIGoodsTipMoling,
    UIGoodsTipMoYing,
    UIGoodsWay,
    UIYinji,
    UIRechargeSystem,
    UIRecActives,
    UIWelfare,
    UIShare,
    UIShenShou,
    UIBossHurt,
    UIActiveUnchar,
    UISendBackSlider,
    UIKorBind,
    UIKorBindTip,
    UIReName,
    UIDelPlayer,
    UICharmValue,
    UISkill,
    UITuJian,
    UIMyMessageTip,
}
