// Stand-in for the vendor's web service (www.vendor.example and zentarel.example), which can't be
// reached here. It listens on a port of this machine as an HTTP proxy; the run script points
// http_proxy at it. Like a licence server's stand-in it never registers a machine and never grants
// a trial. Usage: VendorService.exe [port] [price]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;

namespace VendorService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var port = args.Length > 0 ? args[0] : "18080";
            var price = args.Length > 1 ? args[1] : "38";
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://*:{port}/");
            listener.Start();
            Console.WriteLine($"vendor stand-in: listening on port {port}");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    var body = Answer(context.Request, context.Response, price);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"vendor stand-in: {ex.Message}");
                }
                context.Response.Close();
            }
        }

        private static byte[] Answer(HttpListenerRequest request, HttpListenerResponse response, string price)
        {
            var query = request.QueryString;
            switch (request.Url.Host + request.Url.AbsolutePath)
            {
                case "www.vendor.example/CheckReg.asp":
                    return Encoding.UTF8.GetBytes("False");
                case "www.vendor.example/VideoConvertCheckTryNumApi.asp":
                    return Gb2312("试用次数已用完，请注册后使用！");
                case "www.vendor.example/VideoConverterGetPrice.asp":
                    return Gb2312($"注册码最新优惠价：{price}元！");
                case "www.vendor.example/VideoConverterStatusApi.asp":
                    Console.WriteLine($"report: func={query["func"]} error={query["error"]} isReg={query["isReg"]} mCode={query["mCode"]}");
                    return new byte[0];
                default:
                    var picture = request.Url.Host == "zentarel.example" && request.Url.AbsolutePath.StartsWith("/pic/")
                        && request.Url.AbsolutePath.EndsWith(".jpg");
                    if (picture)
                    {
                        return BlankPicture();
                    }
                    response.StatusCode = 404;
                    return new byte[0];
            }
        }

        private static byte[] Gb2312(string text)
        {
            return Encoding.GetEncoding("GB2312").GetBytes(text);
        }

        private static byte[] BlankPicture()
        {
            using (var bitmap = new Bitmap(200, 265))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
