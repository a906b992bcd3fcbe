using System.Collections.Generic;
using System.IO;

/// <summary>
/// The characters the player owns and the one selected, kept in persistentDataPath.
/// </summary>
public class UserDataManagement
{
    private const string m_fileName = "userdata";

    private List<int> m_userList = new List<int>();
    private int m_selectUserIdx = 0;

    //----------------------------------------------------------------
    // The idx of the record at a one-based position in the user table; 0 where there is none.
    public int GetUserIdx(int _position)
    {
        List<UserRecord> _list = XcSingleton<TableMgr>.Instance.userTable.getList;

        if (1 > _position || _list.Count < _position)
            return 0;

        return _list[_position - 1].idx;
    }

    public void SetUser(int _idx)
    {
        if (false == IsHaveUser(_idx))
            m_userList.Add(_idx);
    }

    public bool IsHaveUser(int _idx)
    {
        return m_userList.Contains(_idx);
    }

    public void SetSelectUserIdx(int _idx)
    {
        m_selectUserIdx = _idx;
    }

    //----------------------------------------------------------------
    public void SaveFile()
    {
        GarderioUtil.WriteFile(m_fileName, Write);
    }

    // A new save owns and selects the first character.
    public void LoadFile()
    {
        if (GarderioUtil.ReadFile(m_fileName, Read))
            return;

        m_userList.Clear();
        SetUser(GetUserIdx(1));
        SetSelectUserIdx(GetUserIdx(1));
    }

    private void Write(BinaryWriter _bw)
    {
        _bw.Write(m_selectUserIdx);
        _bw.Write(m_userList.Count);
        foreach (int _idx in m_userList)
            _bw.Write(_idx);
    }

    private void Read(BinaryReader _br)
    {
        m_selectUserIdx = _br.ReadInt32();
        m_userList.Clear();
        for (int i = _br.ReadInt32(); 0 < i; --i)
            m_userList.Add(_br.ReadInt32());
    }
}
