/*
 * Confirmation prompt with hold support. Holding past the threshold offers dialog 342, and the
 * text lists both actions. A press offers 269 (weight 1) and 285 (weight 2).
 */
using ChatterReborn.Utils;
using Player;

namespace ChatterReborn.PlayerResponseStates;

public class PlayerResponseConfirmation : PlayerResponseBase
{
    protected override void GetDialogsOnButtonHeld(WeightHandler<uint> buttonHeldDialogs)
    {
        buttonHeldDialogs.AddValue(342, 1f);
    }

    protected override void GetDialogsOnButtonPress(WeightHandler<uint> buttonPressDialogs)
    {
        buttonPressDialogs.AddValue(269, 1f);
        buttonPressDialogs.AddValue(285, 2f);

        // Dialog 355, weighted 3, is added unless the owner's character filter is Dauda.
        if (m_machine.m_owner.PlayerCharacterFilter != GameData.DialogCharFilter.Dauda)
        {
            buttonPressDialogs.AddValue(355, 3f);
        }
    }

    protected override bool HasHoldingKey => true;

    public override string GetResponseText()
    {
        return "Press <color=white>[{0}]</color> to <color=#b0ffa1>Acknowledge</color>" +
            "\nHold <color=white>[{0}]</color> to <color=#ff6969>Decline</color>";
    }
}
