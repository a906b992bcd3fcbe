/*
 * Drives the main menu through Game.Do commands and checks its labels, its buttons and what ends
 * up saved. Saved values are read back through a new GameInfoMgr or SoundMgr, or from
 * ObscuredPrefs, to show they were written rather than only held in memory.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void LabelsShowSavedNumbersAndButtonsLeadOn()
    {
        GameBaseMgr _base = Game.Start();
        Game.data.AddGold(1234567);
        Game.data.SetScore(12345);
        Game.data.SetBaseScore(20000);
        // One short wait lets the labels pick up the changed numbers, which show with thousands
        // separators.
        Game.Do("wait 0.03");
        Assert.Equal("1,234,567", _base.mainDlg.textGold.text);
        Assert.Equal("12,345", _base.mainDlg.textScore.text);
        Assert.Equal("20,000", _base.mainDlg.textBastScore.text);

        // After Start the menu is still open at 0.7 s and closed by 0.8 s, when the play view is
        // active.
        Game.Do("click btnStart", "wait 0.7");
        Assert.True(_base.mainDlg.isOpenDlg);
        Game.Do("wait 0.1");
        Assert.False(_base.mainDlg.isOpenDlg);
        Assert.True(_base.playParent.activeSelf);

        // Start again so the shop is opened from a clean menu.
        _base = Game.Start();
        Game.Do("click btnUsershop", "wait 1");
        Assert.True(_base.userShopDlg.gameObject.activeSelf);
    }

    [Fact]
    public void FreeGoldIsOfferedFromFivePlays()
    {
        GameBaseMgr _base = Game.Start();
        // Four plays hide the free-gold button and five show it with GameDefine.giveGold;
        // SetState(main) refreshes the menu after each change.
        Game.data.SetPlayCount(4);
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
        Assert.False(_base.mainDlg.btnGiveGold_playcount.gameObject.activeSelf);

        Game.data.SetPlayCount(5);
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
        Assert.Equal(GameDefine.giveGold.ToString(), _base.mainDlg.textGiveGold_playcount.text);
        Game.Do("click btnGiveGold_playcount");
        Assert.False(_base.mainDlg.btnGiveGold_playcount.gameObject.activeSelf);
        // Claiming saves the gold and resets the play count to 0.
        GameInfoMgr _saved = new GameInfoMgr();
        Assert.Equal(GameDefine.giveGold, _saved.gameData.getGold);
        Assert.Equal(0, _saved.gameData.getPlayCount);
    }

    [Fact]
    public void SoundToggleSetsAndKeepsVolumesAndButtonsPlayTheirSound()
    {
        Game.Start();
        // Sound off stores 0 for music and effects, sound on stores 0.3 and 1.0; the printed
        // button sound line changes with it.
        Game.Do("toggle toggleSound");
        Assert.Equal(0.0f, ObscuredPrefs.GetFloat("bgm_volume", -1));
        Assert.Equal(0.0f, new SoundMgr().getEffectSoundVolume);
        Assert.Contains("[sound] btn 0", Game.Do("click btnTutorial"));

        Game.Do("toggle toggleSound");
        Assert.Equal(0.3f, ObscuredPrefs.GetFloat("bgm_volume", -1));
        Assert.Equal(1.0f, new SoundMgr().getEffectSoundVolume);
        Assert.Contains("[sound] btn 1", Game.Do("click btnTutorial"));
    }

    [Fact]
    public void BossButtonTeachesWithoutABossAndOpensTheBossSceneWithOne()
    {
        GameBaseMgr _base = Game.Start();
        // Closing the tutorial first makes isOpen afterwards prove the click opened it; with an
        // empty boss list no scene loads.
        _base.mainDlg.bossTutorialDlg.Close();
        Assert.DoesNotContain("[scene]", Game.Do("click btnBoss"));
        Assert.True(_base.mainDlg.bossTutorialDlg.isOpen);

        Game.data.bossList.Add(1);
        Assert.Contains("[scene] boss", Game.Do("click btnBoss"));
    }

    [Fact]
    public void ReviewButtonHidesItselfForGood()
    {
        GameBaseMgr _base = Game.Start();
        _base.mainDlg.btnReview.gameObject.SetActive(true);
        Game.Do("click btnReview");
        Assert.False(_base.mainDlg.btnReview.gameObject.activeSelf);
        // The default of true means false was written by the click.
        Assert.False(ObscuredPrefs.GetBool("review", true));
    }

    [Fact]
    public void VideoRewardPaysThirtyGoldOnce()
    {
        GameBaseMgr _base = Game.Start();
        _base.mainDlg.btnUnityAd.gameObject.SetActive(true);
        // The click only requests the video; the "video" command completes it and pays the 30
        // gold.
        Assert.Contains("[activity] showVideo mainDlg", Game.Do("click btnUnityAd"));
        Game.Do("video");
        Assert.Equal(30, new GameInfoMgr().gameData.getGold);
        Assert.False(_base.mainDlg.btnUnityAd.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeClosesTheCouponFirstThenQuits()
    {
        GameBaseMgr _base = Game.Start();
        _base.mainDlg.couponDlg.Open();
        // The first Escape only closes the open coupon, and the second quits.
        Assert.DoesNotContain("QuiteGame", Game.Do("key Escape"));
        Assert.False(_base.mainDlg.couponDlg.isOpen);
        Assert.Contains("[activity] QuiteGame", Game.Do("key Escape"));
    }
}
