// Stand-in for Windows' management service (WMI, System.Management), whose queries all throw
// NotImplementedException under Mono. It answers, from this machine, the two queries that
// Common.Utils.MachineCodeHelper makes: Win32_Processor's ProcessorId, the processor's signature
// read from /proc/cpuinfo (x86 or Arm), and drive c:'s VolumeSerialNumber, taken from
// /etc/machine-id.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObject[] GetInstances()
        {
            if (path != "Win32_Processor")
            {
                throw new NotSupportedException(path);
            }
            var processor = new ManagementObject(path);
            processor.Properties["ProcessorId"] = new PropertyData(ProcessorSignature());
            return new[] { processor };
        }

        public void Dispose()
        {
        }

        // The first processor's fields in /proc/cpuinfo, put together as the CPU reports its
        // identity: CPUID leaf 1's signature on x86, the Main ID Register on Arm.
        private static string ProcessorSignature()
        {
            var fields = new Dictionary<string, int>();
            foreach (var line in File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim().Length > 0))
            {
                var parts = line.Split(new[] { ':' }, 2);
                var key = parts[0].Trim();
                var value = parts.Length == 2 ? parts[1].Trim() : "";
                int number;
                if (value.StartsWith("0x"))
                {
                    fields[key] = Convert.ToInt32(value, 16);
                }
                else if (int.TryParse(value, out number))
                {
                    fields[key] = number;
                }
            }
            if (fields.ContainsKey("cpu family"))
            {
                var family = fields["cpu family"];
                var model = fields["model"];
                var signature = fields["stepping"] | (model & 0xF) << 4 | Math.Min(family, 15) << 8
                    | (model >> 4) << 16 | Math.Max(family - 15, 0) << 20;
                return signature.ToString("X8");
            }
            var midr = fields["CPU implementer"] << 24 | fields["CPU variant"] << 20 | fields["CPU architecture"] << 16
                | fields["CPU part"] << 4 | fields["CPU revision"];
            return midr.ToString("X8");
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly string path;

        public ManagementObject(string path)
        {
            this.path = path;
        }

        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();

        public void Get()
        {
            if (!path.Equals(@"win32_logicaldisk.deviceid=""c:""", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException(path);
            }
            var machineId = File.ReadAllText("/etc/machine-id").Trim();
            Properties["VolumeSerialNumber"] = new PropertyData(machineId.Substring(0, 8).ToUpperInvariant());
        }

        public object GetPropertyValue(string propertyName)
        {
            return Properties[propertyName].Value;
        }

        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        public PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
