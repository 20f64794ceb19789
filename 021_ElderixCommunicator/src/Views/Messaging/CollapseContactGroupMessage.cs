namespace Elderix.Communicator.Views.Messaging
{
    /// <summary>
    /// Asks every contact group row to redraw its expansion state (sent when the contact list is
    /// collapsed or reloaded).
    /// </summary>
    public class CollapseContactGroupMessage
    {
    }
}
