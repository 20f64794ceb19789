using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports a step of the SSL tunnel's certificate request: which operation, whether it
    /// succeeded, and the resource key of the text to show.
    /// </summary>
    public class SslTunnelCertificateRequestStateChanged : MessageBase
    {
        public SslTunnelCertificateRequestStateChanged(TunnelOperation operation, bool isSuccess, string message)
        {
            this.Operation = operation;
            this.IsSuccess = isSuccess;
            this.Message = message;
        }

        public TunnelOperation Operation { get; private set; }

        public bool IsSuccess { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// The steps of getting a certificate, in order.
        /// </summary>
        public enum TunnelOperation
        {
            InitializingTunnel,
            QueryingTunnelStatus,
            GeneratingCertificateRequest,
            SendingCertificateRequest,
            QueryingCertificate,
            RetrievingCertificate,
        }
    }
}
