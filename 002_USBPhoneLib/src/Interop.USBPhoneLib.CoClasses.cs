namespace USBPhoneLib
{
    using System;
    using System.Runtime.InteropServices;

    // The parts of the USB phone type library that the other files name but do not declare: the
    // coclass interfaces, the .NET event interfaces of the two source interfaces, and the cleanup
    // that the event providers' Dispose calls. Each coclass interface carries the IID of its
    // coclass's default interface (the first interface the class lists) and names its class.

    [ComImport, Guid("B612B62E-912D-4B7C-81B1-9A06CB135FB4"), CoClass(typeof(USBPhoneServicesClass))]
    public interface USBPhoneServices : IHIDServices, _IHIDServicesEvents_Event
    {
    }

    [ComImport, Guid("47617EE3-BC06-443C-9741-11418666A5B4"), CoClass(typeof(USBPhoneCommandsClass))]
    public interface USBPhoneCommands : IUSBPhoneCommands, _IUSBPhoneEvents_Event
    {
    }

    [ComImport, Guid("47617EE3-BC06-443C-9741-11418666A5B4"), CoClass(typeof(USBSpeakerCommandsClass))]
    public interface USBSpeakerCommands : IUSBPhoneCommands, _IUSBPhoneEvents_Event
    {
    }

    [ComImport, Guid("47617EE3-BC06-443C-9741-11418666A5B4"), CoClass(typeof(USBPhoneLCDClass))]
    public interface USBPhoneLCD : IUSBPhoneCommands, _IUSBPhoneEvents_Event
    {
    }

    [ComImport, Guid("47617EE3-BC06-443C-9741-11418666A5B4"), CoClass(typeof(USBHandsetClass))]
    public interface USBHandset : IUSBPhoneCommands, _IUSBPhoneEvents_Event
    {
    }

    [ComImport, Guid("47617EE3-BC06-443C-9741-11418666A5B4"), CoClass(typeof(USBCLIPMessageClass))]
    public interface USBCLIPMessage : IUSBPhoneCommands, _IUSBPhoneEvents_Event
    {
    }

    [ComImport, Guid("C4E33D47-8B6D-4719-89DE-4E3B91A9DBB6"), CoClass(typeof(CLIPMessageAttrClass))]
    public interface CLIPMessageAttr : ICLIPMessageAttr
    {
    }

    [ComEventInterface(typeof(_IHIDServicesEvents), typeof(_IHIDServicesEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IHIDServicesEvents_Event
    {
        event _IHIDServicesEvents_OnPlugInDeviceEventHandler OnPlugInDevice;
        event _IHIDServicesEvents_OnPlugOutDeviceEventHandler OnPlugOutDevice;
    }

    [ComEventInterface(typeof(_IUSBPhoneEvents), typeof(_IUSBPhoneEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IUSBPhoneEvents_Event
    {
        event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook;
        event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF;
        event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc;
        event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent;
        event _IUSBPhoneEvents_OnErrorEventHandler OnError;
        event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker;
        event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine;
    }

    internal sealed partial class _IHIDServicesEvents_EventProvider
    {
        /// <summary>
        /// The cleanup Dispose runs: unadvises every sink helper still attached and releases the
        /// connection point. Errors from a server that has already gone are ignored.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IHIDServicesEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IUSBPhoneEvents_EventProvider
    {
        /// <summary>
        /// Same cleanup as the HID services provider's.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IUSBPhoneEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
