/*
 * Opening prompt: a press offers only dialog 258, at weight 1, and the text asks the player to
 * announce opening.
 */
using ChatterReborn.Utils;

namespace ChatterReborn.PlayerResponseStates;

public class PlayerResponseOpening : PlayerResponseBase
{
    protected override void GetDialogsOnButtonPress(WeightHandler<uint> buttonPressDialogs)
    {
        buttonPressDialogs.AddValue(258, 1f);
    }

    public override string GetResponseText()
    {
        return "Press <color=white>[{0}]</color> to announce <color=#b0ffa1>opening</color>";
    }
}
