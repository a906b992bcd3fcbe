/*
 * Holds the player's gold, cash, scores, play counts and boss list in memory, and saves or loads
 * them as one binary file through GarderioUtil by handing it the Write and Read callbacks. Callers
 * change values with the setters and AddGold and then call SaveFile. When the file is read, Read
 * overwrites each field.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Gold, cash, scores, play counts and bosses, kept in persistentDataPath.
/// </summary>
public class GameDataManagement
{
    private const string m_fileName = "gamedata";

    private long m_gold = 0;
    private long m_cash = 0;
    private long m_score = 0;
    private long m_baseScore = 0;
    private int m_playCount = 0;

    public int play_total_count = 0;
    public List<int> bossList = new List<int>();

    public long getGold { get { return m_gold; } }
    public long getCash { get { return m_cash; } }
    public long getScore { get { return m_score; } }
    public long getBaseScore { get { return m_baseScore; } }
    public int getPlayCount { get { return m_playCount; } }

    //----------------------------------------------------------------
    public void AddGold(long _gold)
    {
        m_gold += _gold;
    }

    public void SetPlayCount(int _count)
    {
        m_playCount = _count;
    }

    public void SetBaseScore(long _score)
    {
        m_baseScore = _score;
    }

    public void SetScore(long _score)
    {
        m_score = _score;
    }

    //----------------------------------------------------------------
    public void SaveFile()
    {
        GarderioUtil.WriteFile(m_fileName, Write);
    }

    public void LoadFile()
    {
        GarderioUtil.ReadFile(m_fileName, Read);
    }

    /// <summary>
    /// The order of fields here is the file format. Read must take the same types in the same
    /// order, so a new field belongs at the end of both, or Read takes the wrong bytes.
    /// </summary>
    private void Write(BinaryWriter _bw)
    {
        _bw.Write(m_gold);
        _bw.Write(m_cash);
        _bw.Write(m_score);
        _bw.Write(m_baseScore);
        _bw.Write(m_playCount);
        _bw.Write(play_total_count);
        // The count goes before the items so Read knows how many ints follow; for example, bosses
        // [3, 7] are written as 2, 3, 7.
        _bw.Write(bossList.Count);
        foreach (int _boss in bossList)
            _bw.Write(_boss);
    }

    private void Read(BinaryReader _br)
    {
        m_gold = _br.ReadInt64();
        m_cash = _br.ReadInt64();
        m_score = _br.ReadInt64();
        m_baseScore = _br.ReadInt64();
        m_playCount = _br.ReadInt32();
        play_total_count = _br.ReadInt32();
        bossList.Clear();
        // Counts down from the stored count, so a count of zero reads no items.
        for (int i = _br.ReadInt32(); 0 < i; --i)
            bossList.Add(_br.ReadInt32());
    }
}
