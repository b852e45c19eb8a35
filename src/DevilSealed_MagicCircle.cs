/// <summary>
/// Displays one devil seal entry in a list: its name, either an unlock description or its current
/// level, an in-use icon, an upgrade red dot and a selection check mark. SetData fills the entry
/// from a DevilSealed record and caches its id and top level. RefreshShow later updates the level
/// and flags using that cached top level, so it should follow SetData. Child objects are looked up
/// by name once, on first use, through Init. Check toggles only the check mark and does not call
/// Init itself.
/// </summary>
public class DevilSealed_MagicCircle : UnityEngine.MonoBehaviour
{
    private bool   _bInit;
    private UILabel _labName;
    private UILabel _labDesc;
    private UILabel _labLevel;
    private UnityEngine.GameObject redTip;
    private int sealedTopLevel;
    private uint sealedIndex;
    private UnityEngine.GameObject checkMark;
    private UnityEngine.GameObject _stateIcon;
    public uint SealedIndex { get { return sealedIndex; } }
    private SealedUpgradeData sealUpgrade;

    private void Init()
    {
        // Guard makes the child lookups run once; later calls reuse the cached references.
        if (_bInit)
            return;
        _bInit = true;
        redTip = transform.Find("Red_Tip").gameObject;
        checkMark = transform.Find("CheckMark").gameObject;
        _stateIcon = transform.Find("stateIcon").gameObject; 
        _labName = transform.Find("name").GetComponent<UILabel>();
        _labDesc = transform.Find("desc").GetComponent<UILabel>();
        _labLevel = transform.Find("level").GetComponent<UILabel>();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(DevilSealed devilSealed, int level, bool isActive, bool canUpgrade)
    {
        Init();
        sealedIndex = devilSealed.Id;
        sealedTopLevel = devilSealed.TopLevel;
        _labName.text = DataManager.Instance.GetString(devilSealed.NameIndex);
        
        // The description names the previous seal, found by Id minus one; when no such record
        // exists the name is empty and the text still shows the unlock level.
        DevilSealed preDevilSealed = DataManager.Instance.GetDevilSealedById(devilSealed.Id-1);
        string preDevilSealedActiveName = preDevilSealed == null ? string.Empty : DataManager.Instance.GetString(preDevilSealed.NameIndex);
        _labDesc.text = string.Format(DataManager.Instance.GetString(5400138), preDevilSealedActiveName, devilSealed.UnlockLevel);
        // The top level is checked before the general case: with top level 10, level 10 gets the
        // fixed max text and level 3 the formatted level. A negative level leaves the old text.
        if (level == sealedTopLevel)
        {
            _labLevel.text = DataManager.Instance.GetString(5400158);
        }
        else if (level >= 0)
        {
            _labLevel.text = string.Format(DataManager.Instance.GetString(531025), level);
        }

        // Level 0 shows only the description; any positive level shows only the level label.
        _labDesc.gameObject.SetActive(level == 0);
        _labLevel.gameObject.SetActive(level > 0);
        _stateIcon.SetActive(isActive);
        redTip.SetActive(canUpgrade);
    }
    public void RefreshShow(int newLevel,bool inUse,bool canUpgrade)
    {
        Init();
        // If the level label is not visible, the view switches from the unlock description to the
        // level label before the text is set.
        if (!_labLevel.gameObject.activeInHierarchy)
        {
            _labDesc.gameObject.SetActive(false);
            _labLevel.gameObject.SetActive(true);
        }
        // Compares against the top level cached by SetData.
        if (newLevel == sealedTopLevel)
        {
            _labLevel.text = DataManager.Instance.GetString(5400158);
        }
        else if (newLevel >= 0)
        {
            _labLevel.text = string.Format(DataManager.Instance.GetString(531025), newLevel);
        }
        _stateIcon.SetActive(inUse);
        redTip.SetActive(canUpgrade);
    }
    public void Check(bool isSelected)
    {
        checkMark.SetActive(isSelected);
    }
}
