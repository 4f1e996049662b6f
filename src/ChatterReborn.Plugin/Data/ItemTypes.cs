/*
 * Two enums give item kinds fixed unsigned numeric ids: one for consumables and tools, one for
 * coloured key items. Each value is set explicitly and out of declaration order, so reordering
 * members is harmless but editing a value changes the id.
 */
using UnityEngine;

namespace ChatterReborn.Data
{
    public enum eItemType : uint
    {
        Ammo = 101,
        Tool = 127,
        DisInfect = 132,
        MedPack = 102,
        GlowStick = 114,
        GlowStick_Xmas = 130,
        GlowStick_HW = 167,
        GlueGrenade = 115,
        HealthSyringe = 140,
        BuffSyringe = 142,
        FogRepeller = 117,
        Tripmine_Explosive = 139,
        Tripmine_Glue = 144,
        LongRangeFlashLight = 30,
        HeavyFogRepeller = 133,
    }

    public enum ePickKeyItemType : uint
    {
        Red = 27,
        Blue = 85,
        Green = 86,
        Yellow = 87,
        White = 88,
        Grey = 90,
        Black = 89,
        Orange = 91,
        Purple = 92,
        Brown = 94,

        /// <summary>
        /// BulkHead sits apart from the colour keys and has a far higher id than them.
        /// </summary>
        BulkHead = 146
    }
}
