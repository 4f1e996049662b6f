/*
 * Widens when certain player dialog lines may play by changing loaded dialog data at setup. For
 * fixed dialog IDs it sets each block's tension limit to All, and for some IDs it also sets flags
 * in PlayerDialogManager's parsed drama filter table. BaseSetup runs after these edits.
 */
using ChatterReborn.Utils;
using GameData;
using Player;
using UnityEngine;

namespace ChatterReborn.Managers;

public class ModifiedDataBlockManager : BaseManagers<ModifiedDataBlockManager>
{
    protected override void Setup()
    {
        var dialogIDs = new uint[]
        {
            118, //Drone Spotted
            123, //Enemy attack medium
            116, //In Combat
            122, //Enemy attack light
            119, //Enemy attack heavy
            117, //Searching
            115, //Spotted Enemy
            114, //Spotted Enemy Lost
            120, //Enemy attack critical
            121 //Proximity alert
        };

        for (int i = 0; i < dialogIDs.Length; i++)
        {
            uint persistentID = dialogIDs[i];

            var dialogBlock = GameDataBlockBase<PlayerDialogDataBlock>.GetBlock(persistentID);
            // IDs with no loaded block are skipped here, but their filter entries are still
            // checked below.
            if (dialogBlock != null)
            {
                dialogBlock.tensionLimit = PlayerDialogDataBlock.DialogTensionLimit.All;
            }

            // Current is used without a null check, so the dialog manager must exist before Setup
            // runs.
            if (PlayerDialogManager.Current.m_dialogDramaFilterParsed.ContainsKey(persistentID))
            {
                DebugLogger.Warn("Modifying DataBlock for " + persistentID);
                PlayerDialogManager.Current.m_dialogDramaFilterParsed[persistentID][4] = true;
            }
        }

        // This ID keeps its tension limit and gets two different filter entries set instead of
        // entry 4.
        var enemyDeadBlock = GameDataBlockBase<PlayerDialogDataBlock>.GetBlock(53);
        if (enemyDeadBlock != null && PlayerDialogManager.Current.m_dialogDramaFilterParsed
                .ContainsKey(enemyDeadBlock.persistentID))
        {
            DebugLogger.Warn("Modifying DataBlock for " + enemyDeadBlock.persistentID);
            var dramaFilter = PlayerDialogManager.Current.m_dialogDramaFilterParsed[enemyDeadBlock.persistentID];
            dramaFilter[6] = true;
            dramaFilter[5] = true;
        }

        // These IDs only get the tension limit change and leave their drama filters untouched.
        var anyTensionDialogIDs = new uint[] { 186, 187, 188, 189, 190, 191 };
        foreach (var id in anyTensionDialogIDs)
        {
            var dialogBlock = GameDataBlockBase<PlayerDialogDataBlock>.GetBlock(id);
            if (dialogBlock != null)
            {
                dialogBlock.tensionLimit = PlayerDialogDataBlock.DialogTensionLimit.All;
            }
        }
        
        
        BaseSetup();
    }
}
