/*
 * Plays runs to the result dialog with the "run gold score" command and checks what its buttons
 * credit, charge and save. Gold is read back through a new GameInfoMgr where the test must show
 * the change reached the save.
 */
using Xunit;

public class ResultTests
{
    [Fact]
    public void OpeningCreditsTheRunAndNextChargesTheReplay()
    {
        GameBaseMgr _base = Game.Play();
        UIResultDlg _result = Session.resultDlg;
        // Opening the result credits the run's 25 gold at once; the next replay costs 10.
        Game.Do("run 25 12");
        Assert.Equal(25, Game.data.getGold);
        Assert.Equal("10", _result.txtReplayGold.text);

        // Next charges the 10, leaving 15 saved, and returns to play.
        Game.Do("click btnNext");
        Assert.Equal(15, new GameInfoMgr().gameData.getGold);
        Assert.False(_result.isOpen);
        Assert.True(_base.playParent.activeSelf);

        // Negative run gold is not subtracted; the replay price has risen to 20, more than the 15
        // held, so Next leaves the gold unchanged and the dialog open.
        Game.Do("run -5 3");
        Assert.Equal(15, Game.data.getGold);
        Assert.Equal("20", _result.txtReplayGold.text);
        Game.Do("click btnNext");
        Assert.Equal(15, Game.data.getGold);
        Assert.True(_result.isOpen);
    }

    [Fact]
    public void MenuBooksTheResult()
    {
        GameBaseMgr _base = Game.Play();
        // Menu books the run as one play, a total of 1 and a base score of 12; a later run scoring
        // 4 raises only the total and does not replace the 12.
        Game.Do("run 5 12", "click btnMenu");
        Assert.True(_base.mainDlg.isOpenDlg);
        Assert.Equal(1, Game.data.getPlayCount);
        Assert.Equal(1, Game.data.play_total_count);
        Assert.Equal(12, Game.data.getBaseScore);

        Game.Do("click btnStart", "wait 1", "run 0 4", "click btnMenu");
        Assert.Equal(1, Game.data.getPlayCount);
        Assert.Equal(2, Game.data.play_total_count);
        Assert.Equal(12, Game.data.getBaseScore);
    }

    [Fact]
    public void SixthResultReturnsToTheMenuOnItsOwnAndEachOpenShowsTheButtonsAgain()
    {
        GameBaseMgr _base = Game.Play();
        UIResultDlg _result = Session.resultDlg;
        Game.Do("run 0 1", "click btnUnityAds", "video");
        Assert.Equal(30, Game.data.getGold);
        Assert.False(_result.btnUnityAds.gameObject.activeSelf);
        Game.Do("click btnNext");

        // Five restarts make this the sixth result: Next and Menu hide, and the menu opens by
        // itself between 1.9 and 2.0 s.
        XcSingleton<GameInfoMgr>.Instance.getReStartCount = 5;
        Game.Do("run 0 1");
        Assert.False(_result.btnNext.gameObject.activeSelf);
        Assert.False(_result.btnMenu.gameObject.activeSelf);
        Game.Do("wait 1.9");
        Assert.False(_base.mainDlg.isOpenDlg);
        Game.Do("wait 0.1");
        Assert.True(_base.mainDlg.isOpenDlg);
        Assert.Equal(1, Game.data.play_total_count);

        // A new game's result shows all three buttons again.
        Game.Do("click btnStart", "wait 1", "run 0 1", "wait 2");
        Assert.True(_result.isOpen);
        Assert.True(_result.btnNext.gameObject.activeSelf);
        Assert.True(_result.btnMenu.gameObject.activeSelf);
        Assert.True(_result.btnUnityAds.gameObject.activeSelf);
    }

    [Fact]
    public void ItemPopupShowsTheItemAndClosesOnce()
    {
        Game.Play();
        UIResultItemPopupDlg _popup = Session.itemPopup;
        _popup.Open();
        _popup.SetItem(2);
        Assert.Equal("Shield", _popup.textName.text);
        // The sprite name is the last part of the icon path "icon/shield"; the unknown id 99
        // leaves the previous item shown.
        Assert.Equal("shield", _popup.image.sprite.name);
        _popup.SetItem(99);
        Assert.Equal("Shield", _popup.textName.text);

        int _closed = 0;
        _popup.closeEvent = () => ++_closed;
        UserEntity _entity = _popup.userEntity;
        Game.Do("click btnClick");
        _popup.Close();
        Assert.Equal(1, _closed);
        // Compared with == so that Unity's equality counts the destroyed entity as null; closing
        // twice fires closeEvent only once.
        Assert.True(null == _entity);
        Assert.False(_popup.isOpen);
    }
}
