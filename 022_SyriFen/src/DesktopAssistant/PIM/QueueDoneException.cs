namespace SyriFen.DesktopAssistant.PIM
{
    using System;

    /// <summary>
    /// The action cannot be done because the queue has been completed/finished.
    /// </summary>
	public class QueueDoneException : Exception { }
}
