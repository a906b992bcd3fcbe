/*
 * Checks the game's data layer on its own: saves that survive a fresh load, shipped table records,
 * the string-to-value converter, binary save helpers and the eased TargetValue. Most results are
 * read back through a second path, such as a new GameInfoMgr or a second file read, so a pass
 * shows the data really left the first object. Game.Start gives each test a new save folder and
 * clears the cached managers, so tests that touch save data begin with it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void SaveDataComesBackAfterARestart()
    {
        Game.Start();
        GameInfoMgr _info = XcSingleton<GameInfoMgr>.Instance;
        // A fresh save folder starts with user 1 owned and user 2 not.
        Assert.True(_info.userData.IsHaveUser(1));
        Assert.False(_info.userData.IsHaveUser(2));

        _info.gameData.AddGold(25);
        _info.gameData.SetScore(12);
        _info.gameData.SetBaseScore(30);
        _info.gameData.SetPlayCount(3);
        _info.gameData.play_total_count = 4;
        _info.gameData.bossList.Add(7);
        _info.userData.SetUser(3);
        _info.SaveData();

        // A new GameInfoMgr loads from disk, so each value checked below must have gone through
        // SaveData rather than staying in memory.
        GameInfoMgr _again = new GameInfoMgr();
        Assert.Equal(25, _again.gameData.getGold);
        Assert.Equal(12, _again.gameData.getScore);
        Assert.Equal(30, _again.gameData.getBaseScore);
        Assert.Equal(3, _again.gameData.getPlayCount);
        Assert.Equal(4, _again.gameData.play_total_count);
        Assert.Equal(new List<int> { 7 }, _again.gameData.bossList);
        Assert.True(_again.userData.IsHaveUser(3));
    }

    [Fact]
    public void TablesGiveTheShippedRecords()
    {
        TableMgr _tables = XcSingleton<TableMgr>.Instance;
        Assert.Equal("Shield", _tables.itemTable.GetRecord(2).GetName());
        Assert.Equal("icon/shield", _tables.itemTable.GetRecord(2).iconImg);
        Assert.Equal(eBUY_CAT.gold, _tables.userTable.GetRecord(3).buy_cat);
        Assert.Equal(300, _tables.userTable.GetRecord(3).buy_price);
        // An unknown id gives null rather than throwing.
        Assert.Null(_tables.userTable.GetRecord(99));

        UserDataManagement _users = new UserDataManagement();
        // GetUserIdx returns 1 for id 1 but 0 for both 0 and 5, so ids it does not recognise fall
        // back to 0.
        Assert.Equal(1, _users.GetUserIdx(1));
        Assert.Equal(0, _users.GetUserIdx(0));
        Assert.Equal(0, _users.GetUserIdx(5));
    }

    [Fact]
    public void ConverterReadsEachTypeAndResetsOnBadValues()
    {
        // German culture uses a comma as its decimal separator, so "1.5" comes out as 1.5 only if
        // the converter parses numbers without the current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Dictionary<string, string> _row = new Dictionary<string, string>
        {
            { "int", "7" }, { "long", "9000000000" }, { "float", "1.5" }, { "bool", "true" },
            { "string", "x" }, { "enum", "GOLD" }, { "bad", "x" }, { "null", null },
        };
        int _int = 0;
        long _long = 0;
        float _float = 0;
        bool _bool = false;
        string _string = null;
        eBUY_CAT _enum = eBUY_CAT.free;
        Converter.Convert(ref _int, _row, "int");
        Converter.Convert(ref _long, _row, "long");
        Converter.Convert(ref _float, _row, "float");
        Converter.Convert(ref _bool, _row, "bool");
        Converter.Convert(ref _string, _row, "string");
        // The text "GOLD" must map to eBUY_CAT.gold, so enum names match regardless of case.
        Converter.Convert(ref _enum, _row, "enum");
        Assert.Equal((7, 9000000000L, 1.5f, true, "x", eBUY_CAT.gold), (_int, _long, _float, _bool, _string, _enum));

        // A missing key leaves the target as it was (still 7), while the unparsable value two
        // lines on resets it to 0.
        Converter.Convert(ref _int, _row, "missing");
        Assert.Equal(7, _int);
        Converter.Convert(ref _int, _row, "bad");
        Assert.Equal(0, _int);
        Converter.Convert(ref _string, _row, "null");
        Assert.Null(_string);

        // Rows of object values holding strings are parsed the same way, and Get returns 0 both
        // for a bad value and for a missing key.
        Dictionary<string, object> _objects = new Dictionary<string, object> { { "long", "12" }, { "float", "2.5" }, { "bad", "x" } };
        Converter.Convert(ref _long, _objects, "long");
        Assert.Equal(12, _long);
        Assert.Equal(12, Converter.Get<long>(_objects, "long"));
        Assert.Equal(2.5f, Converter.Get<float>(_objects, "float"));
        Assert.Equal(0, Converter.Get<int>(_objects, "bad"));
        Assert.Equal(0, Converter.Get<int>(_objects, "missing"));
    }

    [Fact]
    public void SaveFilesRoundTrip()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // A missing file makes ReadFile return false.
        Assert.False(GarderioUtil.ReadFile("none", _br => _br.ReadInt32()));
        Assert.True(GarderioUtil.WriteFile("save", _bw => _bw.Write("first save")));
        Assert.True(GarderioUtil.WriteFile("save", _bw => _bw.Write(42)));
        int _read = 0;
        // Reading an int back as 42, rather than bytes of the first string, shows the second write
        // replaces the file instead of appending to it.
        Assert.True(GarderioUtil.ReadFile("save", _br => _read = _br.ReadInt32()));
        Assert.Equal(42, _read);

        string _path = Path.Combine(Application.persistentDataPath, "path.bin");
        Assert.False(GarderioUtil.ReadFile_path(_path, _br => _br.ReadInt32()));
        GarderioUtil.WriteFile_path(_path, _bw => _bw.Write(7L));
        long _long = 0;
        Assert.True(GarderioUtil.ReadFile_path(_path, _br => _long = _br.ReadInt64()));
        Assert.Equal(7, _long);

        string _res = Path.Combine(Application.dataPath, "Resources", "test_res.bytes");
        // Resource files live under Application.dataPath/Resources with a .bytes extension;
        // deleting before and after keeps a leftover from another run out of this one.
        File.Delete(_res);
        GarderioUtil.WriteResFile("test_res", _bw => _bw.Write("in resources"));
        string _text = null;
        Assert.True(GarderioUtil.ReadResFile("test_res", _br => _text = _br.ReadString()));
        File.Delete(_res);
        Assert.Equal("in resources", _text);
    }

    [Fact]
    public void TargetValueStopsExactlyOnItsTarget()
    {
        // With 0.1 s frames one Update moves from 0 to 1.5 toward 10, and ten more land exactly on
        // 10 with movement stopped, so the last step clamps instead of overshooting.
        Time.deltaTime = 0.1f;
        TargetValue _value = new TargetValue();
        _value.SetTarget(10);
        _value.Update();
        Assert.Equal(1.5f, _value.getValue, 4);
        for (int i = 0; i < 10; ++i)
            _value.Update();
        Assert.Equal(10.0f, _value.getValue);
        Assert.False(_value.isMoveing);

        // The same exact stop holds going down, from 10 to -3.
        _value.SetTarget(-3);
        for (int i = 0; i < 10; ++i)
            _value.Update();
        Assert.Equal(-3.0f, _value.getValue);
    }
}
