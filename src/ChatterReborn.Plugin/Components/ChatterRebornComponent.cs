/*
 * Calls every registered manager's Update once per frame, in the order the managers registered,
 * from this single component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChatterReborn.Components;

public class ChatterRebornComponent : MonoBehaviour
{
    public static readonly List<Action> m_managerUpdates = new List<Action>();

    private void Update()
    {
        foreach (var managerUpdate in m_managerUpdates)
        {
            managerUpdate();
        }
    }
}
