namespace Elderix.Communicator.Models
{
    /// <summary>
    /// The kind of telephony switch of the account (IClientAccountInfo.SwitchType holds the
    /// number).
    /// </summary>
    public enum SwitchType
    {
        MiVB = 1,
        CMG = 2,
        Elderix5000 = 3,
    }
}
