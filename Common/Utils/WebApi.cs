/*
 * Sends query-string GET requests to a vendor HTTP server for usage and error logs, a price text,
 * a trial-count text and registration checks. Every request carries MachineInfo.MachineCode as
 * read at call time, and all but the price and trial-count requests also send the value from
 * OsInfo.GetOSystem. Text replies are decoded as GB2312, while registration replies are decoded as
 * UTF-8 and parsed as a boolean.
 */
using System;
using System.Net;
using System.Text;
using Common.Models;

namespace Common.Utils
{
    public class WebApi
    {
        /// <summary>
        /// Ends with a slash, so page names are appended directly.
        /// </summary>
        private static readonly string ServerIp = "http://www.vendor.example/";

        public static void PostInfoLog(string func, int productCode = 1, int version = 881)
        {
            using (var webClient = new WebClient())
            {
                var uri =
                    new Uri(string.Format("{0}VideoConverterStatusApi.asp?OSVersion={1}&productCode={2}&Version={3}&isReg={4}&mCode={5}&func={6}",
                        ServerIp, OsInfo.GetOSystem(), productCode, version, MachineInfo.IsReg,
                        MachineInfo.MachineCode, Uri.EscapeDataString(func)));
                // Starts the request without waiting for or reading the reply, so the caller is
                // not blocked and no answer is checked.
                webClient.DownloadDataAsync(uri);
            }
        }

        public static void PostErrorLog(string func, string error, int productCode = 1, int version = 681)
        {
            using (var webClient = new WebClient())
            {
                // Only func and error are URL-escaped; IsReg is formatted as True or False.
                var uri =
                    new Uri(string.Format("{0}VideoConverterStatusApi.asp?OSVersion={1}&productCode={2}&Version={3}&isReg={4}&mCode={5}&func={6}&error={7}",
                        ServerIp, OsInfo.GetOSystem(), productCode, version, MachineInfo.IsReg, MachineInfo.MachineCode, Uri.EscapeDataString(func), Uri.EscapeDataString(error)));
                webClient.DownloadDataAsync(uri);
            }
        }

        public static string GetPrice()
        {
            using (var webClient = new WebClient())
            {
                var uri = new Uri(string.Format("{0}VideoConverterGetPrice.asp", ServerIp));
                var buffer = webClient.DownloadData(uri);
                // The reply is returned as decoded text, without any parsing.
                return Encoding.GetEncoding("GB2312").GetString(buffer);
            }
        }

        public static bool DoReg(string sn, string action, int productCode = 1, int version = 681)
        {
            using (var webClient = new WebClient())
            {
                var uri =
                    new Uri(string.Format("{0}CheckReg.asp?OSVersion={1}&productCode={2}&Version={3}&sn={4}&action={5}&mCode={6}",
                        ServerIp, OsInfo.GetOSystem(), productCode, version, sn, action, MachineInfo.MachineCode));
                // Convert.ToBoolean accepts only true or false text, ignoring case and surrounding
                // whitespace; any other reply throws FormatException.
                return Convert.ToBoolean(Encoding.UTF8.GetString(webClient.DownloadData(uri)));
            }
        }

        public static bool CheckReg(int productCode = 1, int version = 681)
        {
            using (var webClient = new WebClient())
            {
                // Same request as DoReg without sn and action, parsed the same way.
                var uri = new Uri(string.Format("{0}CheckReg.asp?OSVersion={1}&productCode={2}&Version={3}&mCode={4}",
                    ServerIp, OsInfo.GetOSystem(), productCode, version, MachineInfo.MachineCode));
                return Convert.ToBoolean(Encoding.UTF8.GetString(webClient.DownloadData(uri)));
            }
        }

        public static string CheckTryNum(int productCode = 1)
        {
            using (var webClient = new WebClient())
            {
                var uri = new Uri(string.Format("{0}VideoConvertCheckTryNumApi.asp?productCode={1}&mCode={2}", ServerIp, productCode, MachineInfo.MachineCode));
                var buffer = webClient.DownloadData(uri);
                return Encoding.GetEncoding("GB2312").GetString(buffer);
            }
        }
    }
}
