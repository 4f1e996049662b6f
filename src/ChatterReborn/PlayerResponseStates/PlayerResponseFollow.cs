/*
 * Follow prompt: a press offers dialog 345 at weight 1, and the text under the command line asks
 * for acknowledgement.
 */
using ChatterReborn.Utils;

namespace ChatterReborn.PlayerResponseStates;

public class PlayerResponseFollow : PlayerResponseBase
{

    protected override void GetDialogsOnButtonPress(WeightHandler<uint> buttonPressDialogs)
    {
        buttonPressDialogs.AddValue(345, 1f);
    }

    public override string GetResponseText()
    {
        return "Press <color=white>[{0}]</color> to <color=#b0ffa1>Acknowledge</color>";
    }
}
