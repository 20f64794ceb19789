/*
 * Contract for connecting, configuring and syncing a phone, with configurations and device IPs
 * looked up by extension string. Implementers raise PhoneConnectionError and
 * PhoneConnectionStateChanged. Several actions also have a paired Do-prefixed form, and
 * CallBackForEachButton hands a SynchButtonDelegate to be applied per button.
 */
using Elderix.Phone.Programming;

namespace SyriFen.YA3.Services.PhoneConnectionService
{
    public interface IPhoneConnectionService
    {
        event PhoneConnectionService.PhoneConnectionErrorHandler PhoneConnectionError;
        event PhoneConnectionService.PhoneConnectionStateHandler PhoneConnectionStateChanged;
        string ID { get; }

        void CallBackForEachButton(PhoneConnectionService.SynchButtonDelegate function);

        bool ConnectPhone(PhoneConfiguration phoneConfiguration);

        void ConnectPrimaryPhoneIfAppropriate();

        bool CreateAndShowPhoneConfigurationWindow(string extension);

        bool CreateAndShowPhoneConnectionWindow(string extension);

        void DisconnectPhone();

        void DoConnectPhone(PhoneConfiguration phoneConfiguration);

        void DoConnectPrimaryPhoneIfAppropriate();

        bool DoDisconnectPhone(IPhone phoneToDisconnect);

        /// <summary>
        /// hasKeyProgError is an out parameter, so every normally returning implementation must
        /// assign it alongside the bool result, even when that result is false.
        /// </summary>
        bool DoSetPhoneConfigurationByExtension(PhoneConfiguration phoneConfig, out bool hasKeyProgError);

        bool DoSynchWithConnectedPhone(PhoneConfiguration phoneConfig);

        PhoneConfiguration GetPhoneConfigurationByExtension(string extension);

        void Initialize();

        string LookupDeviceIpByExtension(string extension);

        /// <summary>
        /// This overload adds forceRefreshLookup; the one-argument overload takes only the
        /// extension.
        /// </summary>
        string LookupDeviceIpByExtension(string extension, bool forceRefreshLookup);

        void RevertChangedButtons(PhoneConfiguration phoneConfiguration);

        void SaveSettings();

        void SetPhoneConfigurationByExtension(PhoneConfiguration phoneConfig);

        void SynchWithConnectedPhone(PhoneConfiguration phoneConfig);
    }
}
