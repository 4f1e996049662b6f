// The host's part: builds a small GTFO world in the stand-ins (stubs/), creates and loads the plug-in as
// BepInEx does, then plays the game: datablocks loaded, a bioscan, a teammate's commands, key presses.
using System;
using ChainedPuzzles;
using ChatterReborn;
using ChatterReborn.Managers;
using GameData;
using Player;
using SNetwork;
using TMPro;
using UnityEngine;
using PlayerList = Il2CppSystem.Collections.Generic.List<Player.PlayerAgent>;

/// <summary>
/// Host that drives the plug-in the way the game would. It builds the world first, then loads the
/// plug-in, then calls the patched game methods, and reads the results from the console.
/// </summary>
public static class Program
{
    public const uint CommandTextID = 1000;

    /// <summary>
    /// The order matters. The world must exist before Load, and GameDataInit.Initialize must run
    /// after Load, so that the patched postfix sets up the managers on blocks that are already
    /// added. PrintPrompt only finds a text object after that setup.
    /// </summary>
    public static void Main()
    {
        var teammate = BuildWorld();
        var local = PlayerManager.GetLocalPlayerAgent();
        new EntryPoint().Load();
        GameDataInit.Initialize();
        // Block 121 was never added, so it prints "(no block)". Blocks 186 to 191 have no drama
        // filter, so they print "(none)".
        foreach (uint id in new uint[] { 53, 114, 121, 123, 186, 191 })
        {
            var block = GameDataBlockBase<PlayerDialogDataBlock>.GetBlock(id);
            PlayerDialogManager.Current.m_dialogDramaFilterParsed.TryGetValue(id, out var filter);
            Console.WriteLine($"Dialog {id}: tensionLimit {block?.tensionLimit.ToString() ?? "(no block)"}, drama filter {(filter == null ? "(none)" : string.Join(",", filter))}");
        }

        Console.WriteLine("\n-- A bioscan: Waiting, Scanning, more progress, Finished, a drop-in replay");
        // The stub's Setup leaves OnSyncStateChange null. The calls below reach the plug-in only
        // through its patch of Setup, which the tests check.
        var scan = new CP_Bioscan_Core();
        scan.Setup();
        var inScan = new PlayerList { teammate, local };
        // Traced through the handler: Waiting with nobody in the scan is recorded but silent.
        // Scanning at 0.1 makes character 1, the teammate listed first, say the working line.
        // Scanning at 0.6 repeats the last status and is silent. Finished says the done line. The
        // drop-in replay is ignored.
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Waiting, 0f, new PlayerList(), 4, null, false);
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Scanning, 0.1f, inScan, 4, null, false);
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Scanning, 0.6f, inScan, 4, null, false);
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Finished, 1f, inScan, 4, null, false);
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Finished, 1f, inScan, 4, null, true);

        // The key is H unless BepInEx/config/ChatterReborn.cfg beside the program sets another, as
        // the tests do with J.
        KeyCode key = ConfigurationManager.ResponseTriggerKey;
        Console.WriteLine($"\n-- A teammate's command, answered with a press of {key}");
        PUI_CommunicationMenu.OnCommunicationReceived(teammate.Owner, CommandTextID, local.Owner);
        PrintPrompt();
        // The press counts as a key-down only during the next frame. Each frame is 0.1 s, so the
        // key is held for one frame and 1.2 s pass in all.
        Input.SetKey(key, true);
        RunFrames(1);
        Input.SetKey(key, false);
        RunFrames(11);
        PrintPrompt();

        Console.WriteLine($"\n-- A teammate's command, {key} held");
        PUI_CommunicationMenu.OnCommunicationReceived(teammate.Owner, CommandTextID, local.Owner);
        Input.SetKey(key, true);
        RunFrames(7);
        Input.SetKey(key, false);
        RunFrames(10);
        PrintPrompt();

        Console.WriteLine("\n-- A teammate's command, left alone for 4 s");
        PUI_CommunicationMenu.OnCommunicationReceived(teammate.Owner, CommandTextID, local.Owner);
        RunFrames(40);
        PrintPrompt();
    }

    // The local player (Woods, with a Bio Tracker), a teammate (Dauda), the command text, the dialog
    // datablocks and drama filters; dialog 121 has neither. Returns the teammate.
    public static PlayerAgent BuildWorld()
    {
        // The local player gets character ID 0 and the teammate 1. Each PlayerAgent constructor
        // also links its SNet_Player back to the agent, which the command handler reads through
        // src.PlayerAgent.
        PlayerManager.m_localPlayerAgent = new PlayerAgent(new SNet_Player { NickName = "LocalPlayer", PlayerColor = new Color(0f, 0.5f, 1f) }, 0, DialogCharFilter.Woods);
        PlayerBackpackManager.LocalBackpack = new PlayerBackpack();
        PlayerBackpackManager.LocalBackpack.m_items[InventorySlot.GearClass] = new BackpackItem { Name = "Bio Tracker" };
        Localization.Text.m_texts[CommandTextID] = "Use your {0} here";
        FocusStateManager.CurrentState = eFocusState.FPS;
        // Adds blocks 114 to 123, skipping 121, and gives each an all-false drama filter of 8
        // entries.
        for (uint id = 114; id <= 123; id++)
        {
            if (id == 121) continue;
            GameDataBlockBase<PlayerDialogDataBlock>.AddBlock(new PlayerDialogDataBlock { persistentID = id });
            PlayerDialogManager.Current.m_dialogDramaFilterParsed[id] = new bool[8];
        }
        for (uint id = 186; id <= 191; id++)
        {
            GameDataBlockBase<PlayerDialogDataBlock>.AddBlock(new PlayerDialogDataBlock { persistentID = id });
        }
        GameDataBlockBase<PlayerDialogDataBlock>.AddBlock(new PlayerDialogDataBlock { persistentID = 53 });
        PlayerDialogManager.Current.m_dialogDramaFilterParsed[53] = new bool[8];
        return new PlayerAgent(new SNet_Player { NickName = "Teammate", PlayerColor = new Color(1f, 0f, 0f) }, 1, DialogCharFilter.Dauda);
    }

    /// <summary>
    /// Each frame adds 0.1 s to Time.time, so a count of 10 advances one second.
    /// </summary>
    private static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.RunFrame(0.1f);
        }
    }

    private static void PrintPrompt()
    {
        // Finds the text object that PlayerInteractionManager's Setup adds. The stub also returns
        // it while its GameObject is inactive, and that is the case that prints "Prompt hidden".
        var prompt = MonoBehaviour.FindObjectOfType<TextMeshPro>();
        Console.WriteLine(prompt.gameObject.active ? "Prompt shows:\n" + prompt.text : "Prompt hidden");
    }
}
