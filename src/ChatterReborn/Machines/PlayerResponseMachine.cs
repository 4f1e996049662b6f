/*
 * Shows and drives an on-screen response prompt for a player. Setup must run first: it creates the
 * sequence group and registers one state per VocalResponseType, with the None state as the start.
 * ChangeState switches state, rebuilds the TextMeshPro text and shows or hides the prompt object.
 * For Confirmation and Follow, the prompt is headed by the line that SetCommandText stores, so
 * SetCommandText should be called before switching to those states. FlashText blinks the prompt
 * through the same sequence group that ChangeState clears.
 */
using ChatterReborn.Data;
using ChatterReborn.Managers;
using ChatterReborn.PlayerResponseStates;
using ChatterReborn.Utils.Machine;
using Player;
using System;
using System.Text;
using TMPro;
using UnityEngine;

namespace ChatterReborn.Machines;

public class PlayerResponseMachine : StateMachineExtended<PlayerResponseBase, VocalResponseType>
{
    /// <summary>
    /// Stays null until SetCommandText runs, so an earlier Confirmation or Follow prompt begins
    /// with an empty line.
    /// </summary>
    private string m_commandText;

    public TextMeshPro? m_textComp;

    public GameObject? m_gameObject;

    public PlayerAgent m_owner;

    private SequenceEventManager.SequenceEventGroup m_sequenceGroup;

    public void Setup(GameObject go, TextMeshPro textMeshPro)
    {
        m_gameObject = go;
        m_textComp = textMeshPro;
        SetupMachine();

        m_sequenceGroup = new SequenceEventManager.SequenceEventGroup();

        PlayerResponseBase playerResponseState = new PlayerResponseBase();
        AddState(VocalResponseType.None, playerResponseState);
        AddState(VocalResponseType.Follow, new PlayerResponseFollow());
        AddState(VocalResponseType.Confirmation, new PlayerResponseConfirmation());
        AddState(VocalResponseType.Closing, new PlayerResponseClosing());
        AddState(VocalResponseType.Opening, new PlayerResponseOpening());

        StartState = playerResponseState;
    }

    public void ChangeState(VocalResponseType state)
    {
        // Drops blinks still pending from an earlier FlashText so they cannot toggle the
        // visibility of the new prompt.
        m_sequenceGroup.ClearSequenceEvents();
        base.ChangeState(state);

        switch (state)
        {
            case VocalResponseType.None:
                m_gameObject.SetActive(false);
                break;

            default:
                StringBuilder stringBuilder = new StringBuilder();
                if (state == VocalResponseType.Confirmation || state == VocalResponseType.Follow)
                {
                    stringBuilder.AppendLine(m_commandText);
                }
                // Every {0} in the state's text becomes the trigger key's name, so the two
                // placeholders in the Confirmation text both show the same key.
                stringBuilder.Append(string.Format(m_current_state.GetResponseText(), ConfigurationManager.ResponseTriggerKey.ToString()));
                m_textComp.text = stringBuilder.ToString();
                m_gameObject.SetActive(true);
                break;
        }
    }

    public void SetCommandText(PlayerAgent sourcePlayer, uint textID)
    {
        // Used when there is no local backpack or no item in the GearClass slot.
        string arg = "<UNKNOWN>";

        var localPlayerBackpack = PlayerBackpackManager.LocalBackpack;
        if (localPlayerBackpack is not null)
        {
            if (localPlayerBackpack.TryGetBackpackItem(InventorySlot.GearClass, out var backpackItem))
            {
                arg = backpackItem.Name;
            }
        }

        string colorString = ColorUtility.ToHtmlStringRGBA(sourcePlayer.Owner.PlayerColor);
        string coloredNickname = $"<color=#{colorString}>{sourcePlayer.Owner.NickName}</color>";
        // The gear name is passed as the single format argument to the localized text.
        string formattedText = Localization.Text.Format(textID, new Il2CppSystem.Object[] { arg });
        m_commandText = $"<color=white>{coloredNickname} : {formattedText}</color>";
    }

    public void SetOwner(PlayerAgent agent)
    {
        m_owner = agent;
    }

    public void FlashText(bool switchBackToNone = false)
    {
        m_sequenceGroup.ClearSequenceEvents();

        // Seven passes each add two toggles, for 14 toggles at 0.05 apiece; the even count returns
        // the object to the visibility it had before flashing.
        for (int i = 0; i < 7; i++)
        {
            m_sequenceGroup.AddSequenceEvent(0.05f, new Action(() =>
            {
                m_gameObject.SetActive(!m_gameObject.active);
            }));
            m_sequenceGroup.AddSequenceEvent(0.05f, new Action(() =>
            {
                m_gameObject.SetActive(!m_gameObject.active);
            }));
        }

        // Queued after the toggles, so the prompt blinks first and then hides through the None
        // state.
        if (switchBackToNone)
        {
            m_sequenceGroup.AddSequenceEvent(0, new Action(() =>
            {
                PlayerInteractionManager.ChangeResponseState(VocalResponseType.None);
            }));
        }

        m_sequenceGroup.QueueSequenceEvents();
    }
}
