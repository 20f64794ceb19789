/*
 * Declares the audio service; three delegates carry volume, speaker and microphone change
 * arguments to the matching ISound events. Callers choose and query devices per SoundDevice role
 * and control mute, speaker and volume. They can start and stop the voice path and record to a
 * named file with start, pause and stop. Named sounds play either on a chosen device or without
 * one, and Shutdown and Restart cover the service's lifetime.
 */
using System;

namespace Elderix.Communicator.Models
{
    public delegate void VolumeChangedHandler(object sender, VolumeChangedArgs args);

    public delegate void SpeakerStatusChangedHandler(object sender, SpeakerStatusChangedArgs args);

    public delegate void MicStatusChangedHandler(object sender, MicStatusChangedArgs args);
    public interface ISound
    {
        event VolumeChangedHandler VolumeChanged;
        event SpeakerStatusChangedHandler SpeakerStatusChanged;
        event MicStatusChangedHandler MicStatusChanged;
        event DeviceChangeEventHandler DeviceChanged;

        bool WaveModuleChanging { get; }
        string DefaultDevice { get; }
        string EmptyDeviceName { get; }
        bool Muted { get; set; }
        bool SpeakerOn { get; set; }
        bool VoicePathStarted { get; }
        int SpeakerVolume { get; set; }
        int RealSpeakerVolume { get; }
        bool CanCaptureVoice { get; }

        void StartRecording(string fileName);
        void StopRecording(string fileName);
        void StartVoicePath();
        void StopVoicePath();
        void UnmuteSoftphone();
        void PauseRecording(string fileName);
        TimeSpan GetFileDuration(string fileName);
        /// <summary>
        /// The false default for isPlayOutDevice applies only when called through ISound; a call
        /// through an implementing class uses that class's own default.
        /// </summary>
        void WavePlaySound(SoundDevice soundDevice, string soundName, bool repeat, bool isPlayOutDevice = false);
        void WaveStopPlayingSound(SoundDevice soundDevice);
        void PlaySound(string soundName, bool repeat);
        void StopPlaySound();
        string[] GetDeviceNames(SoundDevice soundDeviceType);
        string GetCurrentDevice(SoundDevice soundDeviceType);
        bool AreAnyDevicesAvailable(SoundDevice soundDeviceType);
        bool IsDeviceAvailable(SoundDevice soundDeviceType, string deviceName);
        bool SetWaveDevice(SoundDevice soundDevice, string deviceName);
        void SetToDefaultDevices();
        void Shutdown();
        void Restart();
        void ConfigureCamera(string name);
    }
}
