/*
 * Owns the response machine and its text object, and updates the machine each frame through the
 * manager loop. When a teammate's command arrives, it switches the machine into a response state:
 * Follow for a command to everyone, Confirmation for one to the local player.
 */
using ChatterReborn.Data;
using ChatterReborn.Machines;
using Player;
using SNetwork;
using TMPro;
using UnityEngine;

namespace ChatterReborn.Managers;

public class PlayerInteractionManager : BaseManagers<PlayerInteractionManager>
{
    private PlayerResponseMachine m_responseMachine;

    protected override void Setup()
    {
        var go = new GameObject("ChatterReborn_PlayerResponse");
        m_responseMachine = new PlayerResponseMachine();
        m_responseMachine.Setup(go, go.AddComponent<TextMeshPro>());
        // The machine starts in None, so nothing is prompted until a command arrives.
        m_responseMachine.ChangeState(VocalResponseType.None);
        BaseSetup();
    }

    protected override void Update()
    {
        m_responseMachine.Update();
    }

    public static void ChangeResponseState(VocalResponseType type)
    {
        m_current.m_responseMachine.SetOwner(PlayerManager.GetLocalPlayerAgent());
        m_current.m_responseMachine.ChangeState(type);
    }

    public static void OnCommunicationReceived(SNet_Player src, uint textId, SNet_Player dst)
    {
        var localPlayer = PlayerManager.GetLocalPlayerAgent().Owner;
        // Commands from the local player, and commands addressed to another player, are ignored.
        if (src == localPlayer || (dst != null && dst != localPlayer)) return;

        m_current.m_responseMachine.SetCommandText(src.PlayerAgent, textId);
        ChangeResponseState(dst == null ? VocalResponseType.Follow : VocalResponseType.Confirmation);
    }
}
