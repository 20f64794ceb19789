/*
 * Lets managed code create the library's COM classes with new on an interface, and subscribe to
 * softphone events as ordinary .NET events. Each coclass interface below pairs an existing
 * interface with one concrete class; new on the interface creates that class. Subscribing to an
 * event on a softphone goes through _ISoftphoneEvents_EventProvider, whose Finalize detaches the
 * sinks it attached.
 */
namespace Interop.WAVEAndSoftphoneLib
{
    using System;
    using System.Runtime.InteropServices;

    // The parts of the wave and softphone type library that the other files name but do not
    // declare: the coclass interfaces (each carries the IID of its class's default interface and
    // names its class), the .NET event interface of _ISoftphoneEvents, and the event provider's
    // events and cleanup.

    [ComImport, Guid("518454E4-5142-4BF9-9288-277651409218"), CoClass(typeof(HxWave2Class))]
    public interface HxWave2 : IHxWave
    {
    }

    /// <summary>
    /// This carries the same IID as HxWave2, so both classes are used through IHxWave; only the
    /// class created by new differs.
    /// </summary>
    [ComImport, Guid("518454E4-5142-4BF9-9288-277651409218"), CoClass(typeof(VDPWaveClass))]
    public interface VDPWave : IHxWave
    {
    }

    /// <summary>
    /// Adding _ISoftphoneEvents_Event is what gives a created softphone its .NET events.
    /// </summary>
    [ComImport, Guid("1B68EF6D-06FC-4C39-9963-E2124BD43F89"), CoClass(typeof(SoftphoneClass))]
    public interface Softphone : ISoftphone, _ISoftphoneEvents_Event
    {
    }

    [ComImport, Guid("1B68EF6D-06FC-4C39-9963-E2124BD43F89"), CoClass(typeof(VDPSoftphoneClass))]
    public interface VDPSoftphone : ISoftphone, _ISoftphoneEvents_Event
    {
    }

    /// <summary>
    /// As with the wave pair, SoundPlayer2 and VDPSoundPlayer share one IID and differ only in the
    /// class created.
    /// </summary>
    [ComImport, Guid("6C0C2CCD-693C-45BB-B8C7-FFA2B2B6152D"), CoClass(typeof(SoundPlayer2Class))]
    public interface SoundPlayer2 : ISoundPlayer
    {
    }

    [ComImport, Guid("6C0C2CCD-693C-45BB-B8C7-FFA2B2B6152D"), CoClass(typeof(VDPSoundPlayerClass))]
    public interface VDPSoundPlayer : ISoundPlayer
    {
    }

    [ComImport, Guid("EBF4E1EB-F5DE-4331-AEC3-5007F734F73C"), CoClass(typeof(HxVARIANTCollection2Class))]
    public interface HxVARIANTCollection2 : IHxVARIANTCollection
    {
    }

    [ComImport, Guid("083AA993-A7D0-4EC5-B4C8-79DA9151117B"), CoClass(typeof(HxVARIANTEnum2Class))]
    public interface HxVARIANTEnum2 : IHxVARIANTEnum
    {
    }

    /// <summary>
    /// The runtime creates the provider named here to service event subscriptions on a softphone.
    /// ComVisible(false) keeps this managed-only interface out of COM, and FHidden hides it from
    /// type library browsers.
    /// </summary>
    [ComEventInterface(typeof(_ISoftphoneEvents), typeof(_ISoftphoneEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISoftphoneEvents_Event
    {
        event _ISoftphoneEvents_OnPhoneStateEventHandler OnPhoneState;
        event _ISoftphoneEvents_OnPhoneDisplayEventHandler OnPhoneDisplay;
        event _ISoftphoneEvents_OnPhoneDTMFDigitEventHandler OnPhoneDTMFDigit;
        event _ISoftphoneEvents_OnMediaRXOpenEventHandler OnMediaRXOpen;
        event _ISoftphoneEvents_OnMediaRxCloseEventHandler OnMediaRxClose;
        event _ISoftphoneEvents_OnMediaTxOpenEventHandler OnMediaTxOpen;
        event _ISoftphoneEvents_OnMediaTxCloseEventHandler OnMediaTxClose;
        event _ISoftphoneEvents_OnDescriptionChangeEventHandler OnDescriptionChange;
    }

    /// <summary>
    /// The provider subscribes through add_X/remove_X methods; the events of
    /// _ISoftphoneEvents_Event map onto them.
    /// </summary>
    internal sealed partial class _ISoftphoneEvents_EventProvider
    {
        /// <summary>
        /// Each explicit event forwards to the provider's add and remove method for the same event,
        /// so subscribing through the interface reaches the provider.
        /// </summary>
        event _ISoftphoneEvents_OnPhoneStateEventHandler _ISoftphoneEvents_Event.OnPhoneState { add { add_OnPhoneState(value); } remove { remove_OnPhoneState(value); } }
        event _ISoftphoneEvents_OnPhoneDisplayEventHandler _ISoftphoneEvents_Event.OnPhoneDisplay { add { add_OnPhoneDisplay(value); } remove { remove_OnPhoneDisplay(value); } }
        event _ISoftphoneEvents_OnPhoneDTMFDigitEventHandler _ISoftphoneEvents_Event.OnPhoneDTMFDigit { add { add_OnPhoneDTMFDigit(value); } remove { remove_OnPhoneDTMFDigit(value); } }
        event _ISoftphoneEvents_OnMediaRXOpenEventHandler _ISoftphoneEvents_Event.OnMediaRXOpen { add { add_OnMediaRXOpen(value); } remove { remove_OnMediaRXOpen(value); } }
        event _ISoftphoneEvents_OnMediaRxCloseEventHandler _ISoftphoneEvents_Event.OnMediaRxClose { add { add_OnMediaRxClose(value); } remove { remove_OnMediaRxClose(value); } }
        event _ISoftphoneEvents_OnMediaTxOpenEventHandler _ISoftphoneEvents_Event.OnMediaTxOpen { add { add_OnMediaTxOpen(value); } remove { remove_OnMediaTxOpen(value); } }
        event _ISoftphoneEvents_OnMediaTxCloseEventHandler _ISoftphoneEvents_Event.OnMediaTxClose { add { add_OnMediaTxClose(value); } remove { remove_OnMediaTxClose(value); } }
        event _ISoftphoneEvents_OnDescriptionChangeEventHandler _ISoftphoneEvents_Event.OnDescriptionChange { add { add_OnDescriptionChange(value); } remove { remove_OnDescriptionChange(value); } }

        /// <summary>
        /// The cleanup Dispose runs: unadvises every sink still attached and releases the
        /// connection point. Errors from a server that has already gone are ignored.
        /// </summary>
        private void Finalize()
        {
            // The lock is taken on the same object as the provider's other locked members, so
            // cleanup does not run while a subscription changes.
            lock (this)
            {
                try
                {
                    // If no handler was ever added, no connection point exists and there is
                    // nothing to release.
                    if (m_ConnectionPoint != null)
                    {
                        // Each sink is detached with the cookie saved when it was advised.
                        foreach (_ISoftphoneEvents_SinkHelper sink in m_aEventSinkHelpers)
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        // Released only after every sink is detached.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
