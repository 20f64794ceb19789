/*
 * Wraps one call state event, keeping the raw event text alongside its parsed form.
 */
using Elderix.Communicator.Models;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Messaging
{
    public class ProcessCallStateItemMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public ProcessCallStateItemMessage(string rawEventData)
        {
            this.RawEventData = rawEventData;
            // Parsing runs eagerly, so any exception DeviceCallState.Parse throws surfaces when
            // the message is built.
            this.CallState = DeviceCallState.Parse(rawEventData);
        }

        public ProcessCallStateItemMessage(IDeviceCallState deviceCallState)
        {
            // Takes the raw text from the parsed state so both properties stay consistent.
            this.RawEventData = deviceCallState.RawEventData;
            this.CallState = deviceCallState;
        }

        public IDeviceCallState CallState { get; private set; }
        public string RawEventData { get; private set; }        
    }
}
