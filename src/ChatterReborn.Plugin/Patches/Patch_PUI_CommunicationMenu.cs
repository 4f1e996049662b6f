/*
 * After the game handles a received communication, passes the same sender, text ID and recipient
 * to PlayerInteractionManager.
 */
using ChatterReborn.Managers;
using HarmonyLib;
using SNetwork;

namespace ChatterReborn.Patches;

[HarmonyPatch(typeof(PUI_CommunicationMenu))]
internal class Patch_PUI_CommunicationMenu
{
    [HarmonyPatch(nameof(PUI_CommunicationMenu.OnCommunicationReceived))]
    public static void Postfix(SNet_Player src, uint textId, SNet_Player dst)
    {
        PlayerInteractionManager.OnCommunicationReceived(src, textId, dst);
    }
}
