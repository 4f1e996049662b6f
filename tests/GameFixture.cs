using System;
using System.IO;
using ChatterReborn;
using GameData;
using Player;
using Xunit;

namespace ChatterReborn.Tests;

// Harmony and the managers are process-wide: the plug-in is loaded once, as BepInEx does, into the
// example's world, with the response key set to J in its config file; the tests run in one collection.
[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

public class GameFixture
{
    public readonly PlayerAgent m_teammate;
    public readonly string m_loadLog;

    public GameFixture()
    {
        string configPath = Path.Combine(AppContext.BaseDirectory, "BepInEx", "config", "ChatterReborn.cfg");
        Directory.CreateDirectory(Path.GetDirectoryName(configPath));
        // Written before Load, because the plug-in's constructor reads this file. J differs from
        // the default H, so the tests can tell it was read.
        File.WriteAllText(configPath, "[General]\nResponseTriggerKey = J\n");
        m_teammate = Program.BuildWorld();
        // Captured here because the Modifying DataBlock warnings are logged only once, when the
        // plug-in loads.
        m_loadLog = Capture(() =>
        {
            new EntryPoint().Load();
            GameDataInit.Initialize();
        });
    }

    public static string Capture(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Restored even when the action throws, so later output still reaches the console.
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
