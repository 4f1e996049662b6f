/*
 * Defines a bot action monitor: Setup attaches the root monitor, then three update hooks run.
 */
using Player;

namespace ChatterReborn.Components.PlayerBotActionsMonitor
{
    public interface IPlayerBotActionMonitor
    {
        void Setup(PlayerBotAIActionMonitor root);

        void UpdateActionMonitor();
        void FixedUpdateActionMonitor();
        void LateUpdateActionMonitor();
    }

}
