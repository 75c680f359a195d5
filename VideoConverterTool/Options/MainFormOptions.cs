using System.Collections.Generic;

namespace VideoConverterTool.Options
{
    public static class MainFormOptions
    {
        /// <summary>
        /// Keys are the names listed in cbExtension and values are the output extensions. The form
        /// selects "mp4" first.
        /// </summary>
        public static Dictionary<string, string> Extensions { get; } = new Dictionary<string, string>
        {
            { "MP4", "mp4" },
            { "AVI", "avi" },
            { "MKV", "mkv" },
            { "MOV", "mov" },
            { "FLV", "flv" },
            { "WMV", "wmv" },
            { "3GP", "3gp" }
        };
    }
}
