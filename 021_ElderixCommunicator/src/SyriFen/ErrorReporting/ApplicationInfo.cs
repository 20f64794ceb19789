using System.Collections.Generic;

namespace SyriFen.ErrorReporting
{
    /// <summary>
    /// The application details sent with an error report: product, version, custom name/value
    /// pairs and the files (logs) to attach.
    /// </summary>
    public class ApplicationInfo
    {
        public string ProductId { get; set; } = string.Empty;

        public string ProductName { get; set; } = string.Empty;

        public string ProductVersion { get; set; } = string.Empty;

        public Dictionary<string, string> CustomInfo { get; } = new Dictionary<string, string>();

        public List<string> ApplicationFiles { get; } = new List<string>();
    }
}
