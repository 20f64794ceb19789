using System.Runtime.Serialization;

namespace Elderix.OutlookContracts
{
    /// <summary>
    /// Message carries DataMember, so with DataContract on the class it is serialized and a
    /// client receives the details.
    /// </summary>
    [DataContract]
    public class ExchangeError
    {
        public ExchangeError(string details)
        {
            Message = details;
        }

        [DataMember]
        public string Message { get; set; }
    }
}
