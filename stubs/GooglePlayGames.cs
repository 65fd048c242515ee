// Stand-in for the Google Play Games plug-in's logger. Sign-in is not rebuilt: messages go to the log.
namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg) { UnityEngine.Debug.Log(msg); }
    }
}
