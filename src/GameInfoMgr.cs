/// <summary>
/// The player's save data; both files are loaded when it is made.
/// </summary>
public class GameInfoMgr
{
    public GameDataManagement gameData = new GameDataManagement();
    public UserDataManagement userData = new UserDataManagement();

    // Results shown since the game was started from the menu.
    public int getReStartCount { get; set; }

    public GameInfoMgr()
    {
        gameData.LoadFile();
        userData.LoadFile();
    }

    public void SaveData()
    {
        gameData.SaveFile();
        userData.SaveFile();
    }
}
