/*
 * Shares process-wide machine identity, registration flag and a fixed version string through
 * static properties.
 */
namespace Common.Models
{
    public static class MachineInfo
    {
        public static string MachineCode { get; set; }
        public static bool IsReg { get; set; }

        public static string Version
        {
            get { return "8.8.1"; }
        }

        public static string FormatVersion
        {
            // Strips the dots, so 8.8.1 becomes 881.
            get { return Version.Replace(".", ""); }
        }
    }
}
