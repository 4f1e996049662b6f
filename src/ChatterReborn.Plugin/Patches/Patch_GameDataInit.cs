/*
 * After the game loads its datablocks, sets up three managers in this order: datablock changes,
 * sequence events, then player interaction.
 */
using ChatterReborn.Managers;
using GameData;
using HarmonyLib;

namespace ChatterReborn.Patches;

[HarmonyPatch(typeof(GameDataInit))]
internal class Patch_GameDataInit
{
    [HarmonyPatch(nameof(GameDataInit.Initialize))]
    public static void Postfix()
    {
        ModifiedDataBlockManager.SetupManager();
        SequenceEventManager.SetupManager();
        PlayerInteractionManager.SetupManager();
    }
}
