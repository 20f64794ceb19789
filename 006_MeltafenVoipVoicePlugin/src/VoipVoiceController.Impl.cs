using System;
using USBPhoneLib;

namespace Meltafen.VoipVoicePlugin {
  partial class VoipVoiceController {
    // Hooks the handset's command events when reading is wanted; an open without reading only
    // marks the controller open (the service opens it that way to read the device information).
    void OpenImpl(bool bEnableReading) {
      if (bEnableReading) {
        commands = (USBPhoneCommands)device.Commands;
        commands.OnPhoneHook += commands_OnPhoneHook;
        commands.OnPhoneDTMF += commands_OnPhoneDTMF;
        commands.OnPhoneFunc += commands_OnPhoneFunc;
        commands.OnPhoneSpeaker += commands_OnPhoneSpeaker;
        commands.OnError += commands_OnError;
      }
      connected = true;
    }

    // Unhooks the events and hands the shared device back: the plug-in's Released handler
    // releases the COM device when its last controller closes.
    void CloseImpl() {
      if (commands != null) {
        commands.OnPhoneHook -= commands_OnPhoneHook;
        commands.OnPhoneDTMF -= commands_OnPhoneDTMF;
        commands.OnPhoneFunc -= commands_OnPhoneFunc;
        commands.OnPhoneSpeaker -= commands_OnPhoneSpeaker;
        commands.OnError -= commands_OnError;
        commands = null;
      }
      connected = false;
      var released = Released;
      if (released != null) {
        released(this, EventArgs.Empty);
      }
    }
  }
}
