using System;
using Elderix.Communicator.ExtensionMethods;
using SyriFen.ErrorReporting;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request an error reporting mechanism should be invoked.
    /// </summary>
    public class RequestErrorMessage
    {
        /// <summary>
        /// Static, so one settings object serves every instance; each one-argument construction
        /// replaces it by rereading configuration.
        /// </summary>
        private static ErrorReportSettings settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestErrorMessage"/> class.
        /// </summary>
        /// <param name="requester">The requester.</param>
        /// <param name="exception">The exception.</param>
        public RequestErrorMessage(object requester, Exception exception)
        {
            this.Requester = requester;
            this.ApplicationInfoBuilder = new ApplicationInfoBuilder();
            // Reads configuration only when no construction has loaded settings yet; otherwise
            // Uri uses the settings already loaded.
            this.ErrorInfo = new ErrorInfo { Exception = exception };
            if (settings == null)
            {
                RequestErrorMessage.ReadAppErrorSettings();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestErrorMessage"/> class.
        /// </summary>
        /// <param name="requester">The requester.</param>
        public RequestErrorMessage(object requester)
        {
            this.Requester = requester;
            this.ApplicationInfoBuilder = new ApplicationInfoBuilder();
            this.ErrorInfo = new ErrorInfo();
            // Configuration is reread on every construction through this overload.
            RequestErrorMessage.ReadAppErrorSettings();
        }

        /// <summary>
        /// Gets or sets the third party log file folder, if any.
        /// </summary>
        /// <value>The third party log file folder.</value>
        public string ThirdPartyLogFileFolder { get; set; }

        /// <summary>
        /// Gets or sets the third party application name, if any.
        /// </summary>
        /// <value>The name of the third party application.</value>
        public string ThirdPartyAppName { get; set; }

        /// <summary>
        /// Gets the requester.
        /// </summary>
        /// <value>The requester.</value>
        public object Requester { get; private set; }

        /// <summary>
        /// Gets the application info builder.
        /// </summary>
        /// <value>The application info builder.</value>
        public IApplicationInfoBuilder ApplicationInfoBuilder { get; private set; }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>The URI which will be used to report the error.</value>
        public Uri Uri { get { return new Uri(settings.ServerURI); } }

        /// <summary>
        /// Gets how the report is sent (ErrorReportType in app.config).
        /// </summary>
        public ErrorReportType ReportType { get { return settings.ReportType; } }

        /// <summary>
        /// Gets the error info.
        /// </summary>
        /// <value>The error info.</value>
        public ErrorInfo ErrorInfo { get; private set; }

        /// <summary>
        /// Read error report settings from app.config
        /// </summary>
        private static void ReadAppErrorSettings()
        {
            // Fresh defaults first, so a missing ErrorReportSetting section leaves ServerURI and
            // ReportType at their defaults.
            settings = new ErrorReportSettings();

            var appErrorSettings = System.Configuration.ConfigurationManager.GetSection("ErrorReportSetting") as System.Collections.Specialized.NameValueCollection;
            var appSettings = System.Configuration.ConfigurationManager.GetSection("YASettings") as System.Collections.Specialized.NameValueCollection;

            if (appErrorSettings != null)
            {
                // Throws if ServerURI is missing or not an absolute URI; this sits outside the
                // try, so the exception leaves the constructor.
                var serverURIOriginal = new Uri (appErrorSettings["ServerURI"]);
                if (appSettings != null)
                {
                    // Only with the YASettings section present is its WebServicesHost value passed
                    // to ReplaceHost.
                    serverURIOriginal = serverURIOriginal.ReplaceHost(appSettings["WebServicesHost"]);
                }

                settings.ServerURI = serverURIOriginal.ToString();

                string errorReportType = appErrorSettings["ErrorReportType"];
                try
                {
                    // Enum.Parse is case-sensitive here and throws on a null, empty or unknown
                    // name; the catch then keeps the default ReportType.
                    settings.ReportType = (ErrorReportType)Enum.Parse(typeof(ErrorReportType), errorReportType);
                }
                catch
                {
                }
            }
        }
    }
}
