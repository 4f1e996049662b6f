/*
 * Base for machine states. The machine stamps the time of each entry and calls Enter, then calls
 * Update each frame. The typed form keeps its machine through a cast.
 */
namespace ChatterReborn.Utils.Machine;

public abstract class MachineState
{
    public float StateChangeTime { get; set; }

    public abstract void SetMachine(object machine);

    public virtual void Enter()
    {
    }

    public virtual void Update()
    {
    }
}

public class MachineState<TMachine> : MachineState
{
    public TMachine m_machine;

    public override void SetMachine(object machine)
    {
        m_machine = (TMachine)machine;
    }
}
