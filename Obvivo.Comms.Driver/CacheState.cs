namespace Obvivo.Comms.Driver
{
    /// <summary>
    /// Stands in for the obfuscated string helper CacheState.al(int), whose string table is not in
    /// the repo. It decodes nothing: it only gives back "#" and the id, so the code compiles.
    /// </summary>
    internal static class CacheState
    {
        public static string al(int id)
        {
            return "#" + id;
        }
    }

    /// <summary>
    /// Text pieces of the log lines (the 001 twin of LogPacketInterface writes the same values).
    /// </summary>
    internal static class RigthConstants
    {
        public const string SPACE = " ";
        public const string JUMPLINE = "\r\n";
        public const string CONTINUE = "-..";
        public const string SINGLEJUMPLINE = "-";
    }

    internal static class AppConstants
    {
        public const string LOG_CONTAIN_READ = "r:";
        public const string LOG_CONTAIN_WRITE = "w:";
    }
}
