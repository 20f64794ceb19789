// Stand-in for the communications server's error report upload (the ServerURI of the client's
// ErrorReportSetting, /ucs/errorreport/upload, which NetworkTools.PostMultipart posts to without a
// user's credentials): each report is kept in a folder of its own under the folder given, its fields
// in fields.json and its files under their names.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Newtonsoft.Json;

    public sealed class ErrorReportServer : IDisposable
    {
        // Latin-1 maps each byte to one character, so the body can be split as text and the files given back as they came.
        private static readonly Encoding Bytes = Encoding.GetEncoding(28591);
        private readonly HttpListener listener = new HttpListener();
        private readonly string path;
        private readonly string folder;
        private int count;

        /// <param name="address">Where reports are posted, e.g. http://127.0.0.1:80/ucs/errorreport/upload.</param>
        /// <param name="folder">Where the reports are kept.</param>
        public ErrorReportServer(Uri address, string folder)
        {
            path = address.AbsolutePath;
            this.folder = folder;
            listener.Prefixes.Add($"{address.Scheme}://*:{address.Port}{path}/");
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(Serve, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            var request = context.Request;
            var boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (request.HttpMethod != "POST" || request.Url.AbsolutePath.TrimEnd('/') != path || !boundary.Success)
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            string body;
            using (var data = new MemoryStream())
            {
                request.InputStream.CopyTo(data);
                body = Bytes.GetString(data.ToArray());
            }
            var report = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Interlocked.Increment(ref count));
            Directory.CreateDirectory(report);
            // The parts: "\r\n" headers "\r\n\r\n" content "\r\n", between the boundaries.
            var fields = new Dictionary<string, string>();
            foreach (var part in body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None).Skip(1).TakeWhile(p => !p.StartsWith("--")))
            {
                var end = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (end < 0) continue;
                var headers = part.Substring(0, end);
                var content = Bytes.GetBytes(part.Substring(end + 4, Math.Max(part.Length - end - 6, 0)));
                var file = Regex.Match(headers, "filename=\"([^\"]*)\"");
                if (file.Success)
                    File.WriteAllBytes(Path.Combine(report, Path.GetFileName(file.Groups[1].Value)), content);
                else
                    fields[Regex.Match(headers, "\\bname=\"([^\"]*)\"").Groups[1].Value] = Encoding.UTF8.GetString(content);
            }
            File.WriteAllText(Path.Combine(report, "fields.json"), JsonConvert.SerializeObject(fields, Formatting.Indented));
            var answer = Encoding.UTF8.GetBytes(Path.GetFileName(report));
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
