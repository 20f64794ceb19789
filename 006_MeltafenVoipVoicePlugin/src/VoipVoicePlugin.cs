/*
 * Plugin for the HID service that lists supported phones from one vendor, creates the COM phone
 * service in Initialize and hands out controllers by device path. Controllers on the same path
 * share a single opened IHIDDevice, counted in refCounts. When a controller raises Released its
 * count drops, and the device's COM object is released once the count reaches zero. Initialize
 * must run before GetController, because phones stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Common.Logging;
using SyriFen.HidService;
using USBPhoneLib;

namespace Meltafen.VoipVoicePlugin {
  public class VoipVoicePlugin : IUsbPlugin {
    internal const ushort vendorId = 0x0D8D;

    // Centrios phone
    internal const ushort centriosProductId = 0x0105;

    // CyberPhone phone
    internal const ushort cyberPhoneProductId = 0x0550;

    // Model 651
    internal const ushort model651ProductId = 0xA651;
    // Model 654
    internal const ushort model654ProductId = 0xA654;


    /// <summary>
    /// The first plugin to call Initialize is stored here, and later instances leave it unchanged.
    /// </summary>
    internal static VoipVoicePlugin instance;
    private HidDeviceInformation[] devicesSupported;
    private USBPhoneServices phones;
    readonly ILog logger = LogManager.GetLogger<VoipVoicePlugin>();
    /// <summary>
    /// devices and refCounts use the same path keys, and a path is either in both or in neither.
    /// </summary>
    readonly Dictionary<string, IHIDDevice> devices = new Dictionary<string, IHIDDevice>();
    readonly Dictionary<string, int> refCounts = new Dictionary<string, int>();

    private void InitializeImpl() {
      try {
        phones = new USBPhoneServices();
      } catch (COMException ex) {
        logger.Error("Failed to initialize USBPhoneServices", ex);
      }
    }

    private void ShutdownImpl() {
      // Setting phones to null after the release makes another Shutdown call do nothing.
      if (phones != null) {
        Marshal.ReleaseComObject(phones);
        phones = null;
      }
    }

    private delegate VoipVoiceController OpenControllerDelegate(string deviceID, HidDeviceInformation devInfo);
    private VoipVoiceController OpenControllerImpl(string deviceID, IHidDeviceInformation devInfo) {
      VoipVoiceController controller;
      try {
        IHIDDevice device;
        // The first request for a path opens it with count 1, and a second controller on that path
        // reuses the device and raises the count to 2.
        if (!devices.ContainsKey(deviceID)) {
          device = phones.OpenDevice(deviceID);
          devices[deviceID] = device;
          refCounts[deviceID] = 1;
        } else {
          device = devices[deviceID];
          refCounts[deviceID]++;
        }
        controller = new VoipVoiceController(deviceID, devInfo, device);
        controller.Released += controller_Released;
      } catch (Exception ) {
        controller = null;
      }
      return controller;
    }

    void controller_Released(object sender, EventArgs e) {
      var ctrl = ((VoipVoiceController)sender);
      ctrl.Released -= controller_Released;
      // HidDevicePath holds the deviceID used as the key. With a count of 2, one release leaves 1
      // and the device open; the next release reaches 0, removes both entries and releases the COM
      // object.
      refCounts[ctrl.HidDevicePath]--;
      if (refCounts[ctrl.HidDevicePath] == 0) {
        devices.Remove(ctrl.HidDevicePath);
        refCounts.Remove(ctrl.HidDevicePath);
        if (ctrl.device != null) {
          Marshal.ReleaseComObject(ctrl.device);
        }
      }
    }

    #region IUsbPlugin Members

    public void Initialize() {
      if (instance == null) {
        instance = this;
      }
      devicesSupported = new HidDeviceInformation[] {
        new HidDeviceInformation(vendorId, centriosProductId, 0x0000, true),
        new HidDeviceInformation(vendorId, cyberPhoneProductId, 0x0000, true),
        new HidDeviceInformation(vendorId, model651ProductId, 0x0000, true),
        new HidDeviceInformation(vendorId, model654ProductId, 0x0000, true),
        new HidDeviceInformation(vendorId, 0x0000, 0x0000, true)};

      InitializeImpl();
    }

    public void Shutdown() {
      ShutdownImpl();
    }

    public string Name {
      get { return "VoipVoice Plugin"; }
    }

    public HidDeviceInformation[] SupportedDevices {
      get { return devicesSupported; }
    }

    public IHidController GetController(string path, IHidDeviceInformation devInfo) {
      return OpenControllerImpl(path, devInfo);
    }

    public IHidDevice GetDevice(string path, IHidDeviceInformation device) {
      // No device objects are supplied; only GetController returns anything.
      return null;
    }

    #endregion
  }
}
