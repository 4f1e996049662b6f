/*
 * Runs timed callbacks. A group collects actions whose delays add up. QueueSequenceEvents starts
 * the group's clock and registers it with the manager. The manager's Update runs each due action
 * every frame and drops any group that has run out. For example, delays of 1 and 2 give actions at
 * 1 s and 3 s after queuing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChatterReborn.Managers;

public class SequenceEventManager : BaseManagers<SequenceEventManager>
{
    private readonly List<SequenceEventGroup> m_groups = new List<SequenceEventGroup>();

    protected override void Setup()
    {
        BaseSetup();
    }

    protected override void Update()
    {
        // The loop iterates over a copy, so an action may queue another group while the loop runs.
        foreach (var group in m_groups.ToArray())
        {
            group.RunDueEvents();
        }
        // An emptied or cleared group is dropped here and must be queued again before it runs
        // anything.
        m_groups.RemoveAll(group => group.m_events.Count == 0);
    }

    public class SequenceEventGroup
    {
        internal readonly List<(float Time, Action Action)> m_events = new List<(float, Action)>();
        private float m_totalDelay;
        private float m_startTime;

        public void AddSequenceEvent(float delay, Action action)
        {
            // Delays accumulate, so each action's time counts from queuing, not from the previous
            // action.
            m_totalDelay += delay;
            m_events.Add((m_totalDelay, action));
        }

        public void QueueSequenceEvents()
        {
            // Queuing again restarts the clock without adding the group twice.
            m_startTime = Time.time;
            if (!m_current.m_groups.Contains(this))
            {
                m_current.m_groups.Add(this);
            }
        }

        public void ClearSequenceEvents()
        {
            // The start time is kept. Events added afterwards wait for QueueSequenceEvents to
            // restart the clock.
            m_events.Clear();
            m_totalDelay = 0f;
        }

        internal void RunDueEvents()
        {
            while (m_events.Count > 0 && Time.time - m_startTime >= m_events[0].Time)
            {
                var action = m_events[0].Action;
                // The action is removed before it runs, so the action can add events to its own
                // group.
                m_events.RemoveAt(0);
                action();
            }
        }
    }
}
