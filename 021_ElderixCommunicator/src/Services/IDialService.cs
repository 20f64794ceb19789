/*
 * The PrepareToDial overloads hand out an IDialHandler, built from a contact, a contact and phone,
 * or a bare number, and the Dial and DialVideo overloads take that handler.
 */
namespace Elderix.Communicator.Services
{
    using Elderix.Communicator.Models;

    /// <summary>
    /// Dials numbers, contacts and video calls for the client (implemented by DialService).
    /// </summary>
    public interface IDialService
    {
        bool DefaultPhoneOnly { get; }

        bool IsTranslationRequired { get; set; }

        /// <summary>
        /// Each later Dial overload adds one parameter to the one before it: digits to send, then
        /// the resulting call as an out value, then the source phone.
        /// </summary>
        bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority);

        bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority, string digitsToSend);

        bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority, string digitsToSend, out IDeviceCall call);

        bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority, string digitsToSend, Destination sourcePhone, out IDeviceCall call);

        bool DialVideo(IDialHandler dialHandler, string subject, bool isHighPriority, string conferenceInfo, out IDeviceCall call);

        bool DialString(string dialText);

        bool PrepareToDial(IContact contact, out IDialHandler dialHandler);

        bool PrepareToDial(IContact contact, IPhone phone, out IDialHandler dialHandler);

        bool PrepareToDial(string number, out IDialHandler dialHandler);

        string TranslateNumber(string number);

        /// <summary>
        /// Takes the stored number and its previously mapped number, and gives the edited digits
        /// back through digitsToDial.
        /// </summary>
        bool ShowEditPhoneDialog(string storedNumber, string oldMappedNumber, out string digitsToDial);

        bool HasCachedNumbers();

        void Clear();
    }
}
