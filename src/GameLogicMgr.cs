/// <summary>
/// The run being played; the gameplay sets its gold, cash and entities.
/// </summary>
public class GameLogicMgr
{
    public long getGold { get; set; }
    public long getCash { get; set; }
    public EntityBase getPlayer { get; set; }
    public EntityBase getBossEntity { get; set; }

    // Starts a new game.
    public void SetGameInit()
    {
        getGold = 0;
        getCash = 0;
        getPlayer = null;
        getBossEntity = null;

        XcSingleton<GameInfoMgr>.Instance.getReStartCount = 0;
    }
}
