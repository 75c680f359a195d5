/*
 * Builds a machine identifier from WMI by joining the processor ID with the C: volume serial
 * number, then trimming.
 */
using System.Management;

namespace Common.Utils
{
    public class MachineCodeHelper
    {
        public static string GetMachineCode()
        {
            return (GetCpuInfo() + GetHDid()).Trim();
        }

        public static string GetCpuInfo()
        {
            // Starts as a single space, so with no processor instances the trimmed code is just
            // the disk serial.
            var cpuInfo = " ";
            using (var cimobject = new ManagementClass("Win32_Processor"))
            {
                var moc = cimobject.GetInstances();
                foreach (var mo in moc)
                {
                    // With several processor instances, the last one's ID is kept.
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                    mo.Dispose();
                }
            }

            return cpuInfo;
        }

        public static string GetHDid()
        {
            var disk = new ManagementObject(@"win32_logicaldisk.deviceid=""c:""");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }
    }
}
