using UnityEngine;

public class GameDefine
{
    // Free gold offered after five counted plays.
    public static int giveGold = 100;

    public static void ResetGiveGold()
    {
        giveGold = Random.Range(5, 16) * 10;
    }
}
