// Stand-in for the communications server's client installer download: the installer given on the
// command line, served over HTTPS where the client's upgrade downloads it (https://<WebServicesHost>/<path>,
// so on port 443). The certificate is the stand-in's own, self-signed for
// this machine (127.0.0.1): made with openssl on the first start and kept in the folder given
// (stand-in.pfx, and stand-in.crt for a machine to trust it).
namespace WebServicesServer
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;

    public sealed class InstallerServer : IDisposable
    {
        private const string Password = "stand-in";
        private readonly TcpListener listener;
        private readonly X509Certificate2 certificate;
        private readonly string path;
        private readonly string installer;

        /// <param name="path">The installer's path, e.g. /ucs/client/UCA.msi.</param>
        /// <param name="installer">The installer file served there.</param>
        /// <param name="folder">Where the certificate is kept.</param>
        public InstallerServer(int port, string path, string installer, string folder)
        {
            this.path = path;
            this.installer = installer;
            certificate = Certificate(folder, "127.0.0.1");
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            listener.BeginAcceptTcpClient(Serve, null);
        }

        /// <summary>The certificate kept in the folder; one is made with openssl, self-signed for the address, when there is none.</summary>
        private static X509Certificate2 Certificate(string folder, string address)
        {
            var file = Path.Combine(folder, "stand-in.pfx");
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(folder);
                var certificate = Path.Combine(folder, "stand-in.crt");
                var key = Path.Combine(folder, "stand-in.key");
                OpenSsl($"req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN={address} -addext subjectAltName=IP:{address} -keyout \"{key}\" -out \"{certificate}\"");
                // Key and certificate as PKCS #12 in the ciphers Mono reads.
                OpenSsl($"pkcs12 -export -in \"{certificate}\" -inkey \"{key}\" -passout pass:{Password} -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -out \"{file}\"");
                File.Delete(key);
            }
            return new X509Certificate2(file, Password);
        }

        private static void OpenSsl(string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("openssl " + arguments + ": " + error);
            }
        }

        private void Serve(IAsyncResult result)
        {
            TcpClient client;
            try
            {
                client = listener.EndAcceptTcpClient(result);
                listener.BeginAcceptTcpClient(Serve, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            using (client)
            using (var stream = new SslStream(client.GetStream()))
            {
                try
                {
                    // One GET a connection: the request line, then the headers up to an empty line.
                    stream.AuthenticateAsServer(certificate);
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    var found = request.Length > 1 && request[0] == "GET" && request[1] == path && File.Exists(installer);
                    var body = found ? File.ReadAllBytes(installer) : new byte[0];
                    var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: application/octet-stream\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (Exception)
                {
                    // The client left, or did not trust the certificate.
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
