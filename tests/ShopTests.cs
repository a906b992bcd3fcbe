/*
 * Two xUnit tests drive the game through scripted input strings passed to Game.Do and check the
 * user shop dialog. The first swipes the selector, buys an item, re-reads gold and ownership
 * through a newly constructed GameInfoMgr, then reads a private field by reflection. The second
 * checks that both the back button and Escape return to the main dialog.
 */
using System.Reflection;
using Xunit;

public class ShopTests
{
    [Fact]
    public void SwipeBuyAndStart()
    {
        GameBaseMgr _base = Game.Start();
        UIUserShopDlg _shop = _base.userShopDlg;
        Game.data.AddGold(150);
        Game.Do("click btnUsershop", "wait 1");
        Assert.True(_shop.btnStart.gameObject.activeSelf);
        Assert.False(_shop.btnBuy.gameObject.activeSelf);

        // A 200-pixel rightward drag followed by a 30-pixel leftward one leaves the selection at
        // index 0.
        Game.Do("press 200 300", "release 400 300", "press 400 300", "release 370 300", "wait 0.03");
        Assert.Equal(0, _shop.selectorMgr.getSelectIndex);
        Game.Do("press 400 300", "release 200 300", "wait 0.03");
        Assert.Equal(1, _shop.selectorMgr.getSelectIndex);
        Assert.True(_shop.btnBuy.gameObject.activeSelf);
        Assert.Equal("100", _shop.textBuy.text);

        Game.Do("click btnBuy", "wait 0.03");
        GameInfoMgr _saved = new GameInfoMgr();
        // The 150 gold added earlier minus the 100 shown on the buy button leaves 50.
        Assert.Equal(50, _saved.gameData.getGold);
        Assert.True(_saved.userData.IsHaveUser(2));
        Assert.True(_shop.btnStart.gameObject.activeSelf);

        Game.Do("click btnStart");
        Assert.True(_base.playParent.activeSelf);
        // The field is non-public, so the test reads it by reflection on UserDataManagement.
        FieldInfo _select = typeof(UserDataManagement).GetField("m_selectUserIdx", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(2, _select.GetValue(new GameInfoMgr().userData));
    }

    [Fact]
    public void BackAndEscapeReturnToTheMenu()
    {
        GameBaseMgr _base = Game.Start();
        Game.Do("click btnUsershop", "wait 1", "click btnBack");
        Assert.True(_base.mainDlg.isOpenDlg);
        Game.Do("click btnUsershop", "wait 1", "key Escape");
        Assert.True(_base.mainDlg.isOpenDlg);
        Assert.False(_base.userShopDlg.gameObject.activeSelf);
    }
}
