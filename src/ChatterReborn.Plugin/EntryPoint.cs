/*
 * Loads the plug-in in three steps: it binds the config, applies every Harmony patch in this
 * assembly, then adds the component that drives the managers each frame.
 */
using BepInEx;
using BepInEx.IL2CPP;
using ChatterReborn.Components;
using ChatterReborn.Managers;
using HarmonyLib;

namespace ChatterReborn;

[BepInPlugin("ChatterReborn", "ChatterReborn", "1.0.0")]
public class EntryPoint : BasePlugin
{
    public override void Load()
    {
        ConfigurationManager.Setup(Config);
        new Harmony("ChatterReborn").PatchAll(typeof(EntryPoint).Assembly);
        AddComponent<ChatterRebornComponent>();
    }
}
