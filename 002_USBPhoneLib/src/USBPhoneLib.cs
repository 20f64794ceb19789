/*
 * Connects .NET delegates to events raised by a HID device-services COM object and a USB phone COM
 * object. It also declares COM interop types for message attributes and HID attributes. Each event
 * provider treats the COM object as an IConnectionPointContainer and looks up one connection point
 * when the first handler is added. It then advises a new sink helper for every handler, keeping
 * the returned cookie so that sink can be unadvised later. When the COM source fires an event, it
 * calls the sink helper's method, which passes the arguments to the one delegate stored in that
 * helper. Removing the last remaining helper releases the connection point and clears the helper
 * list, so the next add starts again through Init.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace USBPhoneLib
{
	/// <summary>
	/// COM-visible callback object passed to IConnectionPoint.Advise. Each instance holds one
	/// handler delegate plus the cookie that the provider needs later for Unadvise.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]	
	public sealed class _IHIDServicesEvents_SinkHelper : _IHIDServicesEvents
	{
		/// <summary>
		/// Set only by the provider's OnPlugInDevice add accessor. It stays null in helpers created
		/// for the plug-out event, so those helpers ignore plug-in callbacks.
		/// </summary>
		public _IHIDServicesEvents_OnPlugInDeviceEventHandler m_OnPlugInDeviceDelegate;

		public _IHIDServicesEvents_OnPlugOutDeviceEventHandler m_OnPlugOutDeviceDelegate;

		/// <summary>
		/// Cookie returned by Advise that identifies this sink on the connection point. It is zero
		/// until the provider stores the real value after Advise returns.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the COM source when a device is plugged in. If this helper holds no plug-in
		/// delegate, the call does nothing; that is the expected case for helpers registered for
		/// plug-out.
		/// </summary>
		public void OnPlugInDevice(string device)
		{
			if (m_OnPlugInDeviceDelegate != null)
			{
				this.m_OnPlugInDeviceDelegate(device);
				return;
			}
		}

		/// <summary>
		/// Mirror of OnPlugInDevice. The device string is passed through unchanged.
		/// </summary>
		public void OnPlugOutDevice(string device)
		{
			if (m_OnPlugOutDeviceDelegate != null)
			{
				this.m_OnPlugOutDeviceDelegate(device);
				return;
			}
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot create helpers. The provider fills in the
		/// cookie and one delegate right after Advise.
		/// </summary>
		internal _IHIDServicesEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnPlugInDeviceDelegate = null;
			this.m_OnPlugOutDeviceDelegate = null;
		}
	}

	internal sealed partial class _IHIDServicesEvents_EventProvider : _IHIDServicesEvents_Event, IDisposable
	{
		/// <summary>
		/// The COM object given to the constructor. In this class it is read only by Init, to find
		/// the event connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one helper per added handler, across both events. It is null until Init runs and
		/// becomes null again after the last helper is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means the provider is either not yet connected or fully released. The add accessors
		/// test it to decide whether Init must run first.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the event interface whose GUID is built from the byte
		/// table below, and starts an empty helper list. The add accessors call it lazily while
		/// they hold the lock.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint ci = null;
			Guid guid = new Guid(new byte[]
			{
				0x3d,
				0x5c,
				0x98,
				0x84,
				0xfb,
				0x1b,
				0x7f,
				0x4b,
				0xae,
				0xb5,
				0x49,
				0xdb,
				0xaf,
				0xc6,
				0x97,
				0x4d
			});
			// The connection point comes back through the out parameter. The cast on the next line
			// only restates its type.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ci);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)ci;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IHIDServicesEvents_OnPlugInDeviceEventHandler OnPlugInDevice
		{
			add
			{
				// Locks on the provider instance, so add and remove calls for either event cannot
				// interleave Init, Advise and list updates.
				System.Threading.Monitor.Enter(this);
				try
				{
					// The first subscriber triggers Init. Later subscribers reuse the same
					// connection point and list.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IHIDServicesEvents_SinkHelper iHIDServicesEvents_SinkHelper = new _IHIDServicesEvents_SinkHelper();
					int cookie;
					// Each handler gets its own advised sink. The COM source therefore calls every
					// helper for each event, and each helper acts only if it holds a delegate for
					// that event.
					this.m_ConnectionPoint.Advise(iHIDServicesEvents_SinkHelper, out cookie);
					iHIDServicesEvents_SinkHelper.m_dwCookie = cookie;
					iHIDServicesEvents_SinkHelper.m_OnPlugInDeviceDelegate = value;
					// The list entry keeps the helper and its cookie reachable for the matching
					// remove call.
					this.m_aEventSinkHelpers.Add(iHIDServicesEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// A null list means nothing is connected, so removing a handler in that state
					// does nothing.
					if (this.m_aEventSinkHelpers != null)
					{
						// count is read before removal. The loop breaks right after RemoveAt, so
						// the old bound is never used to index the shorter list.
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IHIDServicesEvents_SinkHelper iHIDServicesEvents_SinkHelper = (_IHIDServicesEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Delegate equality compares target and method. Removing a handler
							// that was never added leaves everything unchanged. If the same
							// delegate was added twice, each remove call detaches only the first
							// matching helper.
							if (iHIDServicesEvents_SinkHelper.m_OnPlugInDeviceDelegate != null && iHIDServicesEvents_SinkHelper.m_OnPlugInDeviceDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise with the stored cookie stops the COM source from
								// calling this helper.
								this.m_ConnectionPoint.Unadvise(iHIDServicesEvents_SinkHelper.m_dwCookie);
								// count is the size before RemoveAt, so count <= 1 means the list
								// is now empty. Example: with two handlers added, count is 2 on
								// the first remove and the connection stays open. On the second
								// remove count is 1, so the connection point is released and both
								// fields are reset to null, and the next add runs Init again.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		public event _IHIDServicesEvents_OnPlugOutDeviceEventHandler OnPlugOutDevice
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// Both events share the connection point, so adding a plug-out handler after a
					// plug-in handler reuses the existing connection.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IHIDServicesEvents_SinkHelper iHIDServicesEvents_SinkHelper = new _IHIDServicesEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iHIDServicesEvents_SinkHelper, out cookie);
					iHIDServicesEvents_SinkHelper.m_dwCookie = cookie;
					iHIDServicesEvents_SinkHelper.m_OnPlugOutDeviceDelegate = value;
					this.m_aEventSinkHelpers.Add(iHIDServicesEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IHIDServicesEvents_SinkHelper iHIDServicesEvents_SinkHelper = (_IHIDServicesEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only the plug-out field is compared here, so helpers registered for
							// plug-in are skipped even if they belong to the same subscriber.
							if (iHIDServicesEvents_SinkHelper.m_OnPlugOutDeviceDelegate != null && iHIDServicesEvents_SinkHelper.m_OnPlugOutDeviceDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iHIDServicesEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only casts the container; no connection is made until the first handler is added. For a
		/// COM object the cast queries for IConnectionPointContainer and throws
		/// InvalidCastException if it is not supported.
		/// </summary>
		public _IHIDServicesEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		/// <summary>
		/// Calls Finalize directly, then SuppressFinalize so the garbage collector does not run it
		/// a second time for this instance.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Same pattern as the HID helper, but covering seven phone events. The add accessor that
	/// creates an instance sets exactly one of its delegate fields, and the other six stay null.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]	
	public sealed class _IUSBPhoneEvents_SinkHelper : _IUSBPhoneEvents
	{
		public _IUSBPhoneEvents_OnPhoneHookEventHandler m_OnPhoneHookDelegate;

		public _IUSBPhoneEvents_OnPhoneDTMFEventHandler m_OnPhoneDTMFDelegate;

		public _IUSBPhoneEvents_OnPhoneFuncEventHandler m_OnPhoneFuncDelegate;

		public _IUSBPhoneEvents_OnUnknownEventEventHandler m_OnUnknownEventDelegate;

		public _IUSBPhoneEvents_OnErrorEventHandler m_OnErrorDelegate;

		public _IUSBPhoneEvents_OnPhoneSpeakerEventHandler m_OnPhoneSpeakerDelegate;

		public _IUSBPhoneEvents_OnPhoneLineEventHandler m_OnPhoneLineDelegate;

		/// <summary>
		/// Cookie from Advise. The provider passes it to Unadvise when this helper's handler is
		/// removed.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Passes hook-state changes to the handler unchanged.
		/// </summary>
		public void OnPhoneHook(PHONE_HOOK nHook)
		{
			if (m_OnPhoneHookDelegate != null)
			{
				this.m_OnPhoneHookDelegate(nHook);
				return;
			}
		}

		/// <summary>
		/// Passes along both the key and its button state, so the handler can tell press from
		/// release.
		/// </summary>
		public void OnPhoneDTMF(PHONE_DTMF nDTMF, PHONE_BTN_STATE nState)
		{
			if (m_OnPhoneDTMFDelegate != null)
			{
				this.m_OnPhoneDTMFDelegate(nDTMF, nState);
				return;
			}
		}

		/// <summary>
		/// Function-key callbacks carry the same button-state value as DTMF callbacks.
		/// </summary>
		public void OnPhoneFunc(PHONE_FUNC nFunc, PHONE_BTN_STATE nState)
		{
			if (m_OnPhoneFuncDelegate != null)
			{
				this.m_OnPhoneFuncDelegate(nFunc, nState);
				return;
			}
		}

		/// <summary>
		/// Passes the event code as a raw int; no mapping is done here.
		/// </summary>
		public void OnUnknownEvent(int nEvent)
		{
			if (m_OnUnknownEventDelegate != null)
			{
				this.m_OnUnknownEventDelegate(nEvent);
				return;
			}
		}

		/// <summary>
		/// Passes an error code plus an integer value; this helper does not interpret nValue.
		/// </summary>
		public void OnError(PHONE_ERROR nError, int nValue)
		{
			if (m_OnErrorDelegate != null)
			{
				this.m_OnErrorDelegate(nError, nValue);
				return;
			}
		}

		public void OnPhoneSpeaker(PHONE_SPKR nSPKR)
		{
			if (m_OnPhoneSpeakerDelegate != null)
			{
				this.m_OnPhoneSpeakerDelegate(nSPKR);
				return;
			}
		}

		public void OnPhoneLine(PHONE_LINE nLine)
		{
			if (m_OnPhoneLineDelegate != null)
			{
				this.m_OnPhoneLineDelegate(nLine);
				return;
			}
		}

		/// <summary>
		/// Starts with no delegates set. An instance used for one event ignores callbacks for the
		/// other six.
		/// </summary>
		internal _IUSBPhoneEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnPhoneHookDelegate = null;
			this.m_OnPhoneDTMFDelegate = null;
			this.m_OnPhoneFuncDelegate = null;
			this.m_OnUnknownEventDelegate = null;
			this.m_OnErrorDelegate = null;
			this.m_OnPhoneSpeakerDelegate = null;
			this.m_OnPhoneLineDelegate = null;
		}
	}

	internal sealed partial class _IUSBPhoneEvents_EventProvider : _IUSBPhoneEvents_Event, IDisposable
	{
		/// <summary>
		/// Cast from the constructor argument. It is used by Init to find the phone event
		/// connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Shared by all seven events. Its null state also marks that the connection has been
		/// released.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Works like the HID provider's Init but uses this interface's own GUID byte table. All
		/// seven phone events share the single connection point it finds.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint ci = null;
			Guid guid = new Guid(new byte[]
			{
				0xa4,
				0x9d,
				0x32,
				0xcf,
				0xe1,
				0x70,
				0x77,
				0x49,
				0xa8,
				0x1,
				0x9e,
				0x6,
				0x67,
				0x7c,
				0x94,
				0xdb
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ci);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)ci;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// All seven events below share one lock, one connection point and one helper list. Adding
		/// a hook handler can therefore create the connection that later adds for other events
		/// reuse.
		/// </summary>
		public event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					// Advise fails if the source rejects the sink. The helper is then not added,
					// and the finally block still releases the lock.
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnPhoneHookDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iUSBPhoneEvents_SinkHelper.m_OnPhoneHookDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnPhoneHookDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								// The list is shared, so the connection is released only when no
								// handler remains for any of the seven events. Removing the last
								// hook handler while a DTMF handler is still registered keeps the
								// connection open.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same add and remove logic as OnPhoneHook; only the delegate field differs.
		/// </summary>
		public event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnPhoneDTMFDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only the DTMF field is compared, so helpers created for other phone
							// events never match here.
							if (iUSBPhoneEvents_SinkHelper.m_OnPhoneDTMFDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnPhoneDTMFDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Function-key handlers share the connection and list with the other six events.
		/// </summary>
		public event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnPhoneFuncDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iUSBPhoneEvents_SinkHelper.m_OnPhoneFuncDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnPhoneFuncDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Handlers receive raw event codes through their own advised helper.
		/// </summary>
		public event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnUnknownEventDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iUSBPhoneEvents_SinkHelper.m_OnUnknownEventDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnUnknownEventDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Error handlers are registered like the others. Removing one releases the shared
		/// connection only if it was the last handler of any kind.
		/// </summary>
		public event _IUSBPhoneEvents_OnErrorEventHandler OnError
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnErrorDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iUSBPhoneEvents_SinkHelper.m_OnErrorDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnErrorDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Speaker handlers use the same lazy Init and per-handler Advise as the other events.
		/// </summary>
		public event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnPhoneSpeakerDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iUSBPhoneEvents_SinkHelper.m_OnPhoneSpeakerDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnPhoneSpeakerDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Line-state handlers follow the same pattern. The single lock on the provider orders them
		/// against the other six events.
		/// </summary>
		public event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = new _IUSBPhoneEvents_SinkHelper();
					int cookie;
					this.m_ConnectionPoint.Advise(iUSBPhoneEvents_SinkHelper, out cookie);
					iUSBPhoneEvents_SinkHelper.m_dwCookie = cookie;
					iUSBPhoneEvents_SinkHelper.m_OnPhoneLineDelegate = value;
					this.m_aEventSinkHelpers.Add(iUSBPhoneEvents_SinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IUSBPhoneEvents_SinkHelper iUSBPhoneEvents_SinkHelper = (_IUSBPhoneEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iUSBPhoneEvents_SinkHelper.m_OnPhoneLineDelegate != null && iUSBPhoneEvents_SinkHelper.m_OnPhoneLineDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iUSBPhoneEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only casts the container, so no COM connection exists until an event handler is added.
		/// </summary>
		public _IUSBPhoneEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		/// <summary>
		/// Calls Finalize directly, then suppresses the later finalizer call for this instance.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Dual COM interface, so calls bind through the vtable and the DispId values serve late-bound
	/// IDispatch callers. Values travel as VARIANTs (UnmanagedType.Struct), so the caller casts the
	/// result of GetParameter according to the MESSAGE_PARAMETER it asked for.
	/// </summary>
	[ComImport]
	[Guid("C4E33D47-8B6D-4719-89DE-4E3B91A9DBB6")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	public interface ICLIPMessageAttr
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetParameter([In] MESSAGE_PARAMETER enMessageParameter);

		/// <summary>
		/// The value is marshalled as a VARIANT, so its managed type must be one that maps to a
		/// VARIANT type.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutParameter([In] MESSAGE_PARAMETER enMessageParameter, [In] [MarshalAs(UnmanagedType.Struct)] object varParameterValue);
	}

	/// <summary>
	/// Creatable COM class: new CLIPMessageAttrClass() activates the COM object registered under
	/// this GUID. The extern methods have no managed bodies, and the runtime sends calls to that
	/// COM object.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("EDD29037-5E73-4BBB-A97C-678609F1A014")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CLIPMessageAttrClass : ICLIPMessageAttr, CLIPMessageAttr
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetParameter([In] MESSAGE_PARAMETER enMessageParameter);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PutParameter([In] MESSAGE_PARAMETER enMessageParameter, [In] [MarshalAs(UnmanagedType.Struct)] object varParameterValue);
	}

	/// <summary>
	/// Three 16-bit identifiers exposed as properties. Their setters are marked hidden in the type
	/// library, so type-library browsers show the properties as read-only, while the interface
	/// still declares setters.
	/// </summary>
	[ComImport]
	[Guid("EA605E21-947B-4175-AA94-4883AF63D728")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	public interface IHIDAttributes
	{
		[DispId(1)]
		ushort VendorID {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][TypeLibFunc(TypeLibFuncFlags.FHidden)][param: In]set; }

		[DispId(2)]
		ushort ProductID {[MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][TypeLibFunc(TypeLibFuncFlags.FHidden)][param: In]set; }

		[DispId(3)]
		ushort VersionNumber {[MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][TypeLibFunc(TypeLibFuncFlags.FHidden)][param: In]set; }
	}
}
