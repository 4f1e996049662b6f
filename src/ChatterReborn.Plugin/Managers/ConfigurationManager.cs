/*
 * Binds the response key under section General with default H. Setup must run before
 * ResponseTriggerKey is read, or reading it throws on null.
 */
using BepInEx.Configuration;
using UnityEngine;

namespace ChatterReborn.Managers;

public static class ConfigurationManager
{
    private static ConfigEntry<KeyCode> m_responseTriggerKey;

    public static KeyCode ResponseTriggerKey => m_responseTriggerKey.Value;

    public static void Setup(ConfigFile config)
    {
        m_responseTriggerKey = config.Bind("General", "ResponseTriggerKey", KeyCode.H, "The key that answers a teammate's command");
    }
}
