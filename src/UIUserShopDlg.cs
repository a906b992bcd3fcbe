/*
 * Runs the character shop screen. The selector's index plus one is mapped through
 * userData.GetUserIdx to a user index, and Update rechecks ownership every frame to show Start for
 * an owned character or a gold Buy button with the record's price. Buying grants the character,
 * deducts gold, saves both data files and sends an analytics event. Start saves the selection and
 * enters play, while Back or Escape returns to main. Together, notEnogh and nowIndex remember
 * which character was last priced and whether a purchase was just made there.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUserShopDlg : MonoSingletonBase<UIUserShopDlg>
{
    public Button btnStart;
    public Button btnBack;

    public Transform centerpos;
    public GameObject selectParent;

    
    public SelectorManager selectorMgr;

    public Button btnBuy;
    public Text textBuy;
    public Text textGold;
    public Button btnInapp;

    public int index = 0;
    public Material nobuyMat;

    public uTools.uTweenAlpha tweenAlpha;

    public bool notEnogh = false;

    /// <summary>
    /// Holds the user index whose Buy button was last set up, and is -1 until one has been.
    /// </summary>
    private int nowIndex = -1;

    public void Reset()
    {
    }

    //----------------------------------------------------------------
    private void OnClick_Buy()
    {
        // The selector index is passed to GetUserIdx plus one, the same mapping every handler and
        // Update use, so they all refer to the same character.
        int _userIdx = XcSingleton<GameInfoMgr>.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);

        UserRecord _userRec = XcSingleton<TableMgr>.Instance.userTable.GetRecord(_userIdx);

        if (null == _userRec)
            return;

        // The record's price is taken off gold, and the character is granted without any gold
        // check.
        int _cash = _userRec.buy_price;
        // Setting notEnogh tells Update that a purchase was made at nowIndex; if that character
        // still is not owned, Update swaps Buy for the in-app button.
        notEnogh = true;
        XcSingleton<GameInfoMgr>.Instance.userData.SetUser(_userIdx);
        XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(-_cash);
        XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
        XcSingleton<GameInfoMgr>.Instance.userData.SaveFile();

        AnalyticsMgr.Instance.SendEvent("characterBuy", string.Format("useridx : " + _userIdx), _userRec.GetName());
    }

    private void OnClick_start()
    {
        int _userIdx = XcSingleton<GameInfoMgr>.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);

        XcSingleton<GameLogicMgr>.Instance.SetGameInit();

        XcSingleton<GameInfoMgr>.Instance.userData.SetSelectUserIdx(_userIdx);
        XcSingleton<GameInfoMgr>.Instance.userData.SaveFile();

        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.play);
    }

    private void OnClick_Back()
    {
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }

    private void OnClick_Inapp()
    {
        int _userIdx = XcSingleton<GameInfoMgr>.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);

        InappMgr.Instance.IsHaveInven(_userIdx);
    }

    public void Open()
    {
        gameObject.SetActive(true);
        // selectParent is shown together with the dialog, and Close hides it before the dialog
        // itself.
        selectParent.SetActive(true);
        if(null!=tweenAlpha)
            tweenAlpha.ResetPosition();
    }

    public  void Close()
    {
 
        selectParent.SetActive(false);

        gameObject.SetActive(false);
    }

    //----------------------------------------------------------------
    public override void Awake()
    {
        base.Awake();

        if (null != btnStart)
        {
            // The button sound is added before the handler, and UnityEvent listeners run in the
            // order they were added, so the click sound plays before the state changes.
            btnStart.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
            btnStart.onClick.AddListener(OnClick_start);
        }

        if (null != btnBack)
        {
            btnBack.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
            btnBack.onClick.AddListener(OnClick_Back);
        }

        if (null != btnBuy)
        {
            btnBuy.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
            btnBuy.onClick.AddListener(OnClick_Buy);
        }

        if (null != btnInapp)
        {
            btnInapp.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
            btnInapp.onClick.AddListener(OnClick_Inapp);
        }
    }

    //----------------------------------------------------------------
    void Start()
    {
        
    }

    //----------------------------------------------------------------
    void Update()
    {
        index = selectorMgr.getSelectIndex;

        int _userIdx = XcSingleton<GameInfoMgr>.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);

        if (null != textGold)
        {
            textGold.text = XcSingleton<GameInfoMgr>.Instance.gameData.getGold.ToString();
        }

        //있으면 플레이 버튼
        if (true == XcSingleton<GameInfoMgr>.Instance.userData.IsHaveUser(_userIdx))
        {
            // An owned character shows only Start, whatever notEnogh holds.
            btnBuy.gameObject.SetActive(false);
            btnStart.gameObject.SetActive(true);
            btnInapp.gameObject.SetActive(false);
        }
        //없으면 구매 버튼
        else
        {
            btnStart.gameObject.SetActive(false);

            UserRecord _userRec = XcSingleton<TableMgr>.Instance.userTable.GetRecord(_userIdx);

            // Only gold-priced records change Buy and in-app; for any other record those two
            // buttons keep their current state, and only Start is hidden.
            if (null != _userRec &&
                 eBUY_CAT.gold == _userRec.buy_cat)
            {
                //기존 구매리스트에서 선택했을경우
                if (false == notEnogh && nowIndex != _userIdx)
                {
                    nowIndex = _userIdx;

                    btnBuy.gameObject.SetActive(true);
                    btnInapp.gameObject.SetActive(false);

                    textBuy.text = _userRec.buy_price.ToString();

                }
                //구매하고 돌아왔을때 
                else if (true == notEnogh && nowIndex == _userIdx)
                {
                    btnInapp.gameObject.SetActive(true);
                    btnBuy.gameObject.SetActive(false);
                }

                // Trace: after buying at A, notEnogh is true. Moving to B skips both branches
                // above for one frame, this line clears notEnogh, and the next frame shows B's
                // price.
                if (nowIndex != _userIdx)
                {
                    notEnogh = false; 
                }
            }
        }

        // Escape is polled last, after the buttons have been refreshed for this frame.
        ExitUpdate();
    }

    //----------------------------------------------------------------
    public void ExitUpdate()
    {
        // On Android the back key reports as Escape, so it also returns to main.
        if (false == Input.GetKeyDown(KeyCode.Escape))
            return;

        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }
    //----------------------------------------------------------------
}
