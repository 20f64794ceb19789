/*
 * Builds a multipart/form-data POST body in memory from form fields and files, sends it with an
 * HttpWebRequest and returns the response body as text. The whole body, file contents included, is
 * written to a MemoryStream before the request stream is opened, so the exact ContentLength is
 * known and nothing is sent until every file has been read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace SyriFen.Networking
{
    /// <summary>
    /// HTTP helpers.
    /// </summary>
    public static class NetworkTools
    {
        /// <summary>
        /// POSTs the fields and files as multipart/form-data (each file as part "file0", "file1"
        /// ...) and returns the response body. With useDefaultCredentials the Windows credentials
        /// of the user go with the request.
        /// </summary>
        public static string PostMultipart(Uri uri, string userAgent, NameValueCollection fields, IEnumerable<string> files, bool useDefaultCredentials)
        {
            // A GUID in "N" format is 32 hex digits, so the boundary is "----" plus 32 characters;
            // every part starts with "--" and this value.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.UserAgent = userAgent;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.UseDefaultCredentials = useDefaultCredentials;

            using (var body = new MemoryStream())
            {
                Action<string> write = text => { byte[] bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
                foreach (string key in fields.AllKeys)
                {
                    // Each field becomes one part: boundary line, disposition header, blank line,
                    // value, CRLF. Fields must not be null, whereas files may be null and then
                    // counts as empty.
                    write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + fields[key] + "\r\n");
                }

                int index = 0;
                foreach (string file in files ?? new string[0])
                {
                    // The index is incremented after use, so the first file is part "file0", the
                    // second "file1".
                    write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file" + index++ + "\"; filename=\"" + Path.GetFileName(file) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        stream.CopyTo(body);
                    }

                    // This CRLF ends the file's raw bytes before the next boundary line.
                    write("\r\n");
                }

                // The closing boundary carries a trailing "--".
                write("--" + boundary + "--\r\n");
                // Must be set before GetRequestStream is called.
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    body.WriteTo(requestStream);
                }
            }

            // GetResponse throws a WebException for error status codes, so a returned string
            // always comes from a successful response.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
