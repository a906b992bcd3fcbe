/*
 * Keeps two money labels in step with saved game data. Update copies the gold and cash totals into
 * their texts every frame, and each setter returns without effect when its label is unassigned.
 * Awake wires the gold and cash buttons to OnClickGold and OnClickCash.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIShowMoney : MonoBehaviour
{
    public Button   btnGold;
    public Text     textGold;

    public Button   btnCash;
    public Text     textCash;

    public void SetGold(string _str)
    {
        if (null == textGold)
            return;

        textGold.text = _str;
    }

    public void SetCash(string _str)
    {
        if (null == textCash)
            return;
        textCash.text = _str;
    }
 
    void Awake()
    {
        if(null != btnGold)
            btnGold.onClick.AddListener(OnClickGold);
        if (null != btnCash)
            btnCash.onClick.AddListener(OnClickCash);
    }
    void Update()
    {
        SetGold(XcSingleton<GameInfoMgr>.Instance.gameData.getGold.ToString() );
        SetCash(XcSingleton<GameInfoMgr>.Instance.gameData.getCash.ToString());
    }

    public void OnClickGold()
    {

    }

    public void OnClickCash()
    {

    }
}
