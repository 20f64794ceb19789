using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace SyriFen.MiSslTunnelLib
{
    /// <summary>
    /// Where the tunnel library stands: no configuration read, then the steps of getting a client
    /// certificate from the CA, then tunnels running.
    /// </summary>
    public enum TunnelStatus
    {
        NotInitialized,
        NoCertificate,
        CertificateRequestCreated,
        CertificateRequestSent,
        CertificateValid,
        Ready
    }

    /// <summary>
    /// Outcome of a tunnel operation; Success is 0.
    /// </summary>
    public enum TunnelOperationResults
    {
        Success = 0,
        Error,
        Rejected,
        CertificateNotFoundOnServer,
        CertificateNotValid
    }

    /// <summary>
    /// TLS tunnels described by an ini file ([general], [ca_list], the CA sections, [tunnels] and
    /// one section per tunnel with listen, connect_to, ssl_in, ssl_out, use_cert). Each tunnel
    /// listens locally and forwards every connection to its remote host, over TLS where ssl_out
    /// (and ssl_in) say so, presenting the client certificate issued by the CA for the cn.
    /// The CA is asked over HTTP(S) ("ssl" of its section) at http://address/certificates/{cn}:
    /// POST sends the PEM request, GET returns the PEM certificate once approved (404 while it is
    /// not, 403/410 when rejected). The key, request and certificate are kept beside the ini.
    /// </summary>
    public class MiSslTunnel
    {
        private readonly ConcurrentDictionary<TcpClient, bool> connections = new ConcurrentDictionary<TcpClient, bool>();
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private Dictionary<string, Dictionary<string, string>> ini;
        private string basePath;
        private string logFile;
        private string cn;
        private string caUrl;
        private X509Certificate2 certificate;
        private string approvedPem;
        private bool initialized;

        /// <summary>
        /// The virtual MAC for a device number: this machine's MAC with its last digits replaced by
        /// the digits of the number (a number of 12 or more digits gives its last 12).
        /// </summary>
        public static string CalculateVirtualMAC(string dn)
        {
            // Non-digits are dropped. For example, with MAC 001122334455 and dn "12-34", the
            // digits are 1234, giving 001122331234.
            string digits = new string((dn ?? string.Empty).Where(char.IsDigit).ToArray());
            // The first non-loopback adapter with a 12-character address is used. With none,
            // twelve zeros stand in.
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(m => m.Length == 12) ?? "000000000000";
            return digits.Length >= 12 ? digits.Substring(digits.Length - 12) : mac.Substring(0, 12 - digits.Length) + digits;
        }

        /// <summary>
        /// Reads the configuration. A non-empty macOverride stands in for the cn of the CA section;
        /// with neither, the cn is this machine's MAC.
        /// </summary>
        public TunnelOperationResults Initialize(string configurationFile, string macOverride)
        {
            try
            {
                this.ini = ReadIni(configurationFile);
                Dictionary<string, string> general = this.Section("general");
                this.logFile = Value(general, "log_file");
                Dictionary<string, string> ca = this.Section(Value(this.Section("ca_list"), "ca.0"));
                // The machine MAC becomes the cn only when both the override and the CA's cn are
                // empty. Passing null leaves the MAC unchanged.
                macOverride = string.IsNullOrEmpty(macOverride) && string.IsNullOrEmpty(Value(ca, "cn")) ? CalculateVirtualMAC(null) : macOverride;
                // Only an override or MAC cn is lower-cased. Combine compares the certificate's
                // name with this exact string.
                this.cn = string.IsNullOrEmpty(macOverride) ? Value(ca, "cn") : macOverride.ToLower();
                string address = Value(ca, "address");
                if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(this.cn))
                {
                    this.Log("CA address or cn missing");
                    return TunnelOperationResults.Error;
                }

                // The cn is escaped so that it stays a single path segment of the CA URL.
                this.caUrl = (Value(ca, "ssl") == "1" ? "https://" : "http://") + address + "/certificates/" + Uri.EscapeDataString(this.cn);
                // The key, request, sent marker and pfx files take the ini's name without its
                // extension, e.g. dir/tunnel.ini gives dir/tunnel.key.
                this.basePath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(configurationFile)), Path.GetFileNameWithoutExtension(configurationFile));
                // Null here means a missing, keyless or out-of-date pfx, so the status falls back
                // to the request steps.
                this.certificate = this.LoadCertificate();
                this.initialized = true;
                this.Log("initialized for " + this.cn);
                return TunnelOperationResults.Success;
            }
            catch (Exception ex)
            {
                this.Log("initialize failed: " + ex.Message);
                return TunnelOperationResults.Error;
            }
        }

        public TunnelStatus QueryTunnelStatus()
        {
            if (!this.initialized)
            {
                return TunnelStatus.NotInitialized;
            }

            // Running listeners take precedence over the certificate and request files.
            lock (this.listeners)
            {
                if (this.listeners.Count > 0)
                {
                    return TunnelStatus.Ready;
                }
            }

            if (this.certificate != null)
            {
                return TunnelStatus.CertificateValid;
            }

            if (File.Exists(this.basePath + ".csr"))
            {
                // The .sent marker counts only while a .csr exists.
                return File.Exists(this.basePath + ".sent") ? TunnelStatus.CertificateRequestSent : TunnelStatus.CertificateRequestCreated;
            }

            return TunnelStatus.NoCertificate;
        }

        /// <summary>
        /// Makes a new RSA key and a PKCS#10 request for CN=cn.
        /// </summary>
        public TunnelOperationResults GenerateCertRequest()
        {
            try
            {
                using (RSA rsa = RSA.Create())
                {
                    rsa.KeySize = 2048;
                    var request = new CertificateRequest("CN=" + this.cn, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    // The private key is stored as RSA XML because Combine reads it back with
                    // FromXmlString.
                    File.WriteAllText(this.basePath + ".key", rsa.ToXmlString(true));
                    File.WriteAllText(this.basePath + ".csr", Pem("CERTIFICATE REQUEST", request.CreateSigningRequest()));
                    // A new request has not been sent yet, so an old marker must not report it as
                    // sent.
                    File.Delete(this.basePath + ".sent");
                }

                this.Log("certificate request created");
                return TunnelOperationResults.Success;
            }
            catch (Exception ex)
            {
                this.Log("certificate request failed: " + ex.Message);
                return TunnelOperationResults.Error;
            }
        }

        public TunnelOperationResults SendCertRequest()
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.UploadString(this.caUrl, "POST", File.ReadAllText(this.basePath + ".csr"));
                }

                // The marker is written only after the upload succeeded. Only its existence
                // matters, not the timestamp.
                File.WriteAllText(this.basePath + ".sent", DateTime.UtcNow.ToString("o"));
                this.Log("certificate request sent to " + this.caUrl);
                return TunnelOperationResults.Success;
            }
            catch (Exception ex)
            {
                this.Log("sending certificate request failed: " + ex.Message);
                return TunnelOperationResults.Error;
            }
        }

        /// <summary>
        /// Asks the CA whether the request is approved; an approved certificate is kept for
        /// RetrieveCertificate.
        /// </summary>
        public TunnelOperationResults QueryCertificateStatus()
        {
            try
            {
                using (var client = new WebClient())
                {
                    // The downloaded text is kept even if Combine rejects it, and
                    // RetrieveCertificate checks it again.
                    this.approvedPem = client.DownloadString(this.caUrl);
                }

                return this.Combine(this.approvedPem) != null ? TunnelOperationResults.Success : TunnelOperationResults.CertificateNotValid;
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse response)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        return TunnelOperationResults.CertificateNotFoundOnServer;
                    case HttpStatusCode.Forbidden:
                    case HttpStatusCode.Gone:
                        this.Log("certificate request rejected");
                        return TunnelOperationResults.Rejected;
                    default:
                        return TunnelOperationResults.Error;
                }
            }
            catch (Exception ex)
            {
                this.Log("certificate query failed: " + ex.Message);
                return TunnelOperationResults.Error;
            }
        }

        /// <summary>
        /// Stores the approved certificate with its key; the status becomes CertificateValid.
        /// </summary>
        public TunnelOperationResults RetrieveCertificate()
        {
            // A certificate fetched earlier is reused without asking the CA again.
            if (this.approvedPem == null && this.QueryCertificateStatus() != TunnelOperationResults.Success)
            {
                return TunnelOperationResults.Error;
            }

            X509Certificate2 cert = this.Combine(this.approvedPem);
            if (cert == null)
            {
                return TunnelOperationResults.CertificateNotValid;
            }

            // The pfx is exported without a password, matching the null password in
            // LoadCertificate.
            File.WriteAllBytes(this.basePath + ".pfx", cert.Export(X509ContentType.Pfx));
            // With the request files gone, the status rests on the certificate alone.
            File.Delete(this.basePath + ".csr");
            File.Delete(this.basePath + ".sent");
            this.certificate = cert;
            this.Log("certificate retrieved, valid until " + cert.NotAfter);
            return TunnelOperationResults.Success;
        }

        /// <summary>
        /// Opens the local listener of every tunnel in [tunnels].
        /// </summary>
        public TunnelOperationResults StartTunnels()
        {
            try
            {
                Dictionary<string, string> tunnels = this.Section("tunnels");
                // A missing count means no tunnels, and the call still reports Success.
                int count = int.Parse(Value(tunnels, "count") ?? "0");
                for (int i = 0; i < count; i++)
                {
                    Dictionary<string, string> tunnel = this.Section(Value(tunnels, "tunnel." + i));
                    IPEndPoint listen = Parse(Value(tunnel, "listen"));
                    var listener = new TcpListener(listen);
                    listener.Start();
                    lock (this.listeners)
                    {
                        this.listeners.Add(listener);
                    }

                    // The tunnel dictionary is declared inside the loop, so each accept loop
                    // captures its own section.
                    Task.Run(() => this.Accept(listener, tunnel));
                    this.Log("tunnel " + listen + " -> " + Value(tunnel, "connect_to"));
                }

                return TunnelOperationResults.Success;
            }
            catch (Exception ex)
            {
                this.Log("starting tunnels failed: " + ex.Message);
                // One bad tunnel stops every listener already started, so the tunnels start all or
                // none.
                this.StopTunnels();
                return TunnelOperationResults.Error;
            }
        }

        public void StopTunnels()
        {
            lock (this.listeners)
            {
                // Stopping a listener makes its pending accept throw, which ends that Accept loop.
                this.listeners.ForEach(l => l.Stop());
                this.listeners.Clear();
            }

            // Closing the clients breaks their copy loops, so each Forward reaches its finally.
            foreach (TcpClient client in this.connections.Keys)
            {
                client.Close();
            }
        }

        public void Shutdown()
        {
            this.StopTunnels();
            this.initialized = false;
            this.certificate = null;
            this.approvedPem = null;
        }

        private async Task Accept(TcpListener listener, Dictionary<string, string> tunnel)
        {
            while (true)
            {
                TcpClient inbound;
                try
                {
                    inbound = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }

                // Forward is not awaited, so connections are served concurrently. It catches its
                // own exceptions.
                Task forward = this.Forward(inbound, tunnel);
            }
        }

        private async Task Forward(TcpClient inbound, Dictionary<string, string> tunnel)
        {
            var outbound = new TcpClient();
            // Both clients are registered before connecting so that StopTunnels can close a
            // connection still being set up.
            this.connections[inbound] = true;
            this.connections[outbound] = true;
            try
            {
                // connect_to is host:port. Without a colon, target[1] throws and only this
                // connection fails.
                string[] target = Value(tunnel, "connect_to").Split(':');
                await outbound.ConnectAsync(target[0], int.Parse(target[1]));
                Stream local = inbound.GetStream();
                Stream remote = outbound.GetStream();
                if (Value(tunnel, "ssl_in") == "1")
                {
                    var ssl = new SslStream(local);
                    // The client certificate also serves as the server certificate toward local
                    // clients.
                    await ssl.AuthenticateAsServerAsync(this.certificate, false, SslProtocols.Tls12, false);
                    local = ssl;
                }

                if (Value(tunnel, "ssl_out") == "1")
                {
                    var ssl = new SslStream(remote, false, this.ValidateServer);
                    var certificates = new X509CertificateCollection();
                    if (Value(tunnel, "use_cert") == "1" && this.certificate != null)
                    {
                        certificates.Add(this.certificate);
                    }

                    await ssl.AuthenticateAsClientAsync(target[0], certificates, SslProtocols.Tls12, false);
                    remote = ssl;
                }

                // When either direction ends, the finally closes both sockets, which ends the
                // other copy.
                await Task.WhenAny(local.CopyToAsync(remote), remote.CopyToAsync(local));
            }
            catch (Exception ex)
            {
                this.Log("connection failed: " + ex.Message);
            }
            finally
            {
                inbound.Close();
                outbound.Close();
                this.connections.TryRemove(inbound, out _);
                this.connections.TryRemove(outbound, out _);
            }
        }

        /// <summary>
        /// The gateway's certificate is accepted when it validates, or when the CA that issued the
        /// client certificate issued it too.
        /// </summary>
        private bool ValidateServer(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None || (cert != null && this.certificate != null && cert.Issuer == this.certificate.Issuer);
        }

        private X509Certificate2 LoadCertificate()
        {
            if (!File.Exists(this.basePath + ".pfx"))
            {
                return null;
            }

            // Opened Exportable with no password, as RetrieveCertificate wrote it. The validity
            // check uses local time, as NotBefore and NotAfter do.
            var cert = new X509Certificate2(this.basePath + ".pfx", (string)null, X509KeyStorageFlags.Exportable);
            return cert.HasPrivateKey && cert.NotBefore <= DateTime.Now && DateTime.Now < cert.NotAfter ? cert : null;
        }

        /// <summary>
        /// The CA's certificate joined with the request's key; null when it is not for this key,
        /// not for this cn or out of date.
        /// </summary>
        private X509Certificate2 Combine(string pem)
        {
            try
            {
                var cert = new X509Certificate2(Encoding.ASCII.GetBytes(pem));
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(File.ReadAllText(this.basePath + ".key"));
                // Matching moduli show that the certificate was issued for the public half of the
                // stored key.
                bool sameKey = cert.GetRSAPublicKey().ExportParameters(false).Modulus.SequenceEqual(rsa.ExportParameters(false).Modulus);
                if (!sameKey || cert.GetNameInfo(X509NameType.SimpleName, false) != this.cn || DateTime.Now >= cert.NotAfter)
                {
                    return null;
                }

                // Attaches the stored private key, which TLS client authentication needs.
                return cert.CopyWithPrivateKey(rsa);
            }
            catch (Exception ex)
            {
                this.Log("certificate not usable: " + ex.Message);
                return null;
            }
        }

        private Dictionary<string, string> Section(string name)
        {
            Dictionary<string, string> section;
            // A missing or null section name gives an empty dictionary, so Value returns null
            // instead of throwing.
            return name != null && this.ini.TryGetValue(name, out section) ? section : new Dictionary<string, string>();
        }

        private static string Value(Dictionary<string, string> section, string key)
        {
            string value;
            return section.TryGetValue(key, out value) ? value : null;
        }

        private static IPEndPoint Parse(string endpoint)
        {
            int colon = endpoint.LastIndexOf(':');
            return new IPEndPoint(IPAddress.Parse(endpoint.Substring(0, colon)), int.Parse(endpoint.Substring(colon + 1)));
        }

        private static Dictionary<string, Dictionary<string, string>> ReadIni(string path)
        {
            // Section and key names ignore case.
            var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                // A repeated section replaces the earlier one instead of merging with it.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    result[line.Substring(1, line.Length - 2)] = section;
                }
                else if (section != null && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    // The split is at the first '=', so a value may itself contain '='. A repeated
                    // key keeps its last value.
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }

            return result;
        }

        private static string Pem(string label, byte[] der)
        {
            // InsertLineBreaks wraps the base64 at 76 characters, as PEM readers accept.
            return "-----BEGIN " + label + "-----\n" + Convert.ToBase64String(der, Base64FormattingOptions.InsertLineBreaks) + "\n-----END " + label + "-----\n";
        }

        private void Log(string text)
        {
            try
            {
                // Without log_file, nothing is logged.
                if (!string.IsNullOrEmpty(this.logFile))
                {
                    File.AppendAllText(this.logFile, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
