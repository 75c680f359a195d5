/*
 * Holds one file's name, path, sizes, conversion progress and status, all kept as strings for
 * display.
 */
namespace Common.Models
{
    public class LocalFile
    {
        public string FileName { get; set; }
        public string LocalPath { get; set; }
        public string OriginalSize { get; set; }
        public string ConvertedSize { get; set; }
        public string ConvertProcess { get; set; }
        public string ConvertStatus { get; set; }
    }
}
