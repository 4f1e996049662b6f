// Stand-in for the game GTFO, which does not run here: the players, datablocks, texts, voice and bioscans
// that the plug-in reads or patches, as plain objects that the host (the example, the tests) builds.
// The methods that the plug-in patches are NoInlining, so that Harmony patches them as it patches the game.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Player;
using SNetwork;
using UnityEngine;

public enum eFocusState
{
    None,
    FPS,
    Map
}

public static class FocusStateManager
{
    public static eFocusState CurrentState { get; set; }
}

public static class PUI_CommunicationMenu
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void OnCommunicationReceived(SNet_Player src, uint textId, SNet_Player dst)
    {
        Console.WriteLine($"[Comms] {src.NickName} to {dst?.NickName ?? "everyone"}: text {textId}");
    }
}

public static class PlayerVoiceManager
{
    public static readonly List<(int CharacterID, uint EventID)> m_said = new List<(int, uint)>();

    /// <summary>
    /// This stub only records and prints the request; in the game the character speaks the event.
    /// </summary>
    public static void WantToSay(int characterID, uint eventID)
    {
        m_said.Add((characterID, eventID));
        Console.WriteLine($"[Voice] character {characterID} says event {eventID}");
    }
}

namespace SNetwork
{
    public class SNet_Player
    {
        public string NickName;
        public Color PlayerColor;
        public PlayerAgent PlayerAgent;
    }
}

namespace Player
{
    public class PlayerAgent
    {
        public readonly List<uint> m_startedDialogs = new List<uint>();

        public SNet_Player Owner { get; }
        public int CharacterID { get; }
        public GameData.DialogCharFilter PlayerCharacterFilter { get; set; }

        public PlayerAgent(SNet_Player owner, int characterID, GameData.DialogCharFilter characterFilter)
        {
            Owner = owner;
            owner.PlayerAgent = this;
            CharacterID = characterID;
            PlayerCharacterFilter = characterFilter;
        }

        /// <summary>
        /// The forced flag is ignored, and the dialog is only recorded and printed, not played as
        /// in the game.
        /// </summary>
        public void WantToStartDialog(uint dialogID, bool forced)
        {
            m_startedDialogs.Add(dialogID);
            Console.WriteLine($"[Dialog] {Owner.NickName} starts dialog {dialogID}");
        }
    }

    public static class PlayerManager
    {
        public static PlayerAgent m_localPlayerAgent;

        public static PlayerAgent GetLocalPlayerAgent() => m_localPlayerAgent;
    }

    public enum InventorySlot
    {
        None,
        GearClass
    }

    public class BackpackItem
    {
        public string Name;
    }

    public class PlayerBackpack
    {
        public readonly Dictionary<InventorySlot, BackpackItem> m_items = new Dictionary<InventorySlot, BackpackItem>();

        public bool TryGetBackpackItem(InventorySlot slot, out BackpackItem item) => m_items.TryGetValue(slot, out item);
    }

    public static class PlayerBackpackManager
    {
        public static PlayerBackpack LocalBackpack { get; set; }
    }

    public class PlayerDialogManager
    {
        public static PlayerDialogManager Current { get; } = new PlayerDialogManager();

        public readonly Dictionary<uint, bool[]> m_dialogDramaFilterParsed = new Dictionary<uint, bool[]>();
    }
}

namespace GameData
{
    public enum DialogCharFilter
    {
        Woods,
        Dauda
    }

    public class GameDataBlockBase<T> where T : GameDataBlockBase<T>
    {
        private static readonly Dictionary<uint, T> m_blocks = new Dictionary<uint, T>();

        public uint persistentID;

        public static void AddBlock(T block)
        {
            m_blocks[block.persistentID] = block;
        }

        public static T GetBlock(uint persistentID) => m_blocks.GetValueOrDefault(persistentID);
    }

    public class PlayerDialogDataBlock : GameDataBlockBase<PlayerDialogDataBlock>
    {
        public enum DialogTensionLimit
        {
            None,
            All
        }

        public DialogTensionLimit tensionLimit;
    }

    public static class GameDataInit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize()
        {
            Console.WriteLine("[Game] datablocks loaded");
        }
    }
}

namespace Localization
{
    public static class Text
    {
        public static readonly Dictionary<uint, string> m_texts = new Dictionary<uint, string>();

        public static string Format(uint textID, Il2CppSystem.Object[] args)
        {
            return string.Format(m_texts[textID], args);
        }
    }
}

namespace ChainedPuzzles
{
    public enum eBioscanStatus
    {
        Disabled,
        Waiting,
        Scanning,
        Finished
    }

    public class CP_Bioscan_Sync
    {
        public Action<eBioscanStatus, float, Il2CppSystem.Collections.Generic.List<PlayerAgent>, int, UnhollowerBaseLib.Il2CppStructArray<bool>, bool> OnSyncStateChange;
    }

    public class CP_Bioscan_Core
    {
        public CP_Bioscan_Sync m_sync;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Setup()
        {
            m_sync = new CP_Bioscan_Sync();
        }
    }
}
