/*
 * Turns bioscan state changes into voice lines. When a scan starts scanning, the first player in
 * it says a working line; when it finishes, that player says a done line. Each scan's last status
 * is kept, so a repeated status says nothing.
 */
using ChainedPuzzles;
using ChatterReborn.AllDialogs;
using Il2CppSystem.Collections.Generic;
using Player;
using UnhollowerBaseLib;

namespace ChatterReborn.Managers;

public static class ChainedPuzzleDialogManager
{
    private static readonly System.Collections.Generic.Dictionary<CP_Bioscan_Core, eBioscanStatus> m_lastStatus = new();

    public static void OnStateChangeDialog(CP_Bioscan_Core core, eBioscanStatus status, float progress, List<PlayerAgent> playersInScan, int playersMax, Il2CppStructArray<bool> reqItemStatus, bool isDropinState)
    {
        // Drop-in replays return before the status is recorded, so they neither speak nor change
        // the last status.
        if (isDropinState) return;

        m_lastStatus.TryGetValue(core, out var lastStatus);
        m_lastStatus[core] = status;
        // A scan seen for the first time compares against Disabled, the enum default. For example,
        // Waiting with nobody in the scan is recorded and stays silent, and the Scanning that
        // follows speaks.
        if (status == lastStatus || playersInScan.Count == 0) return;

        if (status == eBioscanStatus.Scanning)
        {
            PlayerVoiceManager.WantToSay(playersInScan[0].CharacterID, PlayerEventIDS.PLAY_BIOSCANWORKINGA01);
        }
        else if (status == eBioscanStatus.Finished)
        {
            PlayerVoiceManager.WantToSay(playersInScan[0].CharacterID, PlayerEventIDS.PLAY_GENERICDONE01);
        }
    }
}
