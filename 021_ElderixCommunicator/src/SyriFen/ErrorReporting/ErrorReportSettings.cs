namespace SyriFen.ErrorReporting
{
    /// <summary>
    /// Where error reports go and how they are sent (the ErrorReportSetting section of the
    /// configuration).
    /// </summary>
    public class ErrorReportSettings
    {
        public string ServerURI { get; set; } = string.Empty;

        public ErrorReportType ReportType { get; set; } = ErrorReportType.SendPrompt;
    }
}
