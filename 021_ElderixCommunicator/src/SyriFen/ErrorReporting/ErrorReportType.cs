namespace SyriFen.ErrorReporting
{
    /// <summary>
    /// Sets how error reports are sent.
    /// </summary>
    public enum ErrorReportType
    {
        DontSend,  //don't send anything
        SendAuto,  // Send silently, or after prompting
        SendPrompt // send after prompting
    }
}
