using BepInEx.Logging;

namespace ChatterReborn.Utils
{
    public static class DebugLogger
    {
        private static readonly ManualLogSource logger;

        static DebugLogger()
        {
            logger = new ManualLogSource("chatter-reborn");
            BepInEx.Logging.Logger.Sources.Add(logger);
        }

        public static void Verbose(object msg)
        {
        }
        public static void Debug(object msg)
        {
        }
        public static void Message(object msg)
        {
        }
        public static void Error(object msg)
        {
        }
        public static void Warn(object msg)
        {
        }
    }
}
