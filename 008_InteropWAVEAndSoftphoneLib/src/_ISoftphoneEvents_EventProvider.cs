/*
 * Bridges managed event subscriptions to a COM connection point. The provider holds only a weak
 * reference to the connection-point container, and the first add of any event looks up the
 * connection point lazily. Each add creates a fresh sink helper that holds only that one delegate,
 * advises it, and stores it with its cookie in a list shared by all events. Each remove finds the
 * first sink whose delegate for that event equals the handler, unadvises it, and releases the
 * connection point once the list empties. All eight add/remove pairs follow the same code under
 * lock(this).
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace Interop.WAVEAndSoftphoneLib {
	internal sealed partial class _ISoftphoneEvents_EventProvider : _ISoftphoneEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so this provider does not keep the COM container alive; Init reads Target to find
		/// the connection point.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Sink helpers advised so far, in add order. It is null before the first add and again
		/// after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first add and again after the last sink is removed; each add tests this
		/// null to decide whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Finds the connection point for the event interface and starts an empty sink list. If the
		/// container has been collected, Target is null, the call throws NullReferenceException,
		/// and both fields stay unchanged.
		/// </summary>
		private void Init() 
		{
			IConnectionPoint pConnectionPoint = null;
			// Interface ID of the outgoing interface whose connection point is requested; it must
			// match one the container publishes, or no connection point is found.
			Guid riid = new Guid( 0x58dfc91c, 0x3938, 0x48af, 0xb7, 0x15, 0x74, 0x14, 0xa3, 0x2a, 0xc5, 0xf9 );
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out pConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint) pConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		
		/// <summary>
		/// Each call advises a new sink, so adding the same handler twice gives two sinks, two
		/// cookies and two calls per event.
		/// </summary>
		public void add_OnPhoneState(_ISoftphoneEvents_OnPhoneStateEventHandler h)
		{
			lock (this)
			{
				// Init also replaces the sink list, so it runs only when no connection is held;
				// running it otherwise would drop already advised sinks from the list.
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				// If Advise throws, the sink never reaches the list, so nothing is left behind to
				// unadvise.
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				// The cookie is kept on the sink because Unadvise needs it at removal.
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnPhoneStateDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		/// <summary>
		/// Delegate equality compares target and method, so a new delegate built from the same
		/// method still matches. If nothing matches, or nothing was ever added, the call does
		/// nothing.
		/// </summary>
		public void remove_OnPhoneState(_ISoftphoneEvents_OnPhoneStateEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							// The list holds sinks for all eight events; sinks for other events
							// have a null field here and are skipped.
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnPhoneStateDelegate != null) && ((pEvent.m_OnPhoneStateDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								// The loop breaks right after this removal, so it never reads past
								// the shrunken list. Only the first match goes, so a handler added
								// twice needs two removes.
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								// count is taken before removal, so count == 1 means the
								// list is now empty. Then the connection point is released and
								// both fields are nulled, and the next add calls Init again.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// Same flow as the OnPhoneState pair; only the display field of the new sink is set.
		/// </summary>
		public void add_OnPhoneDisplay(_ISoftphoneEvents_OnPhoneDisplayEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnPhoneDisplayDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnPhoneDisplay(_ISoftphoneEvents_OnPhoneDisplayEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnPhoneDisplayDelegate != null) && ((pEvent.m_OnPhoneDisplayDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								// count covers the sinks of every event, so the connection point
								// stays held while any sink of another event remains.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// DTMF subscriptions share the same list and connection point as every other event.
		/// </summary>
		public void add_OnPhoneDTMFDigit(_ISoftphoneEvents_OnPhoneDTMFDigitEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnPhoneDTMFDigitDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnPhoneDTMFDigit(_ISoftphoneEvents_OnPhoneDTMFDigitEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnPhoneDTMFDigitDelegate != null) && ((pEvent.m_OnPhoneDTMFDigitDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// The media events take no arguments, but their sinks sit in the same shared list, so
		/// removing the last sink of any event releases the connection point for all of them.
		/// </summary>
		public void add_OnMediaRXOpen(_ISoftphoneEvents_OnMediaRXOpenEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnMediaRXOpenDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnMediaRXOpen(_ISoftphoneEvents_OnMediaRXOpenEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnMediaRXOpenDelegate != null) && ((pEvent.m_OnMediaRXOpenDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// Same add flow: lazy Init, a new sink, Advise, then the cookie and delegate are stored.
		/// </summary>
		public void add_OnMediaRxClose(_ISoftphoneEvents_OnMediaRxCloseEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnMediaRxCloseDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnMediaRxClose(_ISoftphoneEvents_OnMediaRxCloseEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnMediaRxCloseDelegate != null) && ((pEvent.m_OnMediaRxCloseDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// Each sink is advised for the whole interface, so the source calls every sink on each
		/// event, and only the sinks with this field set react.
		/// </summary>
		public void add_OnMediaTxOpen(_ISoftphoneEvents_OnMediaTxOpenEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnMediaTxOpenDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnMediaTxOpen(_ISoftphoneEvents_OnMediaTxOpenEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnMediaTxOpenDelegate != null) && ((pEvent.m_OnMediaTxOpenDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// Same add flow as the other media events; the sink carries only the transmit close
		/// delegate.
		/// </summary>
		public void add_OnMediaTxClose(_ISoftphoneEvents_OnMediaTxCloseEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnMediaTxCloseDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnMediaTxClose(_ISoftphoneEvents_OnMediaTxCloseEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnMediaTxCloseDelegate != null) && ((pEvent.m_OnMediaTxCloseDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// Same add flow; the description string reaches the handler unchanged through the sink.
		/// </summary>
		public void add_OnDescriptionChange(_ISoftphoneEvents_OnDescriptionChangeEventHandler h)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					{
						Init();
					}
				_ISoftphoneEvents_SinkHelper pEvnSink = new _ISoftphoneEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(pEvnSink, out dwCookie);
				pEvnSink.m_dwCookie = dwCookie;
				pEvnSink.m_OnDescriptionChangeDelegate = h;
				m_aEventSinkHelpers.Add(pEvnSink);
				return;
			}
		}
		
		public void remove_OnDescriptionChange(_ISoftphoneEvents_OnDescriptionChangeEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							_ISoftphoneEvents_SinkHelper pEvent = (_ISoftphoneEvents_SinkHelper) m_aEventSinkHelpers[ index ];
							if ((pEvent.m_OnDescriptionChangeDelegate != null) && ((pEvent.m_OnDescriptionChangeDelegate.Equals(h ) ? ( byte ) 1 : ( byte ) 0 ) != 0))
							{
								m_aEventSinkHelpers.RemoveAt( index );
								m_ConnectionPoint.Unadvise( pEvent.m_dwCookie );
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException here if container is not an
		/// IConnectionPointContainer. No COM lookup happens yet; it waits for the first add.
		/// </summary>
		public _ISoftphoneEvents_EventProvider(object container) 
		{
			m_wkConnectionPointContainer = new WeakReference(( IConnectionPointContainer ) container, false);
		}
		
		/// <summary>
		/// GC.SuppressFinalize after the cleanup keeps the finalizer from running that cleanup a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
