/*
 * Closing prompt: a press offers only dialog 259, at weight 1, and the text asks the player to
 * announce closing.
 */
using ChatterReborn.Utils;

namespace ChatterReborn.PlayerResponseStates;

public class PlayerResponseClosing : PlayerResponseBase
{
    protected override void GetDialogsOnButtonPress(WeightHandler<uint> buttonPressDialogs)
    {
        buttonPressDialogs.AddValue(259, 1f);
    }

    public override string GetResponseText()
    {
        return "Press <color=white>[{0}]</color> to announce <color=#b0ffa1>closing</color>";
    }
}
