/// <summary>
/// Moves between the screens: main menu, character shop and play.
/// </summary>
public class GameSystemMgr
{
    public enum eSTATE
    {
        main,
        select,
        play,
    }

    public void SetState(eSTATE _state)
    {
        GameBaseMgr _base = GameBaseMgr.Instance;

        // Every screen is closed first, so each enum value leaves exactly its own screen shown; a
        // value outside the enum leaves all three closed.
        _base.mainDlg.Close();
        _base.userShopDlg.Close();
        _base.playParent.SetActive(false);

        switch (_state)
        {
            case eSTATE.main:
                _base.mainDlg.Open();
                break;
            case eSTATE.select:
                _base.userShopDlg.Open();
                break;
            case eSTATE.play:
                _base.playParent.SetActive(true);
                break;
        }
    }
}
