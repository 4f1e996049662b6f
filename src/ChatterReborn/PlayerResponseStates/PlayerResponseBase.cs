/*
 * Gives every response prompt its timing and key handling. Outside the None state, each Update
 * waits for the trigger key while focus is FPS, and returns to None once 3.5 seconds pass with no
 * trigger. A trigger flashes the prompt and then collects weighted dialog IDs from the subclass
 * hooks. The owner is asked to start the best one. The base adds no dialogs and has empty text, so
 * as the None state it only sits idle.
 */
using ChatterReborn.Managers;
using ChatterReborn.Utils;
using ChatterReborn.Utils.Machine;
using UnityEngine;

namespace ChatterReborn.PlayerResponseStates;

public class PlayerResponseBase : MachineState<Machines.PlayerResponseMachine>
{
    private float m_pressDuration = 0.5f;
    private float m_switchBackDuration = 3.5f;
    /// <summary>
    /// Latches after the first trigger so the dialog fires once per Enter; Update then ignores
    /// input until the state changes.
    /// </summary>
    private bool m_buttonPressed;
    private float m_progress;

    public override void Enter()
    {
        m_progress = 0;
        m_buttonPressed = false;
    }

    public override void Update()
    {
        if (m_machine.CurrentStateName == Data.VocalResponseType.None) return;

        if (!m_buttonPressed)
        {
            // For example, a prompt entered at time 10 reverts to None after time 13.5 unless a
            // trigger happened first.
            if (Time.time - StateChangeTime > m_switchBackDuration)
            {
                PlayerInteractionManager.ChangeResponseState(Data.VocalResponseType.None);
                return;
            }

            UpdateGetKey();
        }
    }

    private void OnButtonExecuteDialog(bool buttonHeld)
    {
        WeightHandler<uint> weightHandler = WeightHandler<uint>.CreateWeightHandler();

        if (buttonHeld)
        {
            GetDialogsOnButtonHeld(weightHandler);
        }
        else
        {
            GetDialogsOnButtonPress(weightHandler);
        }

        // If the hook added no values, nothing is started.
        if (weightHandler.TryToGetBestValue(out var value))
        {
            m_machine.m_owner.WantToStartDialog(value.Value, true);
        }
    }

    protected virtual void GetDialogsOnButtonHeld(WeightHandler<uint> buttonHeldDialogs)
    {
    }

    protected virtual void GetDialogsOnButtonPress(WeightHandler<uint> buttonPressDialogs)
    {
    }

    protected virtual bool HasHoldingKey => false;

    private void UpdateGetKey()
    {
        if (FocusStateManager.CurrentState != eFocusState.FPS) return;

        if (HasHoldingKey)
        {
            bool isKeyDown = Input.GetKey(ConfigurationManager.ResponseTriggerKey);

            if (isKeyDown)
            {
                // Hold time adds up only while the key stays down; at 60 frames per second it
                // passes 0.5 after about 31 frames.
                m_progress += Time.deltaTime;

                if (m_progress > m_pressDuration)
                {
                    m_buttonPressed = true;
                    m_machine.FlashText(true);
                    OnButtonExecuteDialog(true);
                }
            }
            else if (m_progress > 0)
            {
                // Releasing the key before the threshold, after holding for at least one frame,
                // counts as a press rather than a hold.
                m_buttonPressed = true;
                m_machine.FlashText(true);
                OnButtonExecuteDialog(false);
            }
        }
        else
        {
            // GetKeyDown is true only on the frame the key goes down, so holding it triggers once.
            bool isKeyDown = Input.GetKeyDown(ConfigurationManager.ResponseTriggerKey);

            if (isKeyDown)
            {
                m_buttonPressed = true;
                m_machine.FlashText(true);
                OnButtonExecuteDialog(false);
            }
        }
    }

    /// <summary>
    /// The returned text may contain {0}, which ChangeState fills with the trigger key.
    /// </summary>
    public virtual string GetResponseText()
    {
        return "";
    }
}
