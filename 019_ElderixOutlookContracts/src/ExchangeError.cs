using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    /// <summary>
    /// Message carries no DataMember, so with DataContract on the class it is not serialized and a
    /// client receives it empty.
    /// </summary>
    [DataContract]
    public class ExchangeError
    {
        public ExchangeError(string details)
        {
            Message = details;
        }

        public string Message { get; set; }
    }
}
