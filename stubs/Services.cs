// Stand-ins for the outside services: CloudMgr (leaderboard and achievement sign-in), InappMgr
// (store billing), AdMobMgr (ads) and AnalyticsMgr (analytics). None is rebuilt: each prints what it
// was asked. Billing answers unpaid: only what SuccsesPurchase recorded is owned.
using System.Collections.Generic;
using UnityEngine;

public class CloudMgr : MonoSingletonBase<CloudMgr>
{
    public void ShowRanking() { print("[cloud] ShowRanking"); }
    public void ShowAchievement() { print("[cloud] ShowAchievement"); }
    public void GameResult() { print("[cloud] GameResult " + XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore); }
}

public class InappMgr : MonoSingletonBase<InappMgr>
{
    private readonly HashSet<int> m_inven = new HashSet<int>();

    public bool IsHaveInven(int _idx) { return m_inven.Contains(_idx); }

    public void SuccsesPurchase(int _idx)
    {
        print("[inapp] SuccsesPurchase " + _idx);
        m_inven.Add(_idx);
        if (0 == _idx)
            GameBaseMgr.Instance.mainDlg.ResetAdShow();
    }

    public void InappReset() { m_inven.Clear(); }
}

public class AdMobMgr : MonoSingletonBase<AdMobMgr>
{
    public void OpenPopup() { print("[admob] OpenPopup"); }
}

public class AnalyticsMgr : MonoSingletonBase<AnalyticsMgr>
{
    public void SendEvent(string _name, string _param, string _value) { print("[analytics] " + _name + " " + _param + " " + _value); }
}
