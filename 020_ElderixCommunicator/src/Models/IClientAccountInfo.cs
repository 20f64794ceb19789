using System.Collections.Generic;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents the CCA info.
    /// </summary>
    public interface IClientAccountInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Account settings for the signed-in user. Several members hold enum-like values as plain
        /// integers, so the code that reads them must map them itself. AccountCodeLength and
        /// ExtensionLength are lengths in characters, and zero is a possible value.
        /// </summary>
        int AccountCodeLength { get; set; }
        bool AllowSecureConnectionFromLocator { get; set; }
        bool AutoAnswer { get; set; }
        string AutoAttendantDID { get; set; }
        int AwcAudioIntegrationEnabled { get; set; }
        bool CallForward { get; set; }
        bool CanConfigureUSBDevice { get; set; }
        bool CanUploadDisplayPicture { get; set; }
        bool CanDownLoadContactsFile { get; set; }
        bool CanUploadUSBConfiguration { get; set; }
        /// <summary>
        /// Held as an int rather than as the CollabServerType enum, so a value outside the enum's
        /// range can still be stored here.
        /// </summary>
        int CollabServerType { get; set; }
        string CollabUsername { get; set; }
        string ContactID { get; set; }
        string CountryCode { get; set; }
        
        /// <summary>
        /// Gets or sets the desk phone.
        /// </summary>
        /// <value>
        /// The desk phone.
        /// </value>
        string DeskPhone { get; set; }

        string DeskPhoneModel { get; set; }

        string DiallingPrefix { get; set; }

        /// <summary>
        /// Gets or sets the name of the display.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        string DisplayName { get; set; }
        
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        string FirstName { get; set; }

        string DomainLogin { get; set; }

        bool DoNotDisturb { get; set; }
        int ExtensionLength { get; set; }

        string HandOffFeatureCode { get; set; }

        string Language { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        string LastName { get; set; }

        bool MobileAdministrator { get; set; }
        bool MonitorUser { get; set; }
        bool MustChangePassword { get; set; }
        bool OnDemandPresence { get; set; }
        string PbxPublicIP { get; set; }
        string OaiIP { get; set; }
        string OaiPublicIP { get; set; }
        string RegistrationCode { get; set; }
        
        /// <summary>
        /// Gets or sets the soft phone.
        /// </summary>
        /// <value>
        /// The soft phone.
        /// </value>
        string SoftPhone { get; set; }

        string SwitchIP { get; set; }
        int SwitchType { get; set; }
        bool TeamworkMode { get; set; }
        string TenantName { get; set; }
        string TimeZone { get; set; }
        string VoiceMailNumber { get; set; }
        string VoiceMailDID { get; set; }
        string VoiceMailbox { get; set; }
        string VoiceMailPassword { get; set; }
        int VoiceMailType { get; set; }

        /// <summary>
        /// ValroVan credentials
        /// </summary>
        string ValroVanID { get; set; }
        string WebWindowURL { get; set; }
        bool WebWindowAlwaysOn { get; set; }
        bool WebWindowUserModifiable { get; set; }
        /// <summary>
        /// Only a getter is exposed, so callers change the contents of the list rather than replace
        /// the list itself.
        /// </summary>
        List<DeviceIPDetails> DeviceIpDetailsList { get; }
        bool IsDefaultProfile { get; set; }
        bool IsShowCompleteCallHistory { get; set; }
        bool IsVidyoServiceEnabled { get; set; }
        string VidyoPortalURL { get; set; }
        string VidyoUserRoomId { get; set; }
        string VidyoUserMemberId { get; set; }

        bool IsWelralinPBX { get; set; }
        bool IsAastraPBX { get; set; }
        bool EnablePreferentialRoutingRules { get; set; }
        string TeleworkerIP { get; set; }
        bool E911Warning { get; set; }
        string SIPConferenceFAC { get; set; }
        string PbxPNI { get; set; }
        bool SipTLSValidateCert { get; set; }
    }
}
