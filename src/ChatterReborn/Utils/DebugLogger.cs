/*
 * Sends the mod's log messages to BepInEx through one named log source, which is created and
 * registered once in the static constructor.
 */
using BepInEx.Logging;

namespace ChatterReborn.Utils
{
    public static class DebugLogger
    {
        private static readonly ManualLogSource logger;

        static DebugLogger()
        {
            logger = new ManualLogSource("chatter-reborn");
            // Registering the source with Logger.Sources lets BepInEx's listeners receive its
            // messages.
            BepInEx.Logging.Logger.Sources.Add(logger);
        }

        /// <summary>
        /// Verbose and Debug both log at debug level, so their output looks the same.
        /// </summary>
        public static void Verbose(object msg)
        {
            logger.LogDebug(msg);
        }
        public static void Debug(object msg)
        {
            logger.LogDebug(msg);
        }
        public static void Message(object msg)
        {
            logger.LogMessage(msg);
        }
        public static void Error(object msg)
        {
            logger.LogError(msg);
        }
        public static void Warn(object msg)
        {
            logger.LogWarning(msg);
        }
    }
}
