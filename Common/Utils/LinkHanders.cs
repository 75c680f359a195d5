/*
 * Launches Internet Explorer on a link, either a caller-supplied URL or a fixed chat-contact link.
 */
using System.Diagnostics;

namespace Common.Utils
{
    public class LinkHanders
    {
        public static void StartQQTalk()
        {
            var url = "tencent://message/?uin=123456789&Site=Sample Studio&Menu=yes";
            Process.Start("iexplore.exe", url);
        }

        public static void OpenURL(string url)
        {
            Process.Start("iexplore.exe", url);
        }
    }
}
