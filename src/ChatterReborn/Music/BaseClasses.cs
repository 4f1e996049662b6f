/*
 * Empty base state bound to MusicControlMachine, which uses it as its state type.
 */
using ChatterReborn.Machines;
using ChatterReborn.Utils.Machine;

namespace ChatterReborn.Music
{
    public class MUS_Control_Base : MachineState<MusicControlMachine>
    {

    }
}
