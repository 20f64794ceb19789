using System;

namespace SyriFen.ErrorReporting
{
    /// <summary>
    /// The error being reported: the exception, whether the application must be reinstalled, and
    /// the user's short and long descriptions.
    /// </summary>
    public class ErrorInfo
    {
        public Exception Exception { get; set; }

        public bool ReinstallationRequired { get; set; }

        public string UserBriefDescription { get; set; }

        public string UserDescription { get; set; }
    }
}
