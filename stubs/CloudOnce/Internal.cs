// Replacement for the CloudOnce plug-in's internal types: how a value merges, and the connection check.
namespace CloudOnce.Internal
{
    /// <summary>How a local and a cloud copy of one value merge.</summary>
    public enum PersistenceType
    {
        /// <summary>The later write wins.</summary>
        Latest,
        /// <summary>The larger number wins.</summary>
        Highest
    }

    public enum InternetConnectionStatus { Disconnected, Connected }
}

namespace CloudOnce.Internal.Utils
{
    public static class InternetConnectionUtils
    {
        /// <summary>Host only: set to try the game with no connection.</summary>
        public static bool Offline;

        public static InternetConnectionStatus GetConnectionStatus() =>
            Offline ? InternetConnectionStatus.Disconnected : InternetConnectionStatus.Connected;
    }
}
