/*
 * Turns callbacks from the USB phone library into button-press events for the HID service, tagging
 * each press with a page for the kind of control and the callback's enum value as the usage.
 * Subscribers to ButtonPressed and Disconnected are invoked with BeginInvoke, so the raising
 * callback returns without waiting for them. A fatal library error marks the controller as not
 * connected and raises Disconnected. Open only does work while Opened is false, so calls after a
 * successful open do nothing until a disconnect clears the flag.
 */
using System;
using Common.Logging;
using SyriFen.HidService;
using USBPhoneLib;

namespace Meltafen.VoipVoicePlugin {
  // the USB pages for the keypad
  partial class VoipVoiceController : IHidController {
    readonly ILog logger = LogManager.GetLogger<VoipVoiceController>();

    /// <summary>
    /// Each press carries one of these pages: keypad digits 1, function keys 2, hook 3 and speaker
    /// 4.
    /// </summary>
    const ushort DTMFPage = 0x0001;
    const ushort FunctionPage = 0x0002;
    const ushort TelephonyPage = 0x0003;
    const ushort SpeakerPage = 0x0004;

    IHidDeviceInformation devInfo;
    string path;

    USBPhoneCommands commands;
    /// <summary>
    /// Opened reports this flag, and OnDisconnected clears it.
    /// </summary>
    bool connected;
    internal IHIDDevice device;
    /// <summary>
    /// The plugin listens to Released to drop this controller's share of the device.
    /// </summary>
    internal event EventHandler Released;

    public event HidButtonPressHandler ButtonPressed;
    public event EventHandler Disconnected;

    internal VoipVoiceController(string path, IHidDeviceInformation devInfo, IHIDDevice device) {
      this.path = path;
      this.devInfo = devInfo;
      this.device = device;
    }

    private void OnButtonPressed(HidButtonPressEventArgs args) {
      // Copying the event to a local means a handler removed after the null check cannot cause a
      // null call.
      var bp = ButtonPressed;
      if (bp != null) {
        bp.BeginInvoke(this, args, null, null);
      }
    }

    private void OnDisconnected() {
      // The flag is cleared before notifying, so Opened is already false while Disconnected
      // handlers run.
      connected = false;
      var disconnected = Disconnected;
      if (disconnected != null) {
        disconnected.BeginInvoke(this, EventArgs.Empty, null, null);
      }
    }

    void commands_OnError(PHONE_ERROR enSeverity, int hrErrorCode) {
      // Only EV_ERR_FATAL is acted on; other severities and hrErrorCode are ignored.
      switch (enSeverity) {
        case PHONE_ERROR.EV_ERR_FATAL:
          OnDisconnected();
          break;
      }
    }

    void commands_OnPhoneSpeaker(PHONE_SPKR enSpeakerEvent) {
      // we asume it's down, as we don't care about the up
      OnButtonPressed(new HidButtonPressEventArgs(SpeakerPage, (ushort)enSpeakerEvent));
    }

    void commands_OnPhoneHook(PHONE_HOOK enHookEvent) {
      // we asume it's down, as we don't care about the up
      OnButtonPressed(new HidButtonPressEventArgs(TelephonyPage, (ushort)enHookEvent));
    }

    void commands_OnPhoneFunc(PHONE_FUNC enFuncEvent, PHONE_BTN_STATE enBtnState) {
      // Releases are dropped, so one physical press yields a single ButtonPressed event.
      if (enBtnState == PHONE_BTN_STATE.BTN_DOWN) {
        OnButtonPressed(new HidButtonPressEventArgs(FunctionPage, (ushort)enFuncEvent));
      }
    }

    void commands_OnPhoneDTMF(PHONE_DTMF enDtmfBtnEvent, PHONE_BTN_STATE enBtnState) {
      if (enBtnState == PHONE_BTN_STATE.BTN_DOWN) {
        OnButtonPressed(new HidButtonPressEventArgs(DTMFPage, (ushort)enDtmfBtnEvent));
      }
    }

    // PUBLIC IHidController methods
    public bool Opened {
      get {
        return connected;
      }
    }

    public IHidDeviceInformation HidDeviceInformation {
      get {
        return devInfo;
      }
    }

    public string HidDevicePath {
      get {
        return path;
      }
    }

    public void Open(bool bEnableReading) {
      // Repeated Open calls leave an open controller as it is.
      if (!Opened) {
        OpenImpl(bEnableReading);
      }
    }


    /// <summary>
    /// Close can only be reached through an IHidController reference.
    /// </summary>
    void IHidController.Close() {
      CloseImpl();
    }

    // make sure that every button can be tracked
    public int InputButtonCount {
      get {
        return 20;
      }
    }
  }
}
