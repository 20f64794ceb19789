// Part of the stand-in for the communications server: the files it prepares for a user (the corporate
// directory file), served over HTTP on the services' port to that user alone, or to every user who logs
// in (uploaded files); and the files shown without credentials (pictures, voice mail recordings), served
// to whoever has their address.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    public sealed class FileServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<string, string, bool> authenticate;
        private readonly Dictionary<string, KeyValuePair<string, byte[]>> files = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);
        private readonly Uri prefix;

        /// <param name="prefix">Where the files are, e.g. http://127.0.0.1:80/ucs/ws/files/.</param>
        /// <param name="authenticate">Whether a user name and password log in; null serves the files without credentials.</param>
        public FileServer(Uri prefix, Func<string, string, bool> authenticate)
        {
            this.prefix = prefix;
            this.authenticate = authenticate;
            // Any host, as the WCF hosts on the same port listen.
            listener.Prefixes.Add($"{prefix.Scheme}://*:{prefix.Port}{prefix.AbsolutePath}");
            listener.AuthenticationSchemes = authenticate != null ? AuthenticationSchemes.Basic : AuthenticationSchemes.Anonymous;
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        /// <summary>Keeps the data for its owner (null: for every user); the path (no host) it is served at.</summary>
        public string Publish(string owner, string extension, byte[] data)
        {
            var path = prefix.AbsolutePath + Guid.NewGuid().ToString("N") + extension;
            lock (files) files[path] = new KeyValuePair<string, byte[]>(owner, data);
            return path;
        }

        /// <summary>A zip archive holding one file, stored as it is.</summary>
        public static byte[] Zip(string name, byte[] content)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in content)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            crc = ~crc;
            var fileName = System.Text.Encoding.UTF8.GetBytes(name);
            using (var data = new System.IO.MemoryStream())
            using (var writer = new System.IO.BinaryWriter(data))
            {
                // The local header and data, then the central directory entry and its end record.
                foreach (var central in new[] { false, true })
                {
                    writer.Write(central ? 0x02014b50u : 0x04034b50u);
                    if (central) writer.Write((ushort)20);
                    writer.Write((ushort)20); // version needed
                    writer.Write((ushort)0); // flags
                    writer.Write((ushort)0); // stored
                    writer.Write(0u); // time and date
                    writer.Write(crc);
                    writer.Write((uint)content.Length);
                    writer.Write((uint)content.Length);
                    writer.Write((ushort)fileName.Length);
                    writer.Write((ushort)0); // extra
                    if (central)
                    {
                        writer.Write(new byte[10]); // comment, disk, attributes
                        writer.Write(0u); // offset of the local header
                    }
                    writer.Write(fileName);
                    if (!central) writer.Write(content);
                }
                var directorySize = 46 + fileName.Length;
                var directoryOffset = data.Length - directorySize;
                writer.Write(0x06054b50u);
                writer.Write(new byte[4]);
                writer.Write((ushort)1);
                writer.Write((ushort)1);
                writer.Write((uint)directorySize);
                writer.Write((uint)directoryOffset);
                writer.Write((ushort)0);
                writer.Flush();
                return data.ToArray();
            }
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
            var identity = context.User?.Identity as HttpListenerBasicIdentity;
            KeyValuePair<string, byte[]> file;
            bool found;
            lock (files) found = files.TryGetValue(context.Request.Url.AbsolutePath, out file);
            if (authenticate != null && (identity == null || !authenticate(identity.Name, identity.Password)))
            {
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"UCS\"");
            }
            else if (!found || (authenticate != null && file.Key != null && !string.Equals(file.Key, identity.Name, StringComparison.OrdinalIgnoreCase)))
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                context.Response.ContentLength64 = file.Value.Length;
                context.Response.OutputStream.Write(file.Value, 0, file.Value.Length);
            }
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
