/*
 * Turns a file's byte length into a short readable size string with two decimals and a unit
 * letter.
 */
using System.IO;

namespace Common.Utils
{
    public static class FileHelper
    {
        public static string GetFileFormatSize(string fileFullPath)
        {
            // Opens the file read-only just to read its length; a missing or locked file throws.
            using (var fStream = System.IO.File.Open(fileFullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                return CountSize(fStream.Length);
            }
        }

        public static string CountSize(long Size)
        {
            string m_strSize = "";
            // Thresholds are powers of 1024, so 1536 lands in the K branch and gives 1.50 K; a
            // negative size falls into the B branch.
            if (Size < 1024.00)
                m_strSize = Size.ToString("F2") + " B";
            else if (Size >= 1024.00 && Size < 1048576)
                m_strSize = (Size / 1024.00).ToString("F2") + " K";
            else if (Size >= 1048576 && Size < 1073741824)
                m_strSize = (Size / 1024.00 / 1024.00).ToString("F2") + " M";
            else if (Size >= 1073741824)
                m_strSize = (Size / 1024.00 / 1024.00 / 1024.00).ToString("F2") + " G";

            return m_strSize;
        }
    }
}
