/*
 * Gives action monitors a shared base that keeps a typed action descriptor from construction and
 * the root monitor from Setup. The three update hooks do nothing unless a subclass overrides them.
 */
using Player;
using SNetwork;
using UnityEngine;

namespace ChatterReborn.Components.PlayerBotActionsMonitor
{
    public abstract class PlayerBotActionMonitorBase<T> : IPlayerBotActionMonitor where T : PlayerBotActionBase.Descriptor
    {
        public PlayerBotAIActionMonitor m_botActionMonitor;
        protected T m_actionDesc;

        public virtual void UpdateActionMonitor()
        {
            
        }

        public virtual void FixedUpdateActionMonitor()
        {
            
        }

        public virtual void LateUpdateActionMonitor()
        {
            
        }

        public void Setup(PlayerBotAIActionMonitor root)
        {
            m_botActionMonitor = root;
        }

        /// <summary>
        /// Ownership follows the session master, not the individual bot, so only the master side
        /// reports true.
        /// </summary>
        public bool IsLocallyOwned => SNet.IsMaster;

        public PlayerBotActionMonitorBase(T actionDesc)
        {
            m_actionDesc = actionDesc;
        }
    }
}
