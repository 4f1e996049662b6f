/*
 * Empty state machine type whose states must derive from MUS_Control_Base.
 */
using ChatterReborn.Music;
using ChatterReborn.Utils.Machine;

namespace ChatterReborn.Machines
{
    public class MusicControlMachine : StateMachine<MUS_Control_Base>
    {
    }
}
