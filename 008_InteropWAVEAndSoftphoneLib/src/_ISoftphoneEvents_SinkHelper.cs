/*
 * Sink object given to the COM connection point: the event source calls its methods when events
 * fire, and each method forwards to its matching delegate field. The event provider creates one
 * sink per subscription and sets only one delegate on it, so on each event only the sinks for that
 * event call anything, and the rest see a null field and return.
 */
using System.Runtime.InteropServices;


namespace Interop.WAVEAndSoftphoneLib {
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _ISoftphoneEvents_SinkHelper : _ISoftphoneEvents
	{
		public _ISoftphoneEvents_OnPhoneStateEventHandler m_OnPhoneStateDelegate;
		public _ISoftphoneEvents_OnPhoneDisplayEventHandler m_OnPhoneDisplayDelegate;
		public _ISoftphoneEvents_OnPhoneDTMFDigitEventHandler m_OnPhoneDTMFDigitDelegate;
		public _ISoftphoneEvents_OnMediaRXOpenEventHandler m_OnMediaRXOpenDelegate;
		public _ISoftphoneEvents_OnMediaRxCloseEventHandler m_OnMediaRxCloseDelegate;
		public _ISoftphoneEvents_OnMediaTxOpenEventHandler m_OnMediaTxOpenDelegate;
		public _ISoftphoneEvents_OnMediaTxCloseEventHandler m_OnMediaTxCloseDelegate;
		public _ISoftphoneEvents_OnDescriptionChangeEventHandler m_OnDescriptionChangeDelegate;
		/// <summary>
		/// Cookie returned by Advise, which the provider reads back for Unadvise; it is zero until
		/// Advise returns.
		/// </summary>
		public int m_dwCookie;
		
		/// <summary>
		/// The argument goes straight to the delegate; an exception thrown by the handler
		/// propagates out of this method to the COM caller.
		/// </summary>
		public void OnPhoneState(int a)
		{
			if (m_OnPhoneStateDelegate != null)
			{
				m_OnPhoneStateDelegate(a);
				return;
			}
	    }
	    
		public void OnPhoneDisplay(string a)
		{
			if (m_OnPhoneDisplayDelegate != null)
			{
				m_OnPhoneDisplayDelegate(a);
				return;
			}
	    }
	    
		public void OnPhoneDTMFDigit(string a)
		{
			if (m_OnPhoneDTMFDigitDelegate != null)
			{
				m_OnPhoneDTMFDigitDelegate(a);
				return;
			}
	    }
	    
		public void OnMediaRXOpen()
		{
			if (m_OnMediaRXOpenDelegate != null)
			{
				m_OnMediaRXOpenDelegate();
				return;
			}
	    }
	    
		public void OnMediaRxClose()
		{
			if (m_OnMediaRxCloseDelegate != null)
			{
				m_OnMediaRxCloseDelegate();
				return;
			}
	    }
	    
		public void OnMediaTxOpen()
		{
			if (m_OnMediaTxOpenDelegate != null)
			{
				m_OnMediaTxOpenDelegate();
				return;
			}
	    }
	    
		public void OnMediaTxClose()
		{
			if (m_OnMediaTxCloseDelegate != null)
			{
				m_OnMediaTxCloseDelegate();
				return;
			}
	    }
	    
		public void OnDescriptionChange(string a)
		{
			if (m_OnDescriptionChangeDelegate != null)
			{
				m_OnDescriptionChangeDelegate(a);
				return;
			}
	    }
	    
		/// <summary>
		/// Internal, so only code in this assembly, such as the event provider, creates sinks;
		/// every delegate starts null until the provider sets one.
		/// </summary>
		internal _ISoftphoneEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnPhoneStateDelegate = null;
			m_OnPhoneDisplayDelegate = null;
			m_OnPhoneDTMFDigitDelegate = null;
			m_OnMediaRXOpenDelegate = null;
			m_OnMediaRxCloseDelegate = null;
			m_OnMediaTxOpenDelegate = null;
			m_OnMediaTxCloseDelegate = null;
			m_OnDescriptionChangeDelegate = null;
	    }
	}
}
