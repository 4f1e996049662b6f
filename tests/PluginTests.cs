/*
 * Checks the plug-in end to end against the shared game fixture. The tests cover what loading
 * binds and patches, the datablock changes made when the game loads them, the logger's output at
 * each level, bioscan voice lines, and weighted picking. The voice tests clear the recorded lines
 * first, because the list is shared across tests.
 */
using System.Linq;
using ChainedPuzzles;
using ChatterReborn.AllDialogs;
using ChatterReborn.Components;
using ChatterReborn.Managers;
using ChatterReborn.Utils;
using GameData;
using HarmonyLib;
using Player;
using UnityEngine;
using Xunit;
using PlayerList = Il2CppSystem.Collections.Generic.List<Player.PlayerAgent>;

namespace ChatterReborn.Tests;

[Collection("Game")]
public class PluginTests
{
    private readonly GameFixture m_game;

    public PluginTests(GameFixture game)
    {
        m_game = game;
    }

    [Fact]
    public void LoadBindsTheConfigPatchesTheGameAndAddsTheComponent()
    {
        // J comes from the config file that the fixture writes before loading.
        Assert.Equal(KeyCode.J, ConfigurationManager.ResponseTriggerKey);
        var patched = Harmony.GetAllPatchedMethods().Select(method => method.DeclaringType.Name + "." + method.Name).ToList();
        Assert.Contains("CP_Bioscan_Core.Setup", patched);
        Assert.Contains("GameDataInit.Initialize", patched);
        Assert.Contains("PUI_CommunicationMenu.OnCommunicationReceived", patched);
        Assert.NotNull(MonoBehaviour.FindObjectOfType<ChatterRebornComponent>());
    }

    [Fact]
    public void DataBlocksAreOpenedToMoreMoodsOnceTheGameLoadsThem()
    {
        var filters = PlayerDialogManager.Current.m_dialogDramaFilterParsed;
        // The blocks are 114 to 123 without 121, and 186 to 191. Every one gets tension limit All.
        // Only the ones below 124 have a drama filter, so only those get entry 4 set and a log
        // line.
        foreach (uint id in new uint[] { 114, 115, 116, 117, 118, 119, 120, 122, 123, 186, 187, 188, 189, 190, 191 })
        {
            Assert.Equal(PlayerDialogDataBlock.DialogTensionLimit.All, GameDataBlockBase<PlayerDialogDataBlock>.GetBlock(id).tensionLimit);
            Assert.Equal(id < 124, filters.TryGetValue(id, out var filter) && filter[4]);
            Assert.Equal(id < 124, m_game.m_loadLog.Contains("[Warning:chatter-reborn] Modifying DataBlock for " + id));
        }
        // Block 53 is opened at entries 5 and 6 but not at entry 4.
        Assert.True(filters[53][5] && filters[53][6] && !filters[53][4]);
        Assert.Contains("[Warning:chatter-reborn] Modifying DataBlock for 53", m_game.m_loadLog);
        // 121 has no block, so nothing is logged for it.
        Assert.DoesNotContain("for 121", m_game.m_loadLog);
    }

    [Fact]
    public void DebugLoggerWritesToItsLogSourceAtEachLevel()
    {
        string log = GameFixture.Capture(() =>
        {
            DebugLogger.Verbose("v");
            DebugLogger.Debug("d");
            DebugLogger.Message("m");
            DebugLogger.Warn("w");
            DebugLogger.Error("e");
        });
        // Verbose writes at the Debug level, and each call adds one line.
        Assert.Equal("[Debug:chatter-reborn] v\n[Debug:chatter-reborn] d\n[Message:chatter-reborn] m\n[Warning:chatter-reborn] w\n[Error:chatter-reborn] e\n", log);
    }

    [Fact]
    public void ABioscanIsAnnouncedWhenItStartsAndWhenItIsDone()
    {
        PlayerVoiceManager.m_said.Clear();
        var scan = new CP_Bioscan_Core();
        scan.Setup();
        var inScan = new PlayerList { m_game.m_teammate, PlayerManager.GetLocalPlayerAgent() };
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Waiting, 0f, new PlayerList(), 4, null, false);
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Scanning, 0.1f, inScan, 4, null, false);
        scan.m_sync.OnSyncStateChange(eBioscanStatus.Finished, 1f, inScan, 4, null, false);

        // Character 1 is the teammate, who is first in the list. The silent Waiting call with
        // nobody in the scan adds nothing.
        Assert.Equal(new[] { (1, PlayerEventIDS.PLAY_BIOSCANWORKINGA01), (1, PlayerEventIDS.PLAY_GENERICDONE01) }, PlayerVoiceManager.m_said);
    }

    [Fact]
    public void ABioscanSaysNothingOnADropinReplayARepeatOrWithNobodyInIt()
    {
        PlayerVoiceManager.m_said.Clear();
        var scan = new CP_Bioscan_Core();
        var otherScan = new CP_Bioscan_Core();
        var inScan = new PlayerList { PlayerManager.GetLocalPlayerAgent() };
        // The drop-in call returns before recording a status, and the other scan has nobody in it,
        // so neither speaks.
        ChainedPuzzleDialogManager.OnStateChangeDialog(scan, eBioscanStatus.Finished, 1f, inScan, 4, null, true);
        ChainedPuzzleDialogManager.OnStateChangeDialog(otherScan, eBioscanStatus.Scanning, 0.1f, new PlayerList(), 4, null, false);
        Assert.Empty(PlayerVoiceManager.m_said);

        // The first Scanning is compared with Disabled and speaks once; the repeat at 0.5 is
        // silent.
        ChainedPuzzleDialogManager.OnStateChangeDialog(scan, eBioscanStatus.Scanning, 0.2f, inScan, 4, null, false);
        ChainedPuzzleDialogManager.OnStateChangeDialog(scan, eBioscanStatus.Scanning, 0.5f, inScan, 4, null, false);
        Assert.Single(PlayerVoiceManager.m_said);
    }

    [Fact]
    public void WeightHandlerPicksOnlyWeightedValuesAndNothingWhenEmpty()
    {
        Assert.False(WeightHandler<uint>.CreateWeightHandler().TryToGetBestValue(out _));
        var handler = WeightHandler<uint>.CreateWeightHandler();
        // A zero weight never wins; 50 draws all give the value that has weight 1.
        handler.AddValue(1, 0f);
        handler.AddValue(2, 1f);
        for (int i = 0; i < 50; i++)
        {
            Assert.True(handler.TryToGetBestValue(out var best));
            Assert.Equal(2u, best.Value);
        }
    }
}
