using System.IO;

namespace Common.Utils
{
    public static class FileHelper
    {
        public static string GetFileFormatSize(string fileFullPath)
        {
            using (var fStream = System.IO.File.Open(fileFullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                var size = fStream.Length;
                return CountSize(size);
            }
        }

        public static string CountSize(long Size)
        {
            string m_strSize = "";
            long FactSize = 0;
            FactSize = Size;
            if (FactSize < 1024.00)
                m_strSize = FactSize.ToString("F2") + " B";
            else if (FactSize >= 1024.00 && FactSize < 1048576)
                m_strSize = (FactSize / 1024.00).ToString("F2") + " K";
            else if (FactSize >= 1048576 && FactSize < 1073741824)
                m_strSize = (FactSize / 1024.00 / 1024.00).ToString("F2") + " M";
            else if (FactSize >= 1073741824)
                m_strSize = (FactSize / 1024.00 / 1024.00 / 1024.00).ToString("F2") + " G";

            return m_strSize;
        }
    }
}
