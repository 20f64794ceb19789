/*
 * Represents one contact address to the Office UC client as a COM object. UCContactManager creates
 * instances and sets Uri. The client then queries interfaces through GetInterface, asks CanStart
 * whether a call may be offered, and subscribes for events through FindConnectionPoint and the
 * UCConnectionPoint it returns. Most contact operations throw NotImplementedException, and the
 * three contact events throw on subscription. Only the address, the call check and the COM
 * plumbing carry behaviour.
 */
using Common.Logging;
using Microsoft.Office.Uc;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComSourceInterfaces(typeof(Contact), typeof(_IContactEvents))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCContact : Contact, IContact, _IContactEvents_Event, IConnectionPointContainer, ICustomQueryInterface
    {
        /// <summary>
        /// Interface IDs that GetInterface answers itself; any other ID is left to the runtime's
        /// default QueryInterface.
        /// </summary>
        static Dictionary<Guid, string> SupportedInterfaces = new Dictionary<Guid, string> { 
            { new Guid("00020400-0000-0000-C000-000000000046"), "IDispatch" },
            { new Guid("85109845-6AE2-4B6B-9524-65BA203E5B7D"), "IContact" },
            { new Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), "IConnectionPointContainer" }
        };

        private readonly ILog logger = LogManager.GetLogger<UCContact>();
        /// <summary>
        /// Created on the first FindConnectionPoint call and shared by all later ones.
        /// </summary>
        private UCConnectionPoint m_cp;

        /// <summary>
        /// Defaults to false, which makes CanStart return false until something sets it.
        /// </summary>
        public bool CanCall
        {
            // knows if value is available
            get;
            set;
        }

        public ContactInformationDictionary BatchGetContactInformation(ContactInformationType[] _contactInformationTypes)
        {
            // Returns an empty dictionary whatever types are requested.
            return new UCContactInformationDictionary();
        }

        public bool CanChangeSetting(ContactSetting _contactSetting)
        {
            throw new NotImplementedException();
        }

        public bool CanMoveToGroup(Group _targetGroup, Group _sourceGroup)
        {
            throw new NotImplementedException();

        }

        
        // called by Outlook when a new click2talk event is incoming
        public bool CanStart(ModalityTypes _modalityTypes)
        {
            // True only for the exact ucModalityAudioVideo value with CanCall set. Any other
            // modality value, including combined flags, gives false.
            if (_modalityTypes == ModalityTypes.ucModalityAudioVideo
                && CanCall)
            {
                logger.InfoFormat("UCContact: return for {0} CanStart = true!", _modalityTypes);
                return true;
            }
            logger.InfoFormat("UCContact: return for {0}  CanStart = false!", _modalityTypes);
            return false;
        }

        public AsynchronousOperation ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public ContactManager ContactManager
        {
            get { throw new NotImplementedException(); }
        }

        public ContactEndpoint CreateContactEndpoint(string _telephoneUri)
        {
            throw new NotImplementedException();
        }

        public GroupCollection CustomGroups
        {
            get { throw new NotImplementedException(); }
        }

        public object GetContactInformation(ContactInformationType _contactInformationType)
        {
            // The requested type is ignored. Every call returns a one-element array holding Uri,
            // which is null if Uri was never set.
            return new string[] { Uri };
        }

        public ContactInformationDictionary GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state)
        {
            throw new NotImplementedException();
        }

        public ContactSettingDictionary Settings
        {
            // Returns a new empty settings dictionary on each read.
            get { return new UCContactSettingDictionary(); }
        }

        public UnifiedCommunicationType UnifiedCommunicationType
        {
            get { return UnifiedCommunicationType.ucUnifiedCommunicationEnabled; }
        }

        public string Uri
        {
            get;
            set;
        }

        public event _IContactEvents_OnContactInformationChangedEventHandler OnContactInformationChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        public event _IContactEvents_OnSettingChangedEventHandler OnSettingChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        public event _IContactEvents_OnUriChangedEventHandler OnUriChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        /**
         * Implementaion of IConnectionPointContainer
         * */
        #region IConnectionPointContainer

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            logger.InfoFormat("UCContact: EnumConnectionPoints");
            // A null enumerator gives the caller nothing to walk, so clients must ask for a
            // specific interface through FindConnectionPoint.
            ppEnum = null;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            logger.InfoFormat("UCContact: FindConnectionPoint for " + riid.ToString().ToUpper());
            // The connection point is bound to the first riid requested. Later requests for any
            // riid return that same object, which still reports the first riid.
            if (m_cp == null)
            {
                logger.InfoFormat("UCContact: FindConnectionPoint new UCConnectionPoint");
                m_cp = new UCConnectionPoint(riid);
            }
            ppCP = m_cp;
        }

        public CustomQueryInterfaceResult GetInterface(ref Guid iid, out IntPtr ppv)
        {
            // Only IDs in SupportedInterfaces are handled here. The switch compares upper-case
            // strings because Guid.ToString yields lower case.
            if (SupportedInterfaces.ContainsKey(iid))
            {
                switch (iid.ToString().ToUpper())
                {
                    case "00020400-0000-0000-C000-000000000046": // IDispatch VITAL otherwise event handler will not work!
                        // IDispatch is answered with the IContact pointer. Mode Ignore stops the
                        // runtime from calling this GetInterface again while building the pointer.
                        // The returned pointer carries a reference that the COM caller releases.
                        ppv = Marshal.GetComInterfaceForObject(this as UCContact, typeof(IContact), CustomQueryInterfaceMode.Ignore);
                        break;
                    case "85109845-6AE2-4B6B-9524-65BA203E5B7D":
                        ppv = Marshal.GetComInterfaceForObject(this as UCContact, typeof(IContact), CustomQueryInterfaceMode.Ignore);
                        break;
                    case "B196B284-BAB4-101A-B69C-00AA00341D07":
                        ppv = Marshal.GetComInterfaceForObject(this as UCContact, typeof(IConnectionPointContainer), CustomQueryInterfaceMode.Ignore);
                        break;
                    default: // we have to consume it otherwise NOTHING will happen for this guid
                        // Reached only if SupportedInterfaces gains an ID with no case above; such
                        // an ID is then answered with IContact.
                        ppv = Marshal.GetComInterfaceForObject(this as UCContact, typeof(IContact), CustomQueryInterfaceMode.Ignore);
                        logger.InfoFormat("ERROR! Fell through to default");
                        break;
                }
                return CustomQueryInterfaceResult.Handled; // sample photo sdk returns this
            }
            // NotHandled with a zero pointer lets the runtime run its normal QueryInterface for
            // this ID.
            ppv = IntPtr.Zero; // sample photo sdk returns this
            return CustomQueryInterfaceResult.NotHandled; // sample photo sdk returns this
        }
        #endregion

    }
}
