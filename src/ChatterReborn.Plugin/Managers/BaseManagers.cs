/*
 * Gives each manager type one static instance, which SetupManager creates and then sets up. A
 * subclass's Setup calls BaseSetup to hook its Update into the per-frame component. Until
 * SetupManager runs, m_current is null, so static members that use it throw.
 */
using ChatterReborn.Components;
using ChatterReborn.Utils;

namespace ChatterReborn.Managers;

public abstract class BaseManagers<T> : IManager<T> where T : BaseManagers<T>, new()
{
    protected static T m_current;

    public string GetManagerName { get; set; } = typeof(T).Name;

    public static void SetupManager()
    {
        m_current = new T();
        m_current.Setup();
    }

    protected abstract void Setup();

    protected virtual void Update()
    {
    }

    protected void BaseSetup()
    {
        ChatterRebornComponent.m_managerUpdates.Add(Update);
        DebugLogger.Debug(GetManagerName + " is set up");
    }
}
