namespace Elderix.Communicator.Services
{
    /// <summary>
    /// The teleworker SSL tunnel and its certificate (implemented by SslTunnelService).
    /// </summary>
    public interface ISslTunnelService
    {
        bool IsCertificateBeingRetrieved { get; }

        bool IsCertificateReady { get; }

        bool IsCertificateRetrievalPending { get; }

        string LastError { get; }

        void CancelCertificateRequest();

        bool GenerateConfigurationFile();

        bool InitializeTunnel();

        void RetrieveCertificate();

        bool StartTunnels();

        void StopTunnels();
    }
}
