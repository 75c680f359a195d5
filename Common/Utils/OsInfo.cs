using System;

namespace Common.Utils
{
    public static class OsInfo
    {
        public static string GetOSystem()
        {
            // Sent as OSVersion by WebApi's reports and registration checks.
            return Environment.OSVersion.VersionString;
        }
    }
}
