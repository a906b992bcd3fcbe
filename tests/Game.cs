using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a new save folder, and drives it with host input.
/// </summary>
public static class Game
{
    public static GameBaseMgr Start()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.platform = RuntimePlatform.LinuxPlayer;
        foreach (Type _type in new[] { typeof(GameInfoMgr), typeof(GameLogicMgr), typeof(SoundMgr) })
            typeof(XcSingleton<>).MakeGenericType(_type).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return Session.Build();
    }

    public static GameBaseMgr Play()
    {
        GameBaseMgr _base = Start();
        Do("click btnStart", "wait 1");
        return _base;
    }

    public static GameDataManagement data { get { return XcSingleton<GameInfoMgr>.Instance.gameData; } }

    // Runs the lines and gives what the game printed; each line must find what it names.
    public static string Do(params string[] _lines)
    {
        StringWriter _out = new StringWriter();
        TextWriter _console = Console.Out;
        Console.SetOut(_out);
        try
        {
            foreach (string _line in _lines)
                Session.Do(_line);
        }
        finally
        {
            Console.SetOut(_console);
        }
        Assert.DoesNotContain("no active", _out.ToString());
        return _out.ToString();
    }
}
