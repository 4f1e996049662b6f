/*
 * Harmony postfix on each bioscan core's Setup that subscribes a local handler to the core's sync
 * state-change event. The handler forwards every state change, along with the core that raised it,
 * to ChainedPuzzleDialogManager.OnStateChangeDialog.
 */
using ChainedPuzzles;
using ChatterReborn.Managers;
using HarmonyLib;
using Il2CppSystem.Collections.Generic;
using Player;
using System;
using UnhollowerBaseLib;

namespace ChatterReborn.Patches;

[HarmonyPatch(typeof(CP_Bioscan_Core))]
internal class Patch_CP_Bioscan_Core
{
    [HarmonyPatch(nameof(CP_Bioscan_Core.Setup))]
    public static void Postfix(CP_Bioscan_Core __instance)
    {
        Action<eBioscanStatus, float, List<PlayerAgent>, int, Il2CppStructArray<bool>, bool> action_On_SyncStateChange_CP_BioscanCore = OnSyncStateChange_CP_BioscanCore;

        // Each Setup call adds one more subscription, so a core set up twice reports each change
        // twice.
        __instance.m_sync.OnSyncStateChange += action_On_SyncStateChange_CP_BioscanCore;

        // Captures __instance, so the manager learns which bioscan core changed state.
        void OnSyncStateChange_CP_BioscanCore(eBioscanStatus status, float progress, List<PlayerAgent> playersInScan, int playersMax, Il2CppStructArray<bool> reqItemStatus, bool isDropinState)
        {
            ChainedPuzzleDialogManager.OnStateChangeDialog(__instance, status, progress, playersInScan, playersMax, reqItemStatus, isDropinState);
        }
    }
}
