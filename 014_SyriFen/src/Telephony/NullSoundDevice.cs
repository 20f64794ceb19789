/*
 * Stands in for a real sound system by implementing ISound without touching any hardware. It
 * reports no devices, no voice capture and zero durations or volumes, and it ignores playback,
 * recording and device calls. Muted, SpeakerOn and SpeakerVolume still keep their values in
 * fields, and each setter raises its change event. The event accessors store subscribers with
 * lock-free compare-and-swap loops rather than locks. Callers get the object through the internal
 * Instance property.
 */
namespace SyriFen.Telephony
{
using System;

using Common.Logging;

using Elderix.Communicator.Models;

using SyriFen.Library;

public class NullSoundDevice : ISound
{
    /// <summary>
    /// Holds the one object that Instance hands out; it stays null until Instance is first read.
    /// </summary>
    private static ISound instance;

    private readonly ILog logger = LogManager.GetLogger<NullSoundDevice>();

    private int speakerVolume = 0;

    private bool speakerOn = true;

    /// <summary>
    /// Together with speakerOn and speakerVolume, these give the state seen before any setter runs:
    /// speaker on, microphone muted, volume 0.
    /// </summary>
    private bool muted = true;

    private VolumeChangedHandler volumeChangedHandler;

    private SpeakerStatusChangedHandler speakerStatusChangedHandler;

    private MicStatusChangedHandler micStatusChangedHandler;

    private DeviceChangeEventHandler deviceChangedHandler;

    private EventHandler waveModuleChangedHandler;

    /// <summary>
    /// The constructor is private, so Instance is the only way to obtain the device; each object it
    /// creates writes one log line.
    /// </summary>
    private NullSoundDevice()
    {
        this.logger.Info("Using null sound device");
    }

    internal static ISound Instance
    {
        get
        {
            // The first read creates and caches the object, and every later read returns that same
            // reference.
            if (instance == null)
            {
                instance = new NullSoundDevice();
            }

            return instance;
        }
    }

    public bool WaveModuleChanging
    {
        get { return false; }
    }

    public string DefaultDevice
    {
        // Looks up the localized name on every read; GetCurrentDevice returns this value for any
        // device type.
        get { return LocalizationHelper.FindString("SoundSystemDefault"); }
    }

    public string EmptyDeviceName
    {
        // A fixed literal that, unlike DefaultDevice, does not go through LocalizationHelper.
        get { return "None"; }
    }

    public bool Muted
    {
        get
        {
            return this.muted;
        }

        set
        {
            // The value is stored before the handlers run, so a handler that reads Muted sees the
            // new value; the event fires on every assignment, even when the value does not change.
            this.muted = value;

            // Copying the delegate to a local means a concurrent unsubscribe cannot set the field
            // to null between the null check and the call.
            MicStatusChangedHandler handler = this.micStatusChangedHandler;

            if (handler != null)
            {
                handler(this, new MicStatusChangedArgs(value));
            }
        }
    }

    public bool SpeakerOn
    {
        get
        {
            return this.speakerOn;
        }

        set
        {
            this.speakerOn = value;

            SpeakerStatusChangedHandler handler = this.speakerStatusChangedHandler;

            if (handler != null)
            {
                handler(this, new SpeakerStatusChangedArgs(value));
            }
        }
    }

    public bool VoicePathStarted
    {
        get { return false; }
    }

    public int SpeakerVolume
    {
        get
        {
            return this.speakerVolume;
        }

        set
        {
            // Any int is accepted and kept as is, while RealSpeakerVolume keeps returning 0.
            this.speakerVolume = value;

            VolumeChangedHandler handler = this.volumeChangedHandler;

            if (handler != null)
            {
                handler(this, new VolumeChangedArgs(value));
            }
        }
    }

    public int RealSpeakerVolume
    {
        get { return 0; }
    }

    public bool CanCaptureVoice
    {
        get { return false; }
    }

    /// <summary>
    /// The recording and voice-path members do nothing, and GetFileDuration returns zero for any
    /// file name.
    /// </summary>
    public void StartRecording(string fileName)
    {
    }

    public void StopRecording(string fileName)
    {
    }

    public void StartVoicePath()
    {
    }

    public void StopVoicePath()
    {
    }

    public void UnmuteSoftphone()
    {
    }

    public void PauseRecording(string fileName)
    {
    }

    public TimeSpan GetFileDuration(string fileName)
    {
        return TimeSpan.Zero;
    }

    public void WavePlaySound(SoundDevice soundDevice, string soundName, bool repeat, bool isPlayOutDevice)
    {
    }

    public void WaveStopPlayingSound(SoundDevice soundDevice)
    { 
    }

    public void PlaySound(string soundName, bool repeat)
    {       
    }

    public void StopPlaySound()
    {
    }

