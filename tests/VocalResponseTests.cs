/*
 * Tests the vocal response prompt. A teammate's command or a response-state change shows a
 * TextMeshPro prompt. Simulated J presses, run over fixed 0.05 s frames, answer it, and the tests
 * check the dialog IDs recorded on the local player and the prompt's visibility frame by frame.
 * The constructor runs before each test, so every test starts with no recorded dialogs and no
 * pending response.
 */
using System.Collections.Generic;
using System.Linq;
using ChatterReborn.Data;
using ChatterReborn.Managers;
using GameData;
using Player;
using SNetwork;
using TMPro;
using UnityEngine;
using Xunit;

namespace ChatterReborn.Tests;

/// <summary>
/// Tests in one xUnit collection never run in parallel, which matters because they share the local
/// player agent and the global input and time state.
/// </summary>
[Collection("Game")]
public class VocalResponseTests
{
    private readonly GameFixture m_game;
    private readonly PlayerAgent m_local = PlayerManager.GetLocalPlayerAgent();

    public VocalResponseTests(GameFixture game)
    {
        m_game = game;
        // xUnit builds a new instance for each test, but the player agent persists, so its
        // recorded dialogs and the response state are reset here.
        m_local.m_startedDialogs.Clear();
        PlayerInteractionManager.ChangeResponseState(VocalResponseType.None);
    }

    private static TextMeshPro Prompt => MonoBehaviour.FindObjectOfType<TextMeshPro>();

    /// <summary>
    /// Each frame advances 0.05 s, so 20 frames span one second; the list holds the prompt's
    /// visibility after each frame.
    /// </summary>
    private static List<bool> RunFrames(int count)
    {
        var shown = new List<bool>();
        for (int i = 0; i < count; i++)
        {
            Time.RunFrame(0.05f);
            shown.Add(Prompt.gameObject.active);
        }
        return shown;
    }

    // Holds J for the given frames, lets go, and lets the prompt flash out.
    private static List<bool> Press(int heldFrames = 1)
    {
        Input.SetKey(KeyCode.J, true);
        RunFrames(heldFrames);
        Input.SetKey(KeyCode.J, false);
        return RunFrames(20);
    }

    private void CommandFromTeammate(SNet_Player dst)
    {
        PUI_CommunicationMenu.OnCommunicationReceived(m_game.m_teammate.Owner, Program.CommandTextID, dst);
    }

    [Fact]
    public void ATeammatesCommandShowsThePromptAndAPressAnswersIt()
    {
        CommandFromTeammate(m_local.Owner);
        Assert.True(Prompt.gameObject.active);
        Assert.Equal("<color=white><color=#FF0000FF>Teammate</color> : Use your Bio Tracker here</color>\n"
            + "Press <color=white>[J]</color> to <color=#b0ffa1>Acknowledge</color>\nHold <color=white>[J]</color> to <color=#ff6969>Decline</color>", Prompt.text);

        var shown = Press();
        // One short press starts exactly one acknowledgement, drawn from three possible IDs.
        Assert.Contains(Assert.Single(m_local.m_startedDialogs), new uint[] { 269, 285, 355 });
        // Once the prompt first hides, it must show again before ending hidden, which is the flash
        // after an answer.
        Assert.Contains(true, shown.Skip(shown.IndexOf(false)));
        Assert.False(shown.Last());

        // With nothing pending, a second press records no new dialog.
        Press();
        Assert.Single(m_local.m_startedDialogs);

        CommandFromTeammate(m_local.Owner);
        Input.SetKey(KeyCode.J, true);
        RunFrames(1);
        Input.SetKey(KeyCode.J, false);
        RunFrames(4);
        // A new command arriving four frames after an answer keeps the prompt visible through all
        // 24 following frames.
        CommandFromTeammate(m_local.Owner);
        Assert.DoesNotContain(false, RunFrames(24));
    }

    [Fact]
    public void HoldingTheKeyDeclinesAndDaudaNeverAcknowledgesWith355()
    {
        CommandFromTeammate(m_local.Owner);
        // Holding for 12 frames (0.6 s) declines the command instead of acknowledging it.
        Press(12);
        Assert.Equal(new uint[] { 342 }, m_local.m_startedDialogs);

        m_local.m_startedDialogs.Clear();
        m_local.PlayerCharacterFilter = DialogCharFilter.Dauda;
        for (int i = 0; i < 20; i++)
        {
            CommandFromTeammate(m_local.Owner);
            Press();
        }
        // The filter is restored before the asserts, so a failing assert still leaves the next
        // test with the default character.
        m_local.PlayerCharacterFilter = DialogCharFilter.Woods;
        Assert.Equal(20, m_local.m_startedDialogs.Count);
        Assert.All(m_local.m_startedDialogs, dialog => Assert.Contains(dialog, new uint[] { 269, 285 }));
    }

    [Fact]
    public void ThePromptHidesWhenLeftAloneAndIgnoresTheKeyOutsideFpsFocus()
    {
        CommandFromTeammate(m_local.Owner);
        // The press comes while the map has focus and is ignored, so the prompt is still up after
        // 61 frames (about 3 s) and gone 20 frames later.
        FocusStateManager.CurrentState = eFocusState.Map;
        Press();
        FocusStateManager.CurrentState = eFocusState.FPS;
        Assert.True(RunFrames(40).Last());
        Assert.False(RunFrames(20).Last());
        Assert.Empty(m_local.m_startedDialogs);
    }

    [Fact]
    public void OnlyAnotherPlayersCommandOpensThePromptAndOneToEveryoneIsFollowed()
    {
        // A command sent by the local player itself does not show the prompt.
        PUI_CommunicationMenu.OnCommunicationReceived(m_local.Owner, Program.CommandTextID, null);
        Assert.False(Prompt.gameObject.active);

        // A null destination addresses everyone, and then the prompt offers only Acknowledge.
        CommandFromTeammate(null);
        Assert.EndsWith("Press <color=white>[J]</color> to <color=#b0ffa1>Acknowledge</color>", Prompt.text);
        Press();
        Assert.Equal(new uint[] { 345 }, m_local.m_startedDialogs);
    }

    [Theory]
    [InlineData(VocalResponseType.Opening, 258u)]
    [InlineData(VocalResponseType.Closing, 259u)]
    public void OpeningAndClosingAreAnnouncedWithTheKey(VocalResponseType type, uint dialog)
    {
        // These states show the prompt without any command, and a press announces the matching
        // dialog.
        PlayerInteractionManager.ChangeResponseState(type);
        Assert.True(Prompt.gameObject.active);
        Press();
        Assert.Equal(new[] { dialog }, m_local.m_startedDialogs);
    }
}
