/*
 * Implements the telephony event interface as a COM sink. Each interface method forwards its
 * arguments to a matching public delegate field, and does nothing when that field is null. The
 * fields are public and the constructor is internal, so code in this assembly creates the helper
 * and sets the delegates and the cookie directly. When the same helper is advised to a source that
 * calls every event method, only the events whose delegates are set reach handlers. For the
 * others, the call returns at once without raising an exception back into COM. The handler's own
 * exceptions are not caught here and propagate to the caller.
 */
using System.Runtime.InteropServices;

namespace JalriRo
{
    /// <summary>
    /// ClassInterfaceType.None produces no class interface, so COM sees this object only through
    /// the event interface it implements. FHidden keeps it out of type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _INavigatorTelephonyEvents_SinkHelper : _INavigatorTelephonyEvents
    {
        // Fields
        public _INavigatorTelephonyEvents_CSTAReceivedEventHandler m_CSTAReceivedDelegate;

        public _INavigatorTelephonyEvents_CSTAErrorCodeEventHandler m_CSTAErrorCodeDelegate;

        public _INavigatorTelephonyEvents_ConferencedEventHandler m_ConferencedDelegate;

        public _INavigatorTelephonyEvents_ConnectionClearedEventHandler m_ConnectionClearedDelegate;

        public _INavigatorTelephonyEvents_DeliveredEventHandler m_DeliveredDelegate;

        public _INavigatorTelephonyEvents_EstablishedEventHandler m_EstablishedDelegate;

        public _INavigatorTelephonyEvents_FailedEventHandler m_FailedDelegate;

        public _INavigatorTelephonyEvents_HeldEventHandler m_HeldDelegate;

        public _INavigatorTelephonyEvents_NetworkReachedEventHandler m_NetworkReachedDelegate;

        public _INavigatorTelephonyEvents_OriginatedEventHandler m_OriginatedDelegate;

        public _INavigatorTelephonyEvents_RetrievedEventHandler m_RetrievedDelegate;

        public _INavigatorTelephonyEvents_ServiceInitiatedEventHandler m_ServiceInitiatedDelegate;

        public _INavigatorTelephonyEvents_TransferredEventHandler m_TransferredDelegate;

        public _INavigatorTelephonyEvents_ButtonInformationEventHandler m_ButtonInformationDelegate;

        public _INavigatorTelephonyEvents_ButtonPressEventHandler m_ButtonPressDelegate;

        public _INavigatorTelephonyEvents_LampModeEventHandler m_LampModeDelegate;

        public _INavigatorTelephonyEvents_MessageWaitingEventHandler m_MessageWaitingDelegate;

        public _INavigatorTelephonyEvents_DoNotDisturbEventHandler m_DoNotDisturbDelegate;

        public _INavigatorTelephonyEvents_ForwardingEventHandler m_ForwardingDelegate;

        public _INavigatorTelephonyEvents_BackInServiceEventHandler m_BackInServiceDelegate;

        public _INavigatorTelephonyEvents_OutOfServiceEventHandler m_OutOfServiceDelegate;

        public _INavigatorTelephonyEvents_DNChangedEventHandler m_DNChangedDelegate;

        public _INavigatorTelephonyEvents_CSTASentEventHandler m_CSTASentDelegate;

        /// <summary>
        /// Cookie from Advise, kept with the helper so the same subscription can later be ended
        /// with Unadvise.
        /// </summary>
        public int m_dwCookie;

        // Public Methods
        public void CSTAReceived(string a)
        {
            // The null test is what lets a helper registered for one event receive every other
            // event silently.
            if (this.m_CSTAReceivedDelegate != null)
            {
                this.m_CSTAReceivedDelegate(a);
            }
        }

        /// <summary>
        /// Same forwarding pattern as CSTAReceived: the single string argument is passed through
        /// unchanged.
        /// </summary>
        public void CSTAErrorCode(string a)
        {
            if (this.m_CSTAErrorCodeDelegate != null)
            {
                this.m_CSTAErrorCodeDelegate(a);
            }
        }

        public void Conferenced(string a)
        {
            if (this.m_ConferencedDelegate != null)
            {
                this.m_ConferencedDelegate(a);
            }
        }

        public void ConnectionCleared(string a)
        {
            if (this.m_ConnectionClearedDelegate != null)
            {
                this.m_ConnectionClearedDelegate(a);
            }
        }

        /// <summary>
        /// One of two methods with two arguments; both strings are passed on in the same order.
        /// </summary>
        public void Delivered(string a, string b)
        {
            if (this.m_DeliveredDelegate != null)
            {
                this.m_DeliveredDelegate(a, b);
            }
        }

        public void Established(string a)
        {
            if (this.m_EstablishedDelegate != null)
            {
                this.m_EstablishedDelegate(a);
            }
        }

        public void Failed(string a)
        {
            if (this.m_FailedDelegate != null)
            {
                this.m_FailedDelegate(a);
            }
        }

        public void Held(string a)
        {
            if (this.m_HeldDelegate != null)
            {
                this.m_HeldDelegate(a);
            }
        }

        public void NetworkReached(string a)
        {
            if (this.m_NetworkReachedDelegate != null)
            {
                this.m_NetworkReachedDelegate(a);
            }
        }

        public void Originated(string a)
        {
            if (this.m_OriginatedDelegate != null)
            {
                this.m_OriginatedDelegate(a);
            }
        }

        public void Retrieved(string a)
        {
            if (this.m_RetrievedDelegate != null)
            {
                this.m_RetrievedDelegate(a);
            }
        }

        public void ServiceInitiated(string a)
        {
            if (this.m_ServiceInitiatedDelegate != null)
            {
                this.m_ServiceInitiatedDelegate(a);
            }
        }

        public void Transferred(string a)
        {
            if (this.m_TransferredDelegate != null)
            {
                this.m_TransferredDelegate(a);
            }
        }

        public void ButtonInformation(string a)
        {
            if (this.m_ButtonInformationDelegate != null)
            {
                this.m_ButtonInformationDelegate(a);
            }
        }

        public void ButtonPress(string a)
        {
            if (this.m_ButtonPressDelegate != null)
            {
                this.m_ButtonPressDelegate(a);
            }
        }

        /// <summary>
        /// Forwards two short values in their original order, since the delegate's signature takes
        /// them positionally.
        /// </summary>
        public void LampMode(short a, short b)
        {
            if (this.m_LampModeDelegate != null)
            {
                this.m_LampModeDelegate(a, b);
            }
        }

        public void MessageWaiting(string a)
        {
            if (this.m_MessageWaitingDelegate != null)
            {
                this.m_MessageWaitingDelegate(a);
            }
        }

        public void DoNotDisturb(string a)
        {
            if (this.m_DoNotDisturbDelegate != null)
            {
                this.m_DoNotDisturbDelegate(a);
            }
        }

        public void Forwarding(string a)
        {
            if (this.m_ForwardingDelegate != null)
            {
                this.m_ForwardingDelegate(a);
            }
        }

        /// <summary>
        /// BackInService, OutOfService and DNChanged carry no arguments; they only tell the handler
        /// that the event occurred.
        /// </summary>
        public void BackInService()
        {
            if (this.m_BackInServiceDelegate != null)
            {
                this.m_BackInServiceDelegate();
            }
        }

        public void OutOfService()
        {
            if (this.m_OutOfServiceDelegate != null)
            {
                this.m_OutOfServiceDelegate();
            }
        }

        public void DNChanged()
        {
            if (this.m_DNChangedDelegate != null)
            {
                this.m_DNChangedDelegate();
            }
        }

        /// <summary>
        /// The last forwarding method; it follows the same null check and passes the string through
        /// as received.
        /// </summary>
        public void CSTASent(string a)
        {
            if (this.m_CSTASentDelegate != null)
            {
                this.m_CSTASentDelegate(a);
            }
        }

        /// <summary>
        /// Starts with no delegates and a zero cookie. Until a caller sets a field, every incoming
        /// event is ignored.
        /// </summary>
        internal _INavigatorTelephonyEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_CSTAReceivedDelegate = null;
            m_CSTAErrorCodeDelegate = null;
            m_ConferencedDelegate = null;
            m_ConnectionClearedDelegate = null;
            m_DeliveredDelegate = null;
            m_EstablishedDelegate = null;
            m_FailedDelegate = null;
            m_HeldDelegate = null;
            m_NetworkReachedDelegate = null;
            m_OriginatedDelegate = null;
            m_RetrievedDelegate = null;
            m_ServiceInitiatedDelegate = null;
            m_TransferredDelegate = null;
            m_ButtonInformationDelegate = null;
            m_ButtonPressDelegate = null;
            m_LampModeDelegate = null;
            m_MessageWaitingDelegate = null;
            m_DoNotDisturbDelegate = null;
            m_ForwardingDelegate = null;
            m_BackInServiceDelegate = null;
            m_OutOfServiceDelegate = null;
            m_DNChangedDelegate = null;
            m_CSTASentDelegate = null;
        }
    }
}
