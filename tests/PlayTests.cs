/*
 * Feeds mouse and touch input through the session and records the direction vectors screenTouch
 * hands its listeners, then checks the minimap and money bars shown in play. Game.Play starts a
 * run first so these parts are active.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Subscribes to screenTouch and returns the list each reported direction is appended to, in
    /// order.
    /// </summary>
    static List<Vector3> Listen()
    {
        List<Vector3> _moves = new List<Vector3>();
        Session.screenTouch.touchEventList.Add(_dir => _moves.Add(_dir));
        return _moves;
    }

    [Fact]
    public void DragSteersThenCoastsUntilTheTimeRunsOut()
    {
        Game.Play();
        List<Vector3> _moves = Listen();
        Game.Do("press 100 100", "move 130 140");
        // Directions are measured from the press point: (130,140) minus (100,100) is (30,40).
        Assert.Equal(new Vector3(30, 40, 0), _moves[1]);

        Game.Do("release 130 140", "wait 1");
        // After release the drag keeps reporting through the second of waiting, 23 events in all,
        // the last at (6,8), one fifth of the drag vector.
        Assert.Equal(23, _moves.Count);
        Assert.Equal(6.0f, _moves[22].x, 4);
        Assert.Equal(8.0f, _moves[22].y, 4);
    }

    [Fact]
    public void PressOnUiAndUnpausingStartNoDrag()
    {
        Game.Play();
        List<Vector3> _moves = Listen();
        GameObject _button = new GameObject("uiButton");
        // Layer 5 is Unity's built-in UI layer; the 40 by 40 collider around (100,100) contains
        // the press at (110,90), so no drag starts.
        _button.layer = 5;
        _button.transform.localPosition = new Vector3(100, 100, 10);
        _button.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
        Game.Do("press 110 90", "move 150 90", "release 150 90");
        Assert.Empty(_moves);

        Game.Do("press 300 300", "move 310 300");
        Assert.Equal(2, _moves.Count);
        // Pausing and unpausing ends the running drag, so the next move reports nothing.
        Session.screenTouch.isPause = true;
        Session.screenTouch.isPause = false;
        Game.Do("move 320 300");
        Assert.Equal(2, _moves.Count);
    }

    [Fact]
    public void TouchesSteerOnPhones()
    {
        Game.Play();
        List<Vector3> _moves = Listen();
        // On Android input comes from Input.touches rather than the mouse; (15,22) minus (10,10)
        // gives (5,12).
        Application.platform = RuntimePlatform.Android;
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(10, 10) } };
        Host.Frame(Session.FrameTime);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(15, 22) } };
        Host.Frame(Session.FrameTime);
        Assert.Equal(new Vector3(5, 12, 0), _moves[1]);
    }

    [Fact]
    public void MiniMapFollowsEntitiesAndPointsToTheBoss()
    {
        Game.Play();
        UIMiniMapDlg _map = Session.miniMap;
        GameLogicMgr _logic = XcSingleton<GameLogicMgr>.Instance;
        _logic.getPlayer = new GameObject("player").AddComponent<UserEntity>();
        _logic.getBossEntity = new GameObject("boss").AddComponent<EntityBase>();
        _logic.getBossEntity.transform.localPosition = new Vector3(0, 0, 100);
        EntityBase _mob = new GameObject("mob").AddComponent<EntityBase>();
        _mob.transform.localPosition = new Vector3(50, 0, 30);
        _map.AddMiniMapEntity(_mob);
        Game.Do("wait 0.03");
        // The mob's world x and z, scaled by 0.1, become map x and y: (50,0,30) becomes (5,3,0).
        Assert.Equal(new Vector3(5, 3, 0), Session.Find("miniMob(Clone)").transform.localPosition);
        // The arrow points toward the boss at length 0.1: the boss at z 100 gives (0,0.1,0), at x
        // -50 later (-0.1,0,0), and at z 4 the arrow hides.
        Assert.Equal(new Vector3(0, 0.1f, 0), _map.imgPlayer.transform.localPosition);

        _logic.getBossEntity.transform.localPosition = new Vector3(0, 0, 4);
        _mob.transform.localPosition = new Vector3(30, 0, 50);
        Game.Do("wait 0.03");
        Assert.False(_map.imgPlayer.activeSelf);
        Assert.Equal(new Vector3(3, 5, 0), Session.Find("miniMob(Clone)").transform.localPosition);

        // With the mob destroyed and no boss set, the mob marker is gone; the boss is put back
        // afterwards.
        Object.Destroy(_mob);
        EntityBase _boss = _logic.getBossEntity;
        _logic.getBossEntity = null;
        Game.Do("wait 0.03");
        Assert.Null(Session.Find("miniMob(Clone)"));

        _logic.getBossEntity = _boss;
        _boss.transform.localPosition = new Vector3(-50, 0, 0);
        Game.Do("wait 0.03");
        Assert.True(_map.imgPlayer.activeSelf);
        Assert.Equal(new Vector3(-0.1f, 0, 0), _map.imgPlayer.transform.localPosition);
    }

    [Fact]
    public void MoneyBarsShowSavedAndRunMoneyAndTheSlotOpens()
    {
        Game.Play();
        Game.data.AddGold(42);
        XcSingleton<GameLogicMgr>.Instance.getGold = 7;
        XcSingleton<GameLogicMgr>.Instance.getCash = 3;
        Game.Do("wait 0.03");
        UIShowMoney _bar = Session.Find("showMoney").GetComponent<UIShowMoney>();
        // The plain bar shows saved gold and cash, while the play bar shows the run's gold and
        // cash held by GameLogicMgr.
        Assert.Equal("42", _bar.textGold.text);
        Assert.Equal("0", _bar.textCash.text);
        UIPlayShowMoney _playBar = Session.Find("playShowMoney").GetComponent<UIPlayShowMoney>();
        Assert.Equal("7", _playBar.textGold.text);
        Assert.Equal("3", _playBar.textCash.text);

        UIShopSlot _slot = new GameObject("slot").AddComponent<UIShopSlot>();
        _slot.Close();
        Assert.False(_slot.gameObject.activeSelf);
        _slot.Open();
        Assert.True(_slot.gameObject.activeSelf);
    }
}