    public string[] GetDeviceNames(SoundDevice soundDeviceType)
    {
        // Returns an empty array rather than null, so callers can enumerate the result without a
        // null check.
        return new string[0];
    }

    public string GetCurrentDevice(SoundDevice soundDeviceType)
    {
        return this.DefaultDevice;
    }

    public bool AreAnyDevicesAvailable(SoundDevice soundDeviceType)
    {
        return false;
    }

    public bool IsDeviceAvailable(SoundDevice soundDeviceType, string deviceName)
    {
        return false;
    }
    
    /// <summary>
    /// Returns false for every device and name, so switching devices never reports success.
    /// </summary>
    public bool SetWaveDevice(SoundDevice soundDevice, string deviceName)
    {
        return false;
    }
    
    public void SetToDefaultDevices()
    {
    }
    
    public void Shutdown()
    {
    }
  
    public void Restart()
    {
    }

    public void ConfigureCamera(string name)
    {
    }
    
    public event VolumeChangedHandler VolumeChanged
    {
        add
        {
            // Holds the handler list as it was read, so the swap can tell whether another thread
            // changed the field in the meantime.
            VolumeChangedHandler orig;
            VolumeChangedHandler combined;
            do
            {
                orig = this.volumeChangedHandler;
                combined = (VolumeChangedHandler)Delegate.Combine(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.volumeChangedHandler, combined, orig) != orig);
        }

        remove
        {
            VolumeChangedHandler orig;
            VolumeChangedHandler changed;
            do
            {
                orig = this.volumeChangedHandler;
                // Delegate.Remove returns null when the last handler is removed, so the field goes
                // back to null and the setter's null check skips the call; removing a handler that
                // is not in the list leaves the list unchanged.
                changed = (VolumeChangedHandler)Delegate.Remove(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.volumeChangedHandler, changed, orig) != orig);
        }
    }

    /// <summary>
    /// Uses the same compare-and-swap add and remove loop as VolumeChanged, here for
    /// speakerStatusChangedHandler.
    /// </summary>
    public event SpeakerStatusChangedHandler SpeakerStatusChanged
    {
        add
        {
            SpeakerStatusChangedHandler orig;
            SpeakerStatusChangedHandler combined;
            do
            {
                orig = this.speakerStatusChangedHandler;
                combined = (SpeakerStatusChangedHandler)Delegate.Combine(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.speakerStatusChangedHandler, combined, orig) != orig);
        }

        remove
        {
            SpeakerStatusChangedHandler orig;
            SpeakerStatusChangedHandler changed;
            do
            {
                orig = this.speakerStatusChangedHandler;
                changed = (SpeakerStatusChangedHandler)Delegate.Remove(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.speakerStatusChangedHandler, changed, orig) != orig);
        }
    }
   
    /// <summary>
    /// Uses the same retry loop, here for micStatusChangedHandler, which the Muted setter calls.
    /// </summary>
    public event MicStatusChangedHandler MicStatusChanged
    {
        add
        {
            MicStatusChangedHandler orig;
            MicStatusChangedHandler combined;
            do
            {
                orig = this.micStatusChangedHandler;
                combined = (MicStatusChangedHandler)Delegate.Combine(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.micStatusChangedHandler, combined, orig) != orig);
        }

        remove
        {
            MicStatusChangedHandler orig;
            MicStatusChangedHandler changed;
            do
            {
                orig = this.micStatusChangedHandler;
                changed = (MicStatusChangedHandler)Delegate.Remove(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.micStatusChangedHandler, changed, orig) != orig);
        }
    }
   
    /// <summary>
    /// Uses the same retry loop for deviceChangedHandler; the same holds for
    /// waveModuleChangedHandler below.
    /// </summary>
    public event DeviceChangeEventHandler DeviceChanged
    {
        add
        {
            DeviceChangeEventHandler orig;
            DeviceChangeEventHandler combined;
            do
            {
                orig = this.deviceChangedHandler;
                combined = (DeviceChangeEventHandler)Delegate.Combine(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.deviceChangedHandler, combined, orig) != orig);
        }

        remove
        {
            DeviceChangeEventHandler orig;
            DeviceChangeEventHandler changed;
            do
            {
                orig = this.deviceChangedHandler;
                changed = (DeviceChangeEventHandler)Delegate.Remove(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.deviceChangedHandler, changed, orig) != orig);
        }
    }
   
    public event EventHandler WaveModuleChanged
    {
        add
        {
            EventHandler orig;
            EventHandler combined;
            do
            {
                orig = this.waveModuleChangedHandler;
                combined = (EventHandler)Delegate.Combine(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.waveModuleChangedHandler, combined, orig) != orig);
        }

        remove
        {
            EventHandler orig;
            EventHandler changed;
            do
            {
                orig = this.waveModuleChangedHandler;
                changed = (EventHandler)Delegate.Remove(orig, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.waveModuleChangedHandler, changed, orig) != orig);
        }
    }
}
}
