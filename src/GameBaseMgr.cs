using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scene's root: holds the screens and starts the game on the main menu.
/// </summary>
public class GameBaseMgr : MonoSingletonBase<GameBaseMgr>
{
    public UIMainDlg mainDlg;
    public UIUserShopDlg userShopDlg;
    public GameObject playParent;

    //----------------------------------------------------------------
    void Start()
    {
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }

    public void OpenBossScene()
    {
        SceneManager.LoadScene("boss");
    }
}
