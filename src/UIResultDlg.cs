/*
 * Runs the end-of-round result screen. Open banks the round's gold into the saved total, bumps the
 * restart counter, prices a replay at 10 gold per restart, calls showInters on the Android
 * activity and sometimes opens the AdMobMgr popup. The buttons lead to a replay, to the menu, or
 * to a rewarded video; videoCallBack grants 30 gold for that video. Once the restart counter
 * passes 5, the buttons are hidden and UpdateLogic closes the screen by itself after 2 seconds.
 * Result records the finished play into saved game data on both the menu path and the auto-end
 * path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIResultDlg : UIDlgActiveBase
{
    public Button btnNext;
    public Button btnMenu;

    public Text txtReplayGold;
    public Button btnUnityAds;
    public Text textUnityAdsGod;

    public Text textGold;

    //----------------------------------------------------------------
    protected float m_time = 0.0f;
    protected bool m_isAutoEnd = false;
    //----------------------------------------------------------------
    protected override void AwakeLogic()
    {
        base.AwakeLogic();

        if (null != btnNext)
            btnNext.onClick.AddListener(OnClickNext);

        if (null != btnMenu)
            btnMenu.onClick.AddListener(OnClickMenu);

        if (null != btnUnityAds)
            btnUnityAds.onClick.AddListener(OnClickAds);

    }
    private void OnClickAds()
    {
        print("点击视频=" + transform.name);

        // Calls showVideo on the current Android activity with this object's name; the 30 gold
        // shown in textUnityAdsGod is granted in videoCallBack.
        new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call("showVideo", transform.name);
    }
    public override void Open()
    {
        base.Open();

        //전면광고
        new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call("showInters");

        // The timer and the auto-end flag are reset so that a reopened dialog does not inherit the
        // previous countdown.
        m_time = 0.0f;
        m_isAutoEnd = false;

        // Each open shows the buttons again; the auto-end below hides them.
        if (null != btnMenu)
            btnMenu.gameObject.SetActive(true);

        if (null != btnNext)
            btnNext.gameObject.SetActive(true);

        if (null != btnUnityAds)
            btnUnityAds.gameObject.SetActive(true);

        // A negative round total is clamped to 0, so banking it never lowers the saved gold.
        long _result_gold = XcSingleton<GameLogicMgr>.Instance.getGold;

        if (0  > _result_gold)
            _result_gold = 0;

        XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(_result_gold);
        XcSingleton<GameInfoMgr>.Instance.SaveData();

        if (null != textUnityAdsGod)
            textUnityAdsGod.text = 30.ToString();

        // The counter is incremented on every open, and once it exceeds 5 this open switches to
        // auto-end.
        XcSingleton<GameInfoMgr>.Instance.getReStartCount++;

        if (5 < XcSingleton<GameInfoMgr>.Instance.getReStartCount)
        {
            m_isAutoEnd = true;

            if (null != btnMenu)
                btnMenu.gameObject.SetActive(false);

            if (null != btnNext)
                btnNext.gameObject.SetActive(false);

            if (null!=btnUnityAds)
                btnUnityAds.gameObject.SetActive(false);
        }

        if (null != txtReplayGold)
        {
            // The replay cost scales with restarts: a count of 3 shows 30, and OnClickNext charges
            // that same amount.
            int _iGold = 10 * XcSingleton<GameInfoMgr>.Instance.getReStartCount;
            txtReplayGold.text = _iGold.ToString();
        }

        // Range(0, 100) yields 0 to 99, so this is a 35% chance, skipped whenever
        // InappMgr.IsHaveInven(0) reports true.
        if (UnityEngine.Random.Range(0, 100) < 35 && !InappMgr.Instance.IsHaveInven(0))
            AdMobMgr.Instance.OpenPopup();
    }

    protected override void UpdateLogic()
    {
        base.UpdateLogic();

        // The saved gold total is copied to the label every frame, so rewards granted while the
        // dialog is open show at once.
        if (null != textGold)
        {
            textGold.text = XcSingleton<GameInfoMgr>.Instance.gameData.getGold.ToString();
        }

        if (false == m_isAutoEnd)
            return;

        m_time += Time.deltaTime;

        // Auto-end waits for 2 seconds of accumulated frame time, then records the result and
        // returns to the main state.
        if (m_time < 2.0f)
            return;

        Result();

        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }
    private void Result()
    {
        GameDataManagement _gameData = XcSingleton<GameInfoMgr>.Instance.gameData;

        // Every finished round counts toward play_total_count. Play count grows only when the
        // score is at least 5, and the best score is replaced only by a strictly higher one.
        ++_gameData.play_total_count;

        if (5 <= XcSingleton<GameInfoMgr>.Instance.gameData.getScore)
        {
            XcSingleton<GameInfoMgr>.Instance.gameData.SetPlayCount(XcSingleton<GameInfoMgr>.Instance.gameData.getPlayCount + 1);
        }

        if (XcSingleton<GameInfoMgr>.Instance.gameData.getScore > XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore)
            XcSingleton<GameInfoMgr>.Instance.gameData.SetBaseScore(XcSingleton<GameInfoMgr>.Instance.gameData.getScore);

        // Example: a fifth qualifying round makes play count 5 and calls GameDefine.ResetGiveGold,
        // and every later round does so again while the count stays at 5 or more.
        if (5 <= XcSingleton<GameInfoMgr>.Instance.gameData.getPlayCount)
        {
            GameDefine.ResetGiveGold();
        }

        CloudMgr.Instance.GameResult();

        Close();
    }

    public void OnClickMenu()
    {
        Result();

        // With 10 gold or less the player goes straight to main. Otherwise Random.Range(0, 2)
        // returns 0 or 1, picking select or main with equal odds.
        if (XcSingleton<GameInfoMgr>.Instance.gameData.getGold <= 10)
        {
            XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
            return;
        }

        //50%

        if (0 == UnityEngine.Random.Range(0, 2))
        {
            XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.select);
        }
        else
        {
            XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
        }
    }

    public void OnClickNext()
    {
        int _replayGold = 10 * XcSingleton<GameInfoMgr>.Instance.getReStartCount;

        //캐쉬 체크
        if (XcSingleton<GameInfoMgr>.Instance.gameData.getGold < _replayGold)
        {
            return;
        }

        //골드차감
        XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(-_replayGold);
        XcSingleton<GameInfoMgr>.Instance.SaveData();

        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.play);
        Close();
    }

    public void videoCallBack()
    {
        // Hiding the button blocks a second claim from this dialog until Open shows it again.
        btnUnityAds.gameObject.SetActive(false);
        XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(30);
        XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
    }
}
