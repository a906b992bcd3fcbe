/*
 * Reads tab-separated tables from Resources into lists of records. RecordTable splits the text
 * into rows and fields and pairs each field with the header name in the same column. Each new
 * record then reads its values from that dictionary through Converter, and subclasses read their
 * own columns after base.Load. TableMgr loads the item and user tables when it is constructed.
 */
using System.Collections.Generic;

public enum eBUY_CAT
{
    free,
    gold,
}

/// <summary>
/// A table row: its idx and name, read by Converter from the row's fields.
/// </summary>
public class RecordBase
{
    public int idx = 0;
    protected string m_name = "";

    public virtual void Load(Dictionary<string, string> _data)
    {
        Converter.Convert(ref idx, _data, "idx");
        Converter.Convert(ref m_name, _data, "name");
    }

    public string GetName()
    {
        return m_name;
    }
}

public class ItemRecord : RecordBase
{
    public string iconImg = "";

    public override void Load(Dictionary<string, string> _data)
    {
        base.Load(_data);
        Converter.Convert(ref iconImg, _data, "iconImg");
    }
}

public class UserRecord : RecordBase
{
    public eBUY_CAT buy_cat = eBUY_CAT.free;
    public int buy_price = 0;

    public override void Load(Dictionary<string, string> _data)
    {
        base.Load(_data);
        Converter.Convert(ref buy_cat, _data, "buy_cat");
        Converter.Convert(ref buy_price, _data, "buy_price");
    }
}

/// <summary>
/// A table from Resources: tab-separated text whose first row names the fields.
/// </summary>
public class RecordTable<T> where T : RecordBase, new()
{
    private List<T> m_list = new List<T>();

    public List<T> getList { get { return m_list; } }

    public RecordTable(string _path)
    {
        UnityEngine.TextAsset _asset = ResUtil.LoadTextAsset(_path);

        // A missing asset leaves the list empty rather than throwing.
        if (null == _asset)
            return;

        // Carriage returns are dropped so Windows line ends split the same way. Empty rows are
        // skipped, including the one after a final newline.
        string[] _lines = _asset.text.Replace("\r", "").Split('\n');
        string[] _names = _lines[0].Split('\t');

        for (int i = 1; i < _lines.Length; ++i)
        {
            if (0 == _lines[i].Length)
                continue;

            string[] _fields = _lines[i].Split('\t');
            Dictionary<string, string> _data = new Dictionary<string, string>();

            // A row shorter than the header leaves its last names out of the dictionary, and
            // fields beyond the header are ignored.
            for (int j = 0; j < _names.Length && j < _fields.Length; ++j)
                _data[_names[j]] = _fields[j];

            T _rec = new T();
            _rec.Load(_data);
            m_list.Add(_rec);
        }
    }

    // Null where there is none.
    public T GetRecord(int _idx)
    {
        // When idx values repeat, the first row in file order is returned.
        return m_list.Find(_rec => _idx == _rec.idx);
    }
}

/// <summary>
/// The game's tables, loaded when made.
/// </summary>
public class TableMgr
{
    public RecordTable<ItemRecord> itemTable = new RecordTable<ItemRecord>("table/item");
    public RecordTable<UserRecord> userTable = new RecordTable<UserRecord>("table/user");
}
