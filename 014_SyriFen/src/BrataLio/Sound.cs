/*
 * Runs softphone audio for the application through one shared instance. It first restarts a
 * separate softphone manager process and connects to it over IPC. It then builds wave modules: a
 * required local one and, when it can be created, a VDP one. Microphone, speaker, ring, voice-path
 * and recording calls go to whichever module is active, while alert sounds and PlaySound play in
 * process through NAudio outputs. A background thread re-reads the device lists every ten seconds,
 * compares them with the stored ones and raises DeviceChanged. Moving the microphone to another
 * module only records a pending name and raises WaveModuleChanged; the switch happens on the next
 * Restart.
 */
using Elderix.Communicator;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.NativeMethods;
using NAudio.Wave;
using SyriFen.Library;
using SyriFen.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Activation;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace SyriFen.BrataLio
{
    /// <summary>
    /// Only one instance may exist: the constructor throws if the static instance is already set,
    /// and Shutdown clears it. Call and playback state is guarded by syncLock and the device lists
    /// by deviceListsLock; where one method holds both, it takes syncLock first.
    /// </summary>
    public class Sound : ISound
    {
        /// <summary>
        /// Module names. They are compared with HxWaveMod.name and with the module part that
        /// WaveModDevice.UnFormatDeviceString splits out of a stored device string.
        /// </summary>
        public const string LOCAL_WAVE = "Local";
        public const string VDP_WAVE = "VDP";
        /// <summary>
        /// Localized text that stands for "follow the system default". It is compared against whole
        /// device strings and against the device part of formatted strings, and it is returned
        /// whenever no device has been chosen for a type.
        /// </summary>
        public static readonly string DefaultDeviceName = LocalizationHelper.FindString("SoundSystemDefault");
        public static readonly string defaultDeviceNameTag = "SoundSystemDefault";
        public const int DEV_LENGTH_FOR_COMPARISON = 31;
        /// <summary>
        /// Device name meaning "no alert device". GetCurrentDevice returns it while alert playback
        /// is disabled, and GetDevices adds it to the end of every alert list, so an alert list
        /// holding only this entry counts as having no devices.
        /// </summary>
        private const string emptyDeviceName = "rs_none";

        public event DeviceChangeEventHandler DeviceChanged;
       
        /// <summary>
        /// Called from GetDevices on the device watcher thread, so handlers run on that thread
        /// rather than on the UI thread.
        /// </summary>
        protected virtual void OnDeviceChange(DeviceChangeEventArgs args)
        {
            if (this.DeviceChanged != null)
            {
                this.DeviceChanged(args);
            }
        }

        public event EventHandler WaveModuleChanged;

        /// <summary>
        /// Raised when SetWaveDevice records a microphone on another module, and when GetDevices
        /// finds that an active VDP module has no input and no output devices.
        /// </summary>
        protected virtual void OnWaveModuleChanged(EventArgs e)
        {
            if (this.WaveModuleChanged != null)
            {
                this.WaveModuleChanged(this, e);
            }
        }

        /// <summary>
        /// Set at the end of the constructor and cleared by Shutdown; the constructor refuses to
        /// run while it is set.
        /// </summary>
        private static Sound instance = null;
        readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<Sound>();

        /// <summary>
        /// Guards mute, volume, recording, voice-path and replay state. Device-list reads and
        /// writes use the separate deviceListsLock.
        /// </summary>
        readonly LockHelper syncLock = new LockHelper(LockHelper.ID.Sound_SyncLock);
        /// <summary>
        /// Replaced as a whole array and never edited in place. ReCreateWaveModules empties it
        /// while it rebuilds and Shutdown empties it for good. While it is empty, GetDevices
        /// returns at once and waveModule resolves to null.
        /// </summary>
        private HxWaveMod[] waveModules = new HxWaveMod[0];
        /// <summary>
        /// Selects the module that waveModule returns. Only Restart changes it, by adopting a
        /// pending _restartAsWaveModule name.
        /// </summary>
        internal string __activeWaveName = LOCAL_WAVE;
        /// <summary>
        /// A non-empty value is a requested module switch and makes WaveModuleChanging true.
        /// Restart clears it once the modules have been rebuilt.
        /// </summary>
        private string _restartAsWaveModule = String.Empty;

        /// <summary>
        /// Looked up by name on every access, so it reflects the latest rebuild. It is null while
        /// modules are being rebuilt, after Shutdown, or when the active module could not be
        /// created; some callers check for null before using it.
        /// </summary>
        internal HxWaveMod waveModule
        {
            get
            {
                return this.namedWaveModule(this.__activeWaveName);
            }
        }

        /// <summary>
        /// Linear search that returns the first module whose name matches exactly (case-sensitive),
        /// or null.
        /// </summary>
        internal HxWaveMod namedWaveModule(string name)
        {
            foreach (var module in this.waveModules)
            {
                if (module.name.Equals(name))
                {
                    return module;
                }
            }
            return null;
        }

        public bool WaveModuleChanging
        {
            get
            {
                return this._restartAsWaveModule.Length != 0;
            }
        }

        /// <summary>
        /// At most one output per NAudio device number is created, because PlaySoundFileImpl reuses
        /// an existing output with the same DeviceNumber. Shutdown disposes them all.
        /// </summary>
        private List<NAudio.Wave.WaveOutEvent> WavesOut = new List<NAudio.Wave.WaveOutEvent>();

        /// <summary>
        /// Source readers created by CreateInputStream. A play's stopped handler removes and
        /// disposes its own reader, and StopAllSoundsImpl disposes and clears all of them.
        /// </summary>
        private List<WaveStream> readers = new List<WaveStream>();
        readonly LockHelper deviceListsLock = new LockHelper(LockHelper.ID.Sound_DeviceListsLock);

        /// <summary>
        /// NAudio waveOut product names with emptyDeviceName appended. GetDevices rebuilds it under
        /// deviceListsLock on each poll.
        /// </summary>
        String[] alertDevices = new String[0];
        /// <summary>
        /// Last accepted choice per device type. Each value is either DefaultDeviceName or a full
        /// formatted module/device string. A missing key reads as the default through
        /// GetRecentDevice.
        /// </summary>
        Dictionary<SoundDevice, String> _recentDevice = new Dictionary<SoundDevice, string>();

        /// <summary>
        /// Returns the stored choice for the type, or DefaultDeviceName when the type has never
        /// been set or was just removed by SetWaveDevice.
        /// </summary>
        protected string GetRecentDevice (SoundDevice devType)
        {
            String dev;
            if (this._recentDevice.TryGetValue (devType, out dev))
            {
                return dev;
            }
            else
            {
                return Sound.DefaultDeviceName;
            }
        }

        public SoftphoneManager Manager { get { return manager; } }

        /// <summary>
        /// Configure must run first because it restarts the manager process and registers the
        /// client side. Restart then connects to that process and builds the modules. The instance
        /// is recorded only after both succeed, so a failure leaves no singleton behind.
        /// </summary>
        public Sound()
        {
            if (instance != null)
            {
                throw new ApplicationException("Detected more than one BrataLio.Sound instance.");
            }

            Sound.Configure();
            this.Restart();

            SoftphoneManager.Suffix = String.Empty;

            instance = this;
        }

        /// <summary>
        /// The device of the sound that SetWaveDevice should replay after a device change. None
        /// means there is nothing to replay on a specific device.
        /// </summary>
        private SoundDevice playingSoundDevice = SoundDevice.None;

        #region Startup & Shutdown

        /// <summary>
        /// Releases the current modules under deviceListsLock, builds the new ones without the
        /// lock, and publishes them in one assignment at the end. Until then waveModules is empty,
        /// so readers see no modules rather than a partial set. A failure creating or initializing
        /// the local module propagates to the caller. The VDP module is optional unless it is the
        /// active one.
        /// </summary>
        void ReCreateWaveModules(int voiceEffectMode)
        {
            using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "ReCreateWaveModules"))
            {
                if (this.waveModules != null)
                {
                    foreach (HxWaveMod mod in this.waveModules)
                    {
                        manager.ReleaseWaveModule(mod.wave);
                    }
                }
                this.waveModules = new HxWaveMod[0];
            }
            var mods = new List<HxWaveMod>();

            // Require a local device
            var localMod = new HxWaveMod() { name = LOCAL_WAVE, wave = manager.CreateWaveModule() };
            // An exception here leaves waveModules empty, because the published array is only set
            // at the end.
            localMod.wave.initialize(voiceEffectMode);
            mods.Add(localMod);

            // Ignore any others that fail
            var requireVDP = this.__activeWaveName == VDP_WAVE;

            bool logged = false;
            // Trace for an active VDP: the first attempt throws COMException, which logs
            // "continuing to wait" and sets logged. The next attempt succeeds, logs "VDP
            // initialized" and clears requireVDP, which ends the loop.
            do
            {
                try
                {
                    var vdpMod = new HxWaveMod() { name = VDP_WAVE, wave = manager.CreateVDPWaveModule() };
                    vdpMod.wave.initialize(voiceEffectMode);
                    mods.Add(vdpMod);
                    // Success is logged only after a failure was logged, so a normal start stays
                    // quiet.
                    if (logged)
                    {
                        logger.Info("VDP initialized");
                    }
                    requireVDP = false;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // Only the first failure is logged, so a long wait does not flood the log.
                    if (!logged)
                    {
                        String why;
                        if (requireVDP)
                        {
                            why = "Assuming disconnected, continuing to wait.";
                        }
                        else
                        {
                            why = "Assuming no View softphone plug-in.";
                        }
                        logger.InfoFormat("VDP Wave Module failed to initialize. {0}", why);
                        logged = true;
                    }
                }
                if (requireVDP)
                {
                    // Gives up the time slice between attempts without any delay, so the retries
                    // run back to back.
                    Thread.Yield();
                }
            } while (requireVDP);

            using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "ReCreateWaveModules"))
            {
                // VDP, when present, comes after the local module. GetBestModule relies on this
                // order when it scans from the end.
                waveModules = mods.ToArray();
            }
        }

        /// <summary>
        /// Under the static typeLock, waits up to 3000 ms for the running manager process to shut
        /// down. It then restarts the process with a new suffix and registers the client side. The
        /// suffix is the current tick count, so every start gets a different value. For example,
        /// ticks 123456 produce the arguments /s:123456 /f:"&lt;roaming config dir&gt;".
        /// </summary>
        public static void Configure()
        {
            using (TimedLock sync = TimedLock.Lock(typeLock, "Sound.Configure"))
            {
                var processSynchronizer = new ProcessShutdownSynchronizer("UCASoftphoneManager", "UCASoftphoneManager.Shared");
                processSynchronizer.ShutDownAndWait(3000);
                SoftphoneManager.Suffix = DateTime.Now.Ticks.ToString();
                processSynchronizer.RestartServer(
                    SoftphoneManager.GetAppPath(),
                    "/s:" + SoftphoneManager.Suffix + " /f:\"" + ApplicationSettings.Default.RoamingConfigDirectory + "\"");
                SoftphoneManager.RegisterClientSide(true);
            }
        }

        /// <summary>
        /// Guards Configure and the lazy creation in Instance.
        /// </summary>
        readonly private static LockHelper typeLock = new LockHelper(LockHelper.ID.Sound_StaticLock);

        /// <summary>
        /// Creates the instance on first use while holding typeLock, so concurrent first calls do
        /// not build two instances.
        /// </summary>
        internal static ISound Instance
        {
            get
            {
                using (TimedLock sync = TimedLock.Lock(typeLock, "Sound.Instance"))
                {
                    if (instance == null)
                    {
                        instance = new Sound();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// The setter quietly does nothing, with a warning, when the active module has no input
        /// devices. It compares against the module's real mute state (1 means muted), not the
        /// cached flag, and returns without raising MicStatusChanged if nothing would change. The
        /// event is raised after the lock is released. The getter returns only the cached flag.
        /// </summary>
        public bool Muted
        {
            set
            {
                if (!this.AreAnyDevicesAvailable(SoundDevice.Microphone))
                {
                    logger.Warn("No Input Device Available, skipping setting microphone state!!!");
                    return;
                }

                using (TimedLock sync = TimedLock.Lock(this.syncLock, "Muted.Set"))
                {
                    // Example: the module reports 1 and value is true, so the input is already
                    // muted and the method returns without raising the event.
                    if ((waveModule.wave.getMuteInputState() == 1) == value)
                        return;

                    micIsMuted = value;

                    if (micIsMuted)
                        waveModule.wave.muteInput();
                    else
                        waveModule.wave.unmuteInput();
                }
                if (this.MicStatusChanged != null)
                    this.MicStatusChanged(this, new MicStatusChangedArgs(value));
            }
            get
            {
                return this.micIsMuted;
            }
        }

        /// <summary>
        /// Accepts 0 to 100 inclusive. The range check runs after the device check, so with no
        /// speakers even an out-of-range value is ignored without an exception. While the speaker
        /// is off, a new value is neither stored nor applied. The getter returns 0 when no speakers
        /// exist.
        /// </summary>
        public int SpeakerVolume
        {

            set
            {
                if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                    return;

                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("value");

                using (TimedLock sync = TimedLock.Lock(this.syncLock, "SpeakerVolume.Set "))
                {
                    if (speakerVolume == value)
                        return;

                    if (speakerIsOn == false)
                        return;

                    speakerVolume = value;
                    waveModule.wave.setDeviceVolume((int)SoundDevice.Speaker, speakerVolume);
                }
                if (this.VolumeChanged != null)
                    this.VolumeChanged(this, new VolumeChangedArgs(value));
            }
            get
            {
                if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                    return 0;

                return speakerVolume;
            }
        }

        /// <summary>
        /// Reads the volume straight from the active module instead of the cached speakerVolume.
        /// Restart uses it to seed the cache.
        /// </summary>
        public int RealSpeakerVolume
        {
            get
            {
                if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                    return 0;

                return waveModule.wave.getDeviceVolume((int)SoundDevice.Speaker);
            }
        }

        /// <summary>
        /// Muting is done through volume. Turning off saves the module's current volume into
        /// speakerVolume and sets the module to 0; turning on writes the saved value back. Example:
        /// the module is at 60 and speaker is turned off, so speakerVolume becomes 60 and the
        /// module 0. Turning on later restores 60.
        /// </summary>
        public bool SpeakerOn
        {
            get
            {
                if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                    return false;

                return speakerIsOn;
            }
            set
            {
                if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                    return;

                using (TimedLock sync = TimedLock.Lock(this.syncLock, "SpeakerOn.Set"))
                {
                    // While firstTimePlaying is set, an unchanged value is still applied, so the
                    // cached volume is pushed to the module once after Restart.
                    if (speakerIsOn == value &&
                        !this.firstTimePlaying) // first time through, reset volume to tie it to actual state (dirty/hack)
                        return;

                    speakerIsOn = value;
                    if (speakerIsOn == true)
                    {
                        waveModule.wave.setDeviceVolume((int)SoundDevice.Speaker, speakerVolume);
                    }
                    else
                    {
                        speakerVolume = waveModule.wave.getDeviceVolume((int)SoundDevice.Speaker);
                        waveModule.wave.setDeviceVolume((int)SoundDevice.Speaker, 0);
                    }

                }
                if (this.SpeakerStatusChanged != null)
                    this.SpeakerStatusChanged(this, new SpeakerStatusChangedArgs(value));
            }
        }

        public bool VoicePathStarted
        {
            get { return voicePathStarted; }
        }

        /// <summary>
        /// Voice capture is refused only when the VDP module is active; StartRecording throws in
        /// that case.
        /// </summary>
        public bool CanCaptureVoice
        {
            get
            {
                if (this.__activeWaveName == VDP_WAVE)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns without recording, and without an exception, when either microphone or speaker
        /// devices are missing. This check runs before the null check on fileName.
        /// </summary>
        public void StartRecording(string fileName)
        {
            if (!this.AreAnyDevicesAvailable(SoundDevice.Microphone))
                return;
            if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                return;

            if (fileName == null)
                throw new ArgumentNullException("fileName");

            if (!this.CanCaptureVoice)
            {
                throw new ApplicationException("The current device does not support voice capture.");
            }
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "StartRecording"))
            {
                waveModule.wave.startRecording(fileName);
                this.isRecording = true;
            }
        }
        /// <summary>
        /// Only stops if this instance started recording. The finally block clears isRecording even
        /// when the module throws, so a failed stop does not leave the flag stuck.
        /// </summary>
        public void StopRecording(string fileName)
        {
            if (!this.AreAnyDevicesAvailable(SoundDevice.Microphone))
                return;
            if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                return;

            if (fileName == null)
                throw new ArgumentNullException("fileName");

            using (TimedLock sync = TimedLock.Lock(this.syncLock, "StopRecording"))
            {
                if (isRecording)
                {
                    try
                    {
                        waveModule.wave.stopRecording(fileName);
                    }
                    finally
                    {
                        this.isRecording = false;
                    }
                }
            }
        }

        /// <summary>
        /// SetWaveDevice and SetToDefaultDevices also call this to restart the voice path after a
        /// device change.
        /// </summary>
        public void StartVoicePath()
        {
            if (!this.AreAnyDevicesAvailable(SoundDevice.Microphone))
                return;
            if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                return;

            using (TimedLock sync = TimedLock.Lock(this.syncLock, "StartVoicePath"))
            {
                waveModule.wave.startVoicePath();
                this.voicePathStarted = true;
            }
        }

        /// <summary>
        /// The flag is cleared before the null check, so the state reads as stopped even when no
        /// module exists.
        /// </summary>
        public void StopVoicePath()
        {
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "StopVoicePath"))
            {
                this.voicePathStarted = false;
                if (this.waveModule == null)
                    return;

                waveModule.wave.stopVoicePath();
            }
        }

        /// <summary>
        /// Left alone while recording, so speaker and microphone settings do not change in the
        /// middle of a recording.
        /// </summary>
        public void UnmuteSoftphone()
        {
            if (this.isRecording == false)
            {
                this.SpeakerOn = true;
                this.Muted = false;
            }
        }

        /// <summary>
        /// Throws if recording was never started. isRecording stays true, so a later StopRecording
        /// still runs.
        /// </summary>
        public void PauseRecording(string fileName)
        {
            if (!this.AreAnyDevicesAvailable(SoundDevice.Microphone))
                return;
            if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                return;

            if (fileName == null)
                throw new ArgumentNullException("fileName");

            using (TimedLock sync = TimedLock.Lock(this.syncLock, "PauseRecording"))
            {
                if (isRecording == false)
                    throw new ApplicationException("Cannot pause while not recording");

                waveModule.wave.pauseRecording(fileName);
            }
        }

        /// <summary>
        /// Reads the whole file into memory and parses it as WAV. Any failure, such as a missing
        /// file or a non-WAV format, returns TimeSpan.Zero instead of throwing.
        /// </summary>
        public TimeSpan GetFileDuration(string fileName)
        {
            try
            {
                byte[] fileBytes = File.ReadAllBytes(fileName);
                MemoryStream ms = new MemoryStream(fileBytes);
                WaveFileReader wfr = new WaveFileReader(ms);
                return wfr.TotalTime;
            }
            catch (Exception e)
            {
                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Every request is redirected to the Alert device. It throws for a null path, a missing
        /// file, or no alert devices, and returns quietly when alert playback is disabled. The
        /// sound is skipped when speaker and alert resolve to the same hardware and the other of
        /// the two is already playing. isPlayOutDevice plays on the speaker's device, with its
        /// module prefix removed, instead of the alert device.
        /// </summary>
        public void WavePlaySound(SoundDevice soundDevice, string soundFile, bool continuous, bool isPlayOutDevice = false)
        {
            if (soundFile == null)
            {
                throw new ArgumentNullException("soundFile");
            }
            if (!File.Exists(soundFile))
            {
                throw new FileNotFoundException("Unable to find the specified WAV file", soundFile);
            }
            if (soundDevice != SoundDevice.Alert)
            {
                logger.Warn("Unsupported WAV playback on non-Alert device. Using Alert device.");
                soundDevice = SoundDevice.Alert;
            }
            if (!this.AreAnyDevicesAvailable(soundDevice))
            {
                throw new ApplicationException("Output device not available");
            }
            if (soundDevice == SoundDevice.Alert && !alertDeviceEnabled)
            {
                return;
            }

            using (TimedLock sync = TimedLock.Lock(this.syncLock, "WavePlaySound"))
            {
                // Prevent playing UI sound on Default Ring device if it's the same as the Default audio device
                if (
                    (
                        (((this.__activeWaveName == LOCAL_WAVE) && (this.GetCurrentDevice(SoundDevice.Speaker) == this.GetCurrentDevice(SoundDevice.Alert))) ||
                        ((this.GetCurrentDevice(SoundDevice.Speaker) == DefaultDeviceName) && (waveModule != null) && waveModule.wave.isDefaultDevice((int)SoundDevice.Alert)) ||
                        ((this.GetCurrentDevice(SoundDevice.Alert) == DefaultDeviceName) && (waveModule != null) && waveModule.wave.isDefaultDevice((int)SoundDevice.Speaker)))
                    ) &&
                    (
                        (soundDevice == SoundDevice.Speaker && playingSound[(int)SoundDevice.Alert]) ||
                        (soundDevice == SoundDevice.Alert && playingSound[(int)SoundDevice.Speaker])
                    )
                    )
                {
                    return;
                }


                // playingSound is indexed by the enum value, so it only covers SoundDevice values
                // below its length of 4.
                playingSound[(int)soundDevice] = true;
                string deviceName = String.Empty;

                if (!isPlayOutDevice)
                {
                    deviceName = this.GetCurrentDevice(soundDevice);
                }
                else
                {
                    if (!this.AreAnyDevicesAvailable(SoundDevice.Speaker))
                    {
                        throw new ApplicationException("Output device not available in the case of ringback");
                    }
                    string wave;
                    string unformattedDev = String.Empty;
                    // The speaker choice is stored as a formatted module/device string. Only the
                    // bare device name can be matched against NAudio product names.
                    WaveModDevice.UnFormatDeviceString(this.GetCurrentDevice(SoundDevice.Speaker), out wave, out unformattedDev);
                    deviceName = unformattedDev;
                }
                try
                {

                    // Recorded so that SetWaveDevice can replay the same sound after a device
                    // change. The catch below clears it again so a failed sound is not replayed.
                    playingSoundDevice = soundDevice;
                    soundName = soundFile;
                    repeat = continuous;
                    // Plays a sound
                    if (soundDevice == SoundDevice.Ring)
                    {
                        waveModule.wave.playFileToDevice((int)soundDevice, soundFile, continuous ? 1 : 0);
                    }
                    else
                    {
                        PlaySoundFile(soundFile, deviceName, continuous);
                    }
                }
                catch (Exception e)
                {
                    playingSoundDevice = SoundDevice.None;
                    soundName = null;
                    repeat = false;
                    logger.WarnFormat("An error occurred while trying to play the sound {0} - {1}", soundFile, e.Message);
                }
                // The first speaker playback after Restart pushes the cached volume to every
                // output. It also derives speakerIsOn from that volume and clears
                // firstTimePlaying, which stops the SpeakerOn setter from forcing.
                if (this.firstTimePlaying && soundDevice == SoundDevice.Speaker)
                {
                    foreach (var wo in this.WavesOut)
                    {
                        wo.Volume = this.speakerVolume;
                    }

                    this.speakerIsOn = (this.speakerVolume > 0);
                    this.firstTimePlaying = false;
                }
            }
        }

        /// <summary>
        /// Clears the replay state so a later SetWaveDevice does not restart this sound. Ring
        /// sounds are stopped in the module. All other devices stop every in-process output through
        /// the dispatcher, which happens asynchronously.
        /// </summary>
        public void WaveStopPlayingSound(SoundDevice soundDevice)
        {
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "WaveStopPlayingSound"))
            {
                playingSoundDevice = SoundDevice.None;
                soundName = null;
                repeat = false;
                playingSound[(int)soundDevice] = false;


                using (TimedLock deviceListsSync = TimedLock.Lock(this.deviceListsLock, "WaveStopPlayingSound"))
                {
                    // Returning from inside the using block still releases both locks. With alert
                    // disabled nothing is playing on it, so no stop call is made.
                    if (soundDevice == SoundDevice.Alert && !alertDeviceEnabled)
                    {
                        return;
                    }
                }

                if (soundDevice == SoundDevice.Ring && this.waveModule != null)
                {
                    this.waveModule.wave.stopPlayingToDevice((int)soundDevice);
                }
                else
                {
                    StopAllSounds(this.GetCurrentDevice(soundDevice));
                }
            }
        }

        /// <summary>
        /// Plays on the current alert device without setting playingSoundDevice, so SetWaveDevice
        /// replays it through the PlaySound branch. When alert is disabled, GetCurrentDevice
        /// returns emptyDeviceName and PlaySoundFileImpl returns without playing.
        /// </summary>
        public void PlaySound(string soundFile, bool continuous)
        {
            if (soundFile == null)
            {
                throw new ArgumentNullException("soundFile");
            }
            if (!File.Exists(soundFile))
            {
                throw new FileNotFoundException("Unable to find the specified WAV file", soundFile);
            }
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "PlaySound"))
            {
                PlaySoundFileImpl(soundFile, this.GetCurrentDevice(SoundDevice.Alert), continuous);
            }
        }

        /// <summary>
        /// Stops every output synchronously. Each play's stopped handler then disposes its own
        /// reader.
        /// </summary>
        public void StopPlaySound()
        {
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "StopPlaySound"))
            {
                this.soundName = null;
                this.repeat = false;
                // Stops the sounds
                foreach (NAudio.Wave.WaveOutEvent wo in this.WavesOut)
                {
                    wo.Stop();
                }
            }
        }
        #endregion


        /// <summary>
        /// Picks a module for a "default" request. It first takes the module of an explicitly
        /// chosen microphone, then of an explicitly chosen speaker. Failing that, it takes the last
        /// module that has input devices, which is VDP when it exists and has any, and finally the
        /// local module. Example: the microphone is stored with module part "VDP" and that module
        /// exists, so VDP is returned even if the speaker is stored as default.
        /// </summary>
        internal HxWaveMod GetBestModule()
        {
            String recent;
            foreach (var device in new SoundDevice[] { SoundDevice.Microphone, SoundDevice.Speaker })
            {
                if (this._recentDevice.TryGetValue(device, out recent) &&
                    !recent.Equals (DefaultDeviceName))
                {
                    string modName, dev;
                    WaveModDevice.UnFormatDeviceString (recent, out modName, out dev);
                    HxWaveMod mod = this.namedWaveModule(modName);
                    if (mod != null)
                    {
                        return mod;
                    }
                }
            }
            for (int i = this.waveModules.Length - 1; i >= 0; i--)
            {
                var mod = this.waveModules[i];
                if (mod.InputDevList.Count > 0)
                {
                    return mod;
                }
            }
            return this.namedWaveModule(Sound.LOCAL_WAVE);
        }

        /// <summary>
        /// Merges the per-module lists, in module order, for microphone or speaker. Alert returns
        /// the flat alert list and ignores modules. Any other type throws.
        /// </summary>
        public string[] GetDeviceNames(SoundDevice soundDeviceType)
        {
            using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "GetDeviceNames"))
            {
                List<string> devices = new List<string>();
                switch (soundDeviceType)
                {
                    case SoundDevice.Microphone:
                        foreach (var mod in this.waveModules)
                        {
                            devices.AddRange(mod.InputDeviceNames);
                        }
                        break;
                    case SoundDevice.Speaker:
                        foreach (var mod in this.waveModules)
                        {
                            devices.AddRange(mod.OutputDeviceNames);
                        }
                        break;
                    case SoundDevice.Alert:
                        devices.AddRange(this.alertDevices);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("soundDeviceType");
                }
                return devices.ToArray();
            }
        }

        /// <summary>
        /// A disabled alert reports emptyDeviceName before any stored value is read. Microphone,
        /// speaker and alert return the stored choice, which may be DefaultDeviceName. Camera
        /// returns an empty string. Any other type is logged as an error and answered by the active
        /// module.
        /// </summary>
        public string GetCurrentDevice(SoundDevice soundDeviceType)
        {
            using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "GetCurrentDevice"))
            {
                if (soundDeviceType == SoundDevice.Alert && !alertDeviceEnabled)
                {
                    return emptyDeviceName;
                }
            }

            using (TimedLock sync = TimedLock.Lock(this.syncLock, "GetCurrentDevice"))
            {
                switch (soundDeviceType)
                {
                    case SoundDevice.Microphone:
                    case SoundDevice.Speaker:
                    case SoundDevice.Alert:
                        return GetRecentDevice(soundDeviceType);

                    case SoundDevice.Camera: return string.Empty;

                    default:
                        logger.ErrorFormat("GetCurrentDevice - Unknown SoundDevice type: {0}", soundDeviceType);
                        return waveModule != null ? waveModule.wave.getDeviceName((int)soundDeviceType) : string.Empty;
                }
            }
        }
        public string DefaultDevice { get { return Sound.DefaultDeviceName; } }
        public string EmptyDeviceName { get { return Sound.emptyDeviceName; } }


        /// <summary>
        /// An unknown module name yields an empty list for microphone and speaker. Alert ignores
        /// the module name and returns the shared alert list.
        /// </summary>
        public IEnumerable<string> GetDeviceList(SoundDevice soundDeviceType, string moduleName)
        {
            HxWaveMod wave = this.namedWaveModule(moduleName);

            switch (soundDeviceType)
            {
                case SoundDevice.Microphone:
                    if (wave != null)
                    {
                        return wave.InputDeviceNames;
                    }
                    break;

                case SoundDevice.Speaker:
                    if (wave != null)
                    {
                        return wave.OutputDeviceNames;
                    }
                    break;

                case SoundDevice.Alert:
                    return this.alertDevices;

                default:
                    break;
            }
            return new List<String>();
        }

        /// <summary>
        /// Checks only the active module. Alert needs more than one entry because emptyDeviceName
        /// is always in the list. Camera is always unavailable. Any other type, including Ring,
        /// counts as available.
        /// </summary>
        public bool AreAnyDevicesAvailable(SoundDevice soundDeviceType)
        {
            using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "AreAnyDevicesAvailable"))
            {
                switch (soundDeviceType)
                {
                    case SoundDevice.Microphone:
                    case SoundDevice.Speaker:
                        if (waveModule == null)
                        {
                            return false;
                        }
                        var lst = waveModule.GetDeviceList(soundDeviceType);
                        return lst != null && lst.Count > 0;

                    case SoundDevice.Alert:
                        return this.alertDevices != null && this.alertDevices.Length > 1;

                    case SoundDevice.Camera: return false;

                    default:
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits the string into its module and device parts. A default device is available when
        /// that module has at least one device of the type. Any other device must match a listed
        /// entry exactly, as a full formatted string. Example: a default request for a module with
        /// no microphones returns false, and so does an unknown module name.
        /// </summary>
        public bool IsDeviceAvailable(SoundDevice soundDeviceType, String deviceString)
        {
            if (deviceString == null)
            {
                throw new ArgumentNullException("deviceName");
            }
            String wave;
            String deviceName;
            WaveModDevice.UnFormatDeviceString(deviceString, out wave, out deviceName);

            using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "IsDeviceAvailable"))
            {
                var availDevs = this.GetDeviceList(soundDeviceType, wave);
                if (deviceName.Equals (DefaultDeviceName))
                {
                    foreach (var dev in availDevs)
                    {
                        return true;
                    }
                }
                else
                {
                    foreach (var dev in availDevs)
                    {
                        if (deviceString.Equals (dev))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the choice was accepted, ignored during a pending switch, or handled
        /// by disabling alert playback. It returns false for Camera, or when an unavailable device
        /// has no substitute. Null or empty means default, and default is tied to GetBestModule's
        /// module. A microphone on another module starts a module switch instead of being applied.
        /// After a choice is applied, the voice path and any remembered sound are restarted on the
        /// new devices.
        /// </summary>
        public bool SetWaveDevice(SoundDevice soundDevice, string deviceString)
        {
            logger.InfoFormat("Request to set {0} to '{1}'", soundDevice, deviceString);

            if (this.WaveModuleChanging)
            {
                this.logger.Info("Ignoring request due to wave module restart.");
                return true;
            }

            // A named alert device is accepted only if it is in the current alert list. An unknown
            // name disables alert playback. Both an unknown name and emptyDeviceName return here
            // without storing a choice.
            if (soundDevice == SoundDevice.Alert &&
                !DefaultDeviceName.Equals(deviceString))
            {
                bool disable = true;
                if (!emptyDeviceName.Equals(deviceString))
                {
                    using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "SetWaveDevice.1"))
                    {
                        foreach (var alert in alertDevices)
                        {
                            if (alert.Equals(deviceString))
                            {
                                disable = false;
                                break;
                            }
                        }
                    }
                    if (disable)
                    {
                        alertDeviceEnabled = false;
                    }
                }
                if (disable)
                {
                    logger.InfoFormat("Setting {0} to {1}", soundDevice, emptyDeviceName);
                    return true;
                }
            }

            if (soundDevice == SoundDevice.Camera)
            {
                return false;
            }

            if (deviceString == null || deviceString == string.Empty)
            {
                deviceString = DefaultDeviceName;
            }
            // Removed first so that GetBestModule ignores the old choice for this type when it
            // resolves a default request.
            this._recentDevice.Remove(soundDevice);

            if (deviceString.Equals(DefaultDeviceName))
            {
                var bestMod = this.GetBestModule();
                if (bestMod != null)
                {
                    deviceString = WaveModDevice.FormatDeviceString(bestMod.name, deviceString);
                }
            }

            // Substitutes the first device of the pending module, or of the active one if no
            // switch is pending. Example: the headset was unplugged and the local module lists
            // "Local/Speakers" first, so that device is used and a warning is logged. An empty
            // list leaves the string unchanged and returns false.
            if (!IsDeviceAvailable(soundDevice, deviceString))
            {
                string wasDevice = deviceString;
                String waveName = String.IsNullOrEmpty(this._restartAsWaveModule)?this.__activeWaveName : this._restartAsWaveModule;
                foreach (var name in this.GetDeviceList(soundDevice, waveName))
                {
                    deviceString = name;
                    logger.WarnFormat("Device '{0}' was not available, selecting '{1}'", wasDevice, deviceString);
                    break;
                }
                if (deviceString.Equals (wasDevice))
                {
                    logger.ErrorFormat("Unable to substitute for unavailable device '{0}'", deviceString);
                    return false;
                }
            }

            string service;
            string device;
            WaveModDevice.UnFormatDeviceString(deviceString, out service, out device);
            // Alert devices are plain NAudio product names without a module part, so the module
            // part is discarded.
            if (soundDevice == SoundDevice.Alert)
            {
                service = string.Empty; // Should not matter for alert device
            }
            else if (string.IsNullOrEmpty(service))
            {
                logger.Error("Mysteriously missing sound module. Assuming local...");
                service = Sound.LOCAL_WAVE;
            }
            logger.InfoFormat("Setting {0} to '{1}' ({2})", soundDevice, device, service);

            using (TimedLock sync = TimedLock.Lock(this.syncLock, "SetWaveDevice"))
            {
                // A default device is stored only as DefaultDeviceName, not as a formatted string,
                // so it keeps following the system default.
                _recentDevice[soundDevice] = (device.Equals(DefaultDeviceName)) ? DefaultDeviceName : deviceString;

                if (soundDevice == SoundDevice.Microphone ||
                    soundDevice == SoundDevice.Speaker)
                {
                    // The device's module differs from the active one and no switch is pending
                    // yet.
                    if (waveModule != null && !waveModule.name.Equals(service) &&
                        !this.WaveModuleChanging)
                    {
                        // The microphone decides the module. Example: local is active and a VDP
                        // microphone is chosen, so the pending name becomes "VDP" and
                        // WaveModuleChanged is raised. The check further down then returns true
                        // without applying the device; the next Restart activates VDP.
                        if (soundDevice == SoundDevice.Microphone)
                        {
                            this.logger.InfoFormat("Switching softphone mode from '{0}' to '{1}'", waveModule.name, service);
                            switch (service)
                            {
                                case Sound.LOCAL_WAVE:
                                case Sound.VDP_WAVE:
                                    {
                                        this._restartAsWaveModule = service;
                                        this.OnWaveModuleChanged(EventArgs.Empty);
                                        break;
                                    }

                                default:
                                    throw new ApplicationException("Unknown softphone module" + service);
                            }
                        }
                        else if (soundDevice == SoundDevice.Speaker)
                        {
                            // A speaker cannot be on a different module from the microphone. It is
                            // reset to the active module's default, and that reset is what gets
                            // applied.
                            var wasDevice = this._recentDevice[soundDevice];
                            this._recentDevice[soundDevice] = Sound.DefaultDeviceName;
                            if (waveModule != null)
                            {
                                service = waveModule.name;
                                device = Sound.DefaultDeviceName;
                                deviceString = WaveModDevice.FormatDeviceString(service, device);
                                this.logger.WarnFormat("Device '{0}' conflicts with microphone, selecting '{1}'", wasDevice, deviceString);
                            }
                        }
                    }
                }
                else if (soundDevice == SoundDevice.Alert)
                {
                    // Any accepted alert choice, including the default, re-enables alert playback.
                    using (TimedLock deviceListsSync = TimedLock.Lock(this.deviceListsLock, "SetWaveDevice.3"))
                    {
                        alertDeviceEnabled = true;
                    }
                }

                // With a switch pending, the device is not applied to the current module; the
                // stored choice is kept for after the switch.
                if (this.WaveModuleChanging)
                {
                    return true;
                }

                if (device == DefaultDeviceName)
                {
                    // The module is given the fixed text "System Default" for the default device,
                    // not the localized display string.
                    device = "System Default";
                }
                if (this.waveModule != null)
                {
                    waveModule.wave.setDeviceByName((int)soundDevice, device);
                }

                // Restarts the voice path and replays any remembered sound so they move to the new
                // device.
                if (voicePathStarted)
                {
                    StartVoicePath();
                }
                if ((playingSoundDevice != SoundDevice.None) && (soundName != null))
                {
                    WavePlaySound(playingSoundDevice, soundName, repeat, false);
                }
                else if (soundName != null)
                {
                    PlaySound(soundName, repeat);
                }
                return true;
            }
        }

        /// <summary>
        /// Sets microphone, speaker and alert to default in that order, so the speaker's module
        /// follows the microphone's. Each SetWaveDevice call can already replay the voice path or
        /// sound, and the checks after them replay once more.
        /// </summary>
        public void SetToDefaultDevices()
        {
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "SetToDefaultDevices"))
            {
                SetWaveDevice(SoundDevice.Microphone, DefaultDeviceName);
                SetWaveDevice(SoundDevice.Speaker, DefaultDeviceName);
                SetWaveDevice(SoundDevice.Alert, DefaultDeviceName);

                if (voicePathStarted)
                {
                    StartVoicePath();
                }
                if ((playingSoundDevice != SoundDevice.None) && (soundName != null))
                {
                    WavePlaySound(playingSoundDevice, soundName, repeat, false);
                }
                else if (soundName != null)
                {
                    PlaySound(soundName, repeat);
                }
            }
        }

        /// <summary>
        /// Stops the watcher thread first so it cannot rebuild modules during teardown. It then
        /// waits briefly for recording to end, shuts down and releases each module, and disposes
        /// the outputs. Finally it drops the manager and the singleton, so a later Instance call
        /// creates a new instance.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                if (deviceWatcherThread != null)
                {
                    // The watcher catches the abort and calls ResetAbort. Join waits until it has
                    // ended.
                    deviceWatcherThread.Abort();
                    deviceWatcherThread.Join();
                    deviceWatcherThread = null;
                }
            }
            catch
            {
                logger.Warn("There was a problem shutting down the sound devices thread.");
            }

            // Waits at most 10 × 100 ms = 1 second. The loop only ends early if another thread
            // clears isRecording.
            for (int i = 10; isRecording && i > 0; i--)
            {
                Thread.Sleep(100);
            }

            // Each module is shut down in its own try, so one failure does not keep the others
            // from being released.
            for (int i = 0; i < this.waveModules.Length; i++)
            {
                try
                {
                    waveModules[i].wave.shutdown();
                    this.manager.ReleaseWaveModule(waveModules[i].wave);
                }
                catch (Exception ex)
                {
                    this.logger.Error("There was a problem shutting down the sound module.", ex);
                }
            }
            this.waveModules = new HxWaveMod[0];

            try
            {
                foreach (var wo in this.WavesOut)
                {
                    this.CloseWaveOut(wo);
                }
            }
            catch (Exception ex)
            {
                this.logger.Error("There was a problem shutting down the sound player.", ex);
            }
            this.WavesOut.Clear();

            manager = null;
            instance = null;
        }

        /// <summary>
        /// Connects to the manager process and builds a fresh module set while holding syncLock. A
        /// pending switch becomes the active module, and the manager is told which mode to use.
        /// Device lists are filled without raising events. Any failure is logged, along with
        /// whether the manager process is running, and rethrown as ApplicationException. Cached
        /// mute, volume, recording and playback state is then reset from the new module, and the
        /// device watcher is started.
        /// </summary>
        public void Restart()
        {
            System.Collections.Specialized.NameValueCollection audioSettings =
                ConfigurationManager.GetSection("TelephonyServiceSettings") as System.Collections.Specialized.NameValueCollection;
            string ipcSink = "ipc://" + SoftphoneManager.ChannelName + ".Server";
            object[] attributes = new object[] { new UrlAttribute(ipcSink) };
            logger.DebugFormat("IPC url for connecting to UCASoftphoneManager is: {0}", ipcSink);

            // Connect to SoftphoneManager remote server
            using (TimedLock sync = TimedLock.Lock(this.syncLock, "Restart"))
            {
                try
                {
                    if (WaveModuleChanging)
                    {
                        this.__activeWaveName = _restartAsWaveModule;
                    }
                    voiceEffectMode = (int)EssVocalizerVoiceEffect.EVVE_EFFECT_NONE;
                    soundName = null;
                    if (null != audioSettings &&
                        audioSettings["VoiceEffect"] != null)
                    {
                        // A non-numeric VoiceEffect value throws here and is reported as a failed
                        // wave initialization.
                        voiceEffectMode = Convert.ToInt32(audioSettings["VoiceEffect"]);
                    }

                    // Creates the manager as a client-activated remoting object at the IPC URL, so
                    // calls on it run in the manager process.
                    manager = (SoftphoneManager)Activator.CreateInstance(typeof(SoftphoneManager), null, attributes);

                    switch (__activeWaveName)
                    {
                        case LOCAL_WAVE:
                            {
                                logger.Info("SetLocalSoftphone");
                                manager.SetLocalSoftphone();
                                break;
                            }
                        case VDP_WAVE:
                            {
                                logger.Info("SetVDPSoftphone");
                                manager.SetVDPSoftphone();
                                break;
                            }
                        default:
                            {
                                throw new ApplicationException("Unknown softphone module" + __activeWaveName);
                            }
                    }
                    
                    logger.Info("Creating and initializing wave module...");
                    ReCreateWaveModules(voiceEffectMode);
                    // Cleared only after the modules exist. Until then WaveModuleChanging stays
                    // true and SetWaveDevice ignores requests made during the rebuild.
                    this._restartAsWaveModule = String.Empty;

                    using (TimedLock deviceListsSync = TimedLock.Lock(this.deviceListsLock, "Restart.1"))
                    {
                        // false fills the lists and skips change handling, so startup does not
                        // raise DeviceChanged for every device.
                        GetDevices(false);

                        logger.InfoFormat("Found output devices: {0}", StringArrayToCommaDelimited(this.GetDeviceNames(SoundDevice.Speaker)));
                        logger.InfoFormat("Found input devices: {0}", StringArrayToCommaDelimited(this.GetDeviceNames(SoundDevice.Microphone)));
                        logger.InfoFormat("Found alert devices: {0}", StringArrayToCommaDelimited(this.GetDeviceNames(SoundDevice.Alert)));
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("Error initializing WaveClass");
                    // Check for UCASoftphoneManager.exe and check its dying....
                    Process[] aProcesses = Process.GetProcessesByName("UCASoftphoneManager");
                    if (aProcesses.Length == 0)
                    {
                        logger.Error("UCASoftphoneManager.exe process is not running!");
                    }
                    throw new ApplicationException("Unable to initialize wave object: " + ex.Message, ex);
                }

                // Forces the first SpeakerOn assignment to apply the cached volume, and lets the
                // first speaker playback push that volume to the outputs.
                this.firstTimePlaying = true;
                this.speakerVolume = this.RealSpeakerVolume;
                this.speakerIsOn = this.speakerVolume > 0;
                if (this.waveModule != null)
                {
                    this.micIsMuted = this.waveModule.wave.getMuteInputState() == 1;
                }
                this.isRecording = false;
                // Alert playback starts enabled only if a real alert device exists besides
                // emptyDeviceName.
                this.alertDeviceEnabled = this.AreAnyDevicesAvailable(SoundDevice.Alert);

                this.playingSound = new bool[4];
                for (int i = 0; i < this.playingSound.Length; i++)
                {
                    this.playingSound[i] = false;
                }
                this.voicePathStarted = false;

                // Does nothing when a watcher already exists.
                this.StartDeviceWatcher();
            }
        }

        public void ConfigureCamera(string name)
        {
        }

        public event VolumeChangedHandler VolumeChanged;
        public event SpeakerStatusChangedHandler SpeakerStatusChanged;
        public event MicStatusChangedHandler MicStatusChanged;
        private delegate void PlaySoundFileDelegate(string soundFile, string deviceName, bool loop);

        /// <summary>
        /// A second call logs an error and returns, keeping the existing thread. The thread copies
        /// the UI thread's culture, so it needs a running WPF Application. It is a background
        /// thread, so it does not keep the process alive.
        /// </summary>
        void StartDeviceWatcher()
        {
            if (this.deviceWatcherThread != null)
            {
                this.logger.Error("Attempt to start a second deviceWatchThread! Killing the first.");
                return;
            }
            this.deviceWatcherThread = new Thread(this.CheckDevicesAvailability)
            {
                CurrentCulture = Application.Current.Dispatcher.Thread.CurrentCulture,
                CurrentUICulture = Application.Current.Dispatcher.Thread.CurrentUICulture,
                IsBackground = true,
                Name = "DeviceWatcher"
            };
            this.deviceWatcherThread.Start();
        }


        /// <summary>
        /// Set difference using ordinal string equality, with order and duplicates of the checked
        /// list kept. Example: old {A, B} and new {B, C} give [C] when getAdded is true and [A]
        /// when it is false. Runtime is old count × new count.
        /// </summary>
        private static System.Collections.Generic.List<string> GetDevicesChanged (
            IEnumerable<string> oldDevices,
            IEnumerable<string> newDevices,
            bool getAdded)
        {
            // getAdded = true: getting devices in newDevices that are not in oldDevices
            // getAdded = false: getting devices in oldDevices that are not in newDevices
            IEnumerable<string> devicesToCheck = getAdded ? newDevices : oldDevices;
            IEnumerable<string> devicesToCompare = getAdded ? oldDevices : newDevices;

            System.Collections.Generic.List<string> changed = new System.Collections.Generic.List<string>();

            foreach (String s in devicesToCheck)
            {
                bool foundMatch = false;
                foreach (String t in devicesToCompare)
                {
                    if (s == t)
                    {
                        foundMatch = true;
                        break;
                    }
                }

                if (!foundMatch)
                {
                    changed.Add(s);
                }
            }
            return changed;
        }

        /// <summary>
        /// Turns DefaultDeviceName into the active module's current default output name, which
        /// GetDevices records from the '*' marker. Any other name comes back unchanged. With no
        /// active module the result is an empty string.
        /// </summary>
        private string GetActualPlaybackDevice(string deviceName)
        {
            var wave = this.waveModule;
            if (wave == null)
            {
                return string.Empty;
            }
            if (!deviceName.Equals(DefaultDeviceName))
            {
                return deviceName;
            }
            else
            {
                return wave.defaultOutputDevName;
            }
        }

        /// <summary>
        /// Polls the device lists every 10 seconds. A COMException rebuilds the modules and
        /// reapplies each stored choice in the order alert, microphone, speaker; the microphone can
        /// start a module switch here. Any other exception ends the loop and the thread for good. A
        /// ThreadAbortException from Shutdown is re-raised after the inner catch and reset by the
        /// outer catch, so the thread ends quietly.
        /// </summary>
        private void CheckDevicesAvailability()
        {
            try
            {
                while (true)
                {
                    try
                    {
                        this.GetDevices();                        
                        Thread.Sleep(10000);                        
                    }
                    catch (ThreadAbortException e)
                    {
                        logger.ErrorFormat("Exception:", e);
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        try
                        {
                            //reinitialize state, bug UCA-4506
                            using (TimedLock sync = TimedLock.Lock(this.syncLock, "CheckDevicesAvailability"))
                            {
                                // Runs under syncLock so other callers do not see the module set
                                // rebuilt underneath them.
                                ReCreateWaveModules(voiceEffectMode);
                                string recent;
                                foreach (var device in new SoundDevice[] { SoundDevice.Alert, SoundDevice.Microphone, SoundDevice.Speaker })
                                {
                                    if (this._recentDevice.TryGetValue (device, out recent))
                                    {
                                        this.SetWaveDevice(device, recent);
                                    }
                                }
                            }
                        }
                        catch (System.InvalidCastException invalidCastException)
                        {
                            logger.ErrorFormat("Exception:", invalidCastException);
                        }
                        catch (Exception ex)
                        {
                            logger.Info("Error Checking device availability");
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Info("Error Checking device availability");
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
        }
        
            private Thread deviceWatcherThread;
            private SoftphoneManager manager;
            private String soundName;
            private bool repeat;

            /// <summary>
            /// Reads every module's lists without the lock, then compares and replaces them under
            /// deviceListsLock, and reacts afterwards without the lock. Removals are reported
            /// before additions, each in the order microphone, speaker, alert. Reactions: stop the
            /// voice path if its device is gone, stop sounds that follow a changed system default,
            /// treat a VDP module with no devices as a module change (no DeviceChanged then), and
            /// otherwise raise DeviceChanged.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            private void GetDevices(bool respondToChanges = true)
            {
                if (this.waveModules.Length == 0)
                {
                    logger.Warn("Invalid attempt to get devices with no initialized wave modules");
                    return;
                }

                var devNames = new List<string>[this.waveModules.Length];
                var alertNames = new List<string>[this.waveModules.Length];
                var defaultOutputNames = new string[this.waveModules.Length];

                // The speaker in use as a bare name. When it follows the default, it is formatted
                // with the active module so it can match the prefixed names in
                // removedAlertDevices.
                var recent = this.GetActualPlaybackDevice(GetRecentDevice(SoundDevice.Speaker));
                if (GetRecentDevice(SoundDevice.Speaker).Equals(DefaultDeviceName) && !string.IsNullOrEmpty(recent))
                {
                    recent = WaveModDevice.FormatDeviceString(this.waveModule.name, recent);
                }
                var recentMic = this.GetActualPlaybackDevice(GetRecentDevice(SoundDevice.Microphone));
                // Captured before the lists are replaced, so changes to the system default can be
                // detected after the commit.
                var oldDefaultOut = this.waveModule.defaultOutputDevName;

                for (var i = 0; i < this.waveModules.Length; i++)
                {
                    var mod = this.waveModules[i];
                    var inputNames = devNames[i] = new List<string>();
                    // alertNames holds each module's speaker list; outputNames is a second name
                    // for the same list.
                    var outputNames = alertNames[i] = new List<string>();
                    inputNames.AddRange(mod.wave.getDeviceNames((int)SoundDevice.Microphone) as String[]);
                    outputNames.AddRange(mod.wave.getDeviceNames((int)SoundDevice.Speaker) as String[]);
                    for (int j = 0, m = outputNames.Count; j < m; j++)
                    {
                        // A leading '*' marks the module's default output. Example: "*Speakers" is
                        // stored as "Speakers" and becomes that module's default output name.
                        if (outputNames[j][0] == '*')
                        {
                            defaultOutputNames[i] = outputNames[j] = outputNames[j].Substring(1);
                        }
                    }
                }

                var tempAlertDevices = new List<String>();

                // Check if found alert device exactly (alertDevices only contain non-comm devices)
                for (int drvInx = 0, drvCnt = NAudio.Wave.WaveOut.DeviceCount; drvInx < drvCnt; drvInx++)
                {
                    try
                    {
                        tempAlertDevices.Add(NAudio.Wave.WaveOut.GetCapabilities(drvInx).ProductName);
                    }
                    catch (Exception e)
                    {
                        logger.ErrorFormat("Exception:", e);
                    }

                }

                tempAlertDevices.Add(emptyDeviceName);

                var addedDevices = new List<string>();
                var removedDevices = new List<string>();
                var addedAlertDevices = new List<string>();
                var removedAlertDevices = new List<string>();
                var changedDevices = new List<DeviceChangeArg>();
                // Formats bare names as module/device strings so they compare equal with the
                // stored per-module lists.
                Func<List<string>, HxWaveMod, List<string>> prefixWaveName = (names, wave) =>
                {
                    var formatted = new List<string>();
                    foreach (var name in names)
                    {
                        formatted.Add(WaveModDevice.FormatDeviceString(wave.name, name));
                    }
                    return formatted;
                };
                using (TimedLock sync = TimedLock.Lock(this.deviceListsLock, "GetDevices"))
                {
                    for (var i = 0; i < this.waveModules.Length; i++)
                    {
                        var mod = this.waveModules[i];
                        var micNames = prefixWaveName (devNames[i], mod);
                        var speakerNames = prefixWaveName (alertNames[i], mod);

                        // Compares the stored lists with the freshly formatted ones.
                        addedDevices.AddRange(GetDevicesChanged(mod.InputDeviceNames, micNames, true));
                        removedDevices.AddRange(GetDevicesChanged(mod.InputDeviceNames, micNames, false));
                        addedAlertDevices.AddRange(GetDevicesChanged(mod.OutputDeviceNames, speakerNames, true));
                        removedAlertDevices.AddRange(GetDevicesChanged(mod.OutputDeviceNames, speakerNames, false));
                    }

                    // Get changes for the non-comm real audio devices
                    var addedDevNames = GetDevicesChanged(this.alertDevices, tempAlertDevices.ToArray(), true);
                    var removedDevNames = GetDevicesChanged(this.alertDevices, tempAlertDevices.ToArray(), false);

                    // notification action when there are changes in audio devices
                    foreach (string devName in removedDevices)
                    {
                        changedDevices.Add(new DeviceChangeArg(SoundDevice.Microphone, ChangeType.DeviceRemoved, devName));
                    }
                    foreach (string devName in removedAlertDevices)
                    {
                        changedDevices.Add(new DeviceChangeArg(SoundDevice.Speaker, ChangeType.DeviceRemoved, devName));
                    }
                    foreach (string devName in removedDevNames)
                    {
                        changedDevices.Add(new DeviceChangeArg(SoundDevice.Alert, ChangeType.DeviceRemoved, devName));
                    }
                    foreach (string devName in addedDevices)
                    {
                        changedDevices.Add(new DeviceChangeArg(SoundDevice.Microphone, ChangeType.DeviceAdded, devName));
                    }
                    foreach (string devName in addedAlertDevices)
                    {
                        changedDevices.Add(new DeviceChangeArg(SoundDevice.Speaker, ChangeType.DeviceAdded, devName));
                    }
                    foreach (string devName in addedDevNames)
                    {
                        changedDevices.Add(new DeviceChangeArg(SoundDevice.Alert, ChangeType.DeviceAdded, devName));
                    }

                    // Commits the new lists together with each module's default output name. Until
                    // this point readers still see the previous poll's lists.
                    for (var i = 0; i < this.waveModules.Length; i++)
                    {
                        var mod = this.waveModules[i];
                        mod.SetDeviceList(SoundDevice.Microphone, devNames[i]);
                        mod.SetDeviceList(SoundDevice.Speaker, alertNames[i]);
                        mod.defaultOutputDevName = defaultOutputNames[i];
                    }
                    this.alertDevices = tempAlertDevices.ToArray();
                }

                // At startup, or when nothing changed, no events are raised and nothing is
                // stopped.
                if (!respondToChanges ||
                    changedDevices.Count == 0)
                {
                    return;
                }

                // Stopped only when the exact device in use disappeared. Removing other devices
                // leaves the call alone.
                if ((voicePathStarted == true) &&
                    (removedAlertDevices.Contains(recent) == true || removedDevices.Contains(recentMic) == true))
                {
                    logger.Info("Stopping voicepath due to removed in-use device.");
                    StopVoicePath();
                }

            // An alert that follows the default keeps playing on the old hardware once the system
            // default moves, so all sounds are stopped.
            if (GetRecentDevice(SoundDevice.Alert) == DefaultDeviceName &&
                !string.Equals(this.waveModule.defaultOutputDevName, oldDefaultOut))
            {
                StopAllSounds (this.GetRecentDevice (SoundDevice.Alert));
            }
            // A VDP module that lists no devices at all is taken as a lost connection. It is
            // reported as a module change instead of device changes.
            if (this.waveModule.name.Equals(VDP_WAVE) &&
                this.waveModule.InputDevList.Count == 0 &&
                this.waveModule.OutputDevList.Count == 0)
                {
                    logger.Info("Inferring a lost VMWare View connection...");
                    this.OnWaveModuleChanged(EventArgs.Empty); // same affects
                    return;
                }

                DeviceChangeArg[] devChanges = changedDevices.ToArray();
                this.OnDeviceChange(new DeviceChangeEventArgs(this, devChanges) { });

                // Compares the default output before and after the commit; when it changed, the
                // change is logged and default-following alert sounds are stopped.
                if (!string.Equals(waveModule.defaultOutputDevName, oldDefaultOut))
                {
                    logger.InfoFormat("Playback system default changed from {0} to {1}.", oldDefaultOut, waveModule.defaultOutputDevName);
                    if (GetRecentDevice(SoundDevice.Alert) == DefaultDeviceName)
                    {
                        StopAllSounds(DefaultDeviceName);
                    }
                }
            }
        
       
        
        private bool micIsMuted;
        private bool speakerIsOn;
        private bool isRecording;
        private bool voicePathStarted;
        /// <summary>
        /// The volume to restore when the speaker is turned back on, 0 to 100. SpeakerOn refreshes
        /// it from the module when turning off.
        /// </summary>
        private int speakerVolume;
        private int voiceEffectMode;
        /// <summary>
        /// One flag per SoundDevice value, created with four entries by Restart.
        /// </summary>
        private bool[] playingSound;
        /// <summary>
        /// Set by Restart. While set, the SpeakerOn setter applies the value even when it has not
        /// changed.
        /// </summary>
        private bool firstTimePlaying;
        /// <summary>
        /// Guarded by deviceListsLock. While false, alert requests return emptyDeviceName and alert
        /// playback is skipped.
        /// </summary>
        private bool alertDeviceEnabled;

        #region Audio playback methods

        /// <summary>
        /// The attribute lets the catch below also receive corrupted-state exceptions raised by
        /// native audio code. A NAudio output is chosen in three stages. First, an alert entry
        /// equal to the resolved device whose product name is a prefix of it; if an output on that
        /// device number is already playing, the method returns without playing. Second, any
        /// product name that starts with the resolved name. Third, device 0. Every error is logged
        /// and nothing is thrown.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void PlaySoundFileImpl(string soundFile, string deviceName, bool loop)
        {
            try
            {
                if (string.Equals(deviceName, emptyDeviceName))
                {
                    return;
                }

                string actualDev = GetActualPlaybackDevice(deviceName);
                if (!string.Equals(deviceName, actualDev))
                {
                    logger.InfoFormat("{0} is {1}", deviceName, actualDev);
                }

                int selectedDevNum = -1;
                using (TimedLock sync = TimedLock.Lock(deviceListsLock, "PlaySoundFileImpl"))
                {
                    for (int dev = 0; dev < alertDevices.Length; dev++)
                    {
                        bool found = false;
                        for (int wodev = 0; wodev < NAudio.Wave.WaveOut.DeviceCount; wodev++)
                        {
                            NAudio.Wave.WaveOutCapabilities capabilities = NAudio.Wave.WaveOut.GetCapabilities(wodev);
                            // Product names can be shorter than the full device name, so they are
                            // matched as prefixes. Example: the resolved device "Headset Earphone
                            // X" matches the product name "Headset Earpho".
                            if (string.Equals(actualDev, alertDevices[dev]) &&
                                !string.IsNullOrEmpty(capabilities.ProductName) &&
                                alertDevices[dev].StartsWith(capabilities.ProductName) == true)
                            {
                                // See if the designated device is already playing....
                                foreach (var wo in WavesOut)
                                {
                                    if (wo.PlaybackState == NAudio.Wave.PlaybackState.Playing &&
                                        wo.DeviceNumber == wodev)
                                    {
                                        return;
                                    }
                                }
                                logger.InfoFormat("Selecting {0} to play ringtones for {1}", capabilities.ProductName, deviceName);
                                selectedDevNum = wodev;
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }

                // This loop has no break, so the last matching device number wins when several
                // product names start with the resolved name.
                if (selectedDevNum == -1 && !string.IsNullOrEmpty(actualDev))
                {
                    for (int wodev = 0; wodev < NAudio.Wave.WaveOut.DeviceCount; wodev++)
                    {
                        NAudio.Wave.WaveOutCapabilities capabilities = NAudio.Wave.WaveOut.GetCapabilities(wodev);

                        if (!string.IsNullOrEmpty(capabilities.ProductName) &&
                            capabilities.ProductName.StartsWith(actualDev))
                        {
                            logger.InfoFormat("Selecting {0} to play ringtones for {1}", capabilities.ProductName, deviceName);
                            selectedDevNum = wodev;
                        }
                    }
                }

                //if device not found, play using the first device.
                if (selectedDevNum == -1)
                {
                    logger.Info("Selecting start-up system default to play ringtones for " + deviceName);
                    selectedDevNum = 0;
                }

                soundName = soundFile;
                repeat = loop;


                NAudio.Wave.WaveOutEvent wout = null;
                WaveStream reader = null;
                foreach (var wo in WavesOut)
                {
                    if (wo.DeviceNumber == selectedDevNum)
                    {
                        wout = wo;
                        break;
                    }
                }

                if (wout == null)
                {
                    wout = this.CreateWaveOut(selectedDevNum);
                }
                // Stops any earlier sound on the reused output before it is initialized with the
                // new reader.
                wout.Stop();

                reader = CreateInputStream(soundFile, repeat);
                // Each play disposes only its own reader once its output has stopped. A stop
                // left over from an earlier play on a reused output is ignored.
                var played = readers[readers.Count - 1];
                EventHandler<StoppedEventArgs> stopped = null;
                // The handler closes over this play's reader and output. Its playing check tells a
                // late stop from an earlier play apart from the stop of this one.
                stopped = (s, args) =>
                {
                    if (wout.PlaybackState == NAudio.Wave.PlaybackState.Playing)
                    {
                        return;
                    }
                    wout.PlaybackStopped -= stopped;
                    played.Dispose();
                    readers.Remove(played);
                };
                wout.PlaybackStopped += stopped;
                wout.Init(reader);
                wout.Play();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Error playing audiofile {0}: {1}", soundFile, ex);
            }
        }

        /// <summary>
        /// Disposes every tracked reader, not only the one whose playback stopped, then clears the
        /// list. Errors are logged instead of thrown.
        /// </summary>
        void wout_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            try
            {
                for (int i = 0 ; i <= readers.Count-1 ; i++)
                {
                    readers[i].Dispose();                    
                }
                readers.Clear();
            }            
            catch (Exception ex)
            {
                logger.ErrorFormat("Error in wout_PlaybackStopped: {0}", ex.ToString());
            }
        }
        
        private void PlaySoundFile(string soundFile, string deviceName, bool loop)
        {
            PlaySoundFileImpl(soundFile, deviceName, loop);
        }

        /// <summary>
        /// deviceName is not used: every output is stopped and every tracked reader disposed.
        /// </summary>
        private void StopAllSoundsImpl(string deviceName)
        {
            foreach (var wo in WavesOut)
            {
                wo.Stop();
            }

            foreach (var reader in readers)
            {
                reader.Dispose();
            }

            readers.Clear();
        }

        //Stop all sounds to satisfy various scenarios.
        private void StopAllSounds(string deviceName)
        {
            // Runs on the WPF dispatcher and returns before the sounds have stopped. Failures are
            // only logged.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    StopAllSoundsImpl(deviceName);
                }
                catch (Exception ex)
                {
                    logger.WarnFormat("Unable to stop all sounds for device {0}", deviceName);
                }
            }));
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Example: ["A", "B", "C"] gives "A,B,C", and an empty array gives an empty string.
        /// </summary>
        private string StringArrayToCommaDelimited(string[] stringArray)
        {
            string retVal = string.Empty;
            if (stringArray.Length > 0)
            {
                retVal = stringArray[0] ?? string.Empty;
            }

            for (int i = 1; i < stringArray.Length; i++)
            {
                retVal += "," + stringArray[i] ?? string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Chooses the decoder by extension; the check is case-sensitive, so ".WAV" is rejected.
        /// WAV data that is not PCM is converted to PCM, and non-16-bit samples are converted to 16
        /// bits at the same rate and channel count. MP3 is decoded to PCM. The underlying reader is
        /// added to readers so that playback can dispose it.
        /// </summary>
        private WaveStream CreateInputStream(string fileName, bool loop)
        {
            NAudio.Wave.WaveChannel32 inputStream;
            if (fileName.EndsWith(".wav"))
            {
                WaveStream reader = new WaveFileReader(fileName);
                // Fix for sounds recorded using the Nica COM recorder
                if (reader.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                {
                    reader = WaveFormatConversionStream.CreatePcmStream(reader);
                    reader = new BlockAlignReductionStream(reader);
                }
                if (reader.WaveFormat.BitsPerSample != 16)
                {
                    var outFormat = new NAudio.Wave.WaveFormat(reader.WaveFormat.SampleRate, 16, reader.WaveFormat.Channels);
                    reader = new WaveFormatConversionStream(outFormat, reader);
                }
                readers.Add(reader);
                inputStream = new NAudio.Wave.WaveChannel32(reader);
            }
            else if (fileName.EndsWith(".mp3"))
            {
                var reader = new Mp3FileReader(fileName);
                var pcmStream = WaveFormatConversionStream.CreatePcmStream(reader);
                var blockAlignedStream = new BlockAlignReductionStream(pcmStream);
                inputStream = new NAudio.Wave.WaveChannel32(blockAlignedStream);
                readers.Add(blockAlignedStream);
            }
            else
            {
                throw new InvalidOperationException("Unsupported extension");
            }

            // Make sure nobody will think windows sound recorder is producing silence
            inputStream.PadWithZeroes = false;

            // Metering is set to one notification per tenth of a second: at 44100 Hz that is 4410
            // samples. The loop flag goes into the same stream.
            return new MeteringStream(inputStream, inputStream.WaveFormat.SampleRate/10, loop);
        }

        /// <summary>
        /// The new output is added to WavesOut so later plays on the same device number reuse it.
        /// DesiredLatency is 300 ms. If construction fails, the error is logged and null is
        /// returned.
        /// </summary>
        private NAudio.Wave.WaveOutEvent CreateWaveOut(int deviceid)
        {
            NAudio.Wave.WaveOutEvent wo = null;
            try
            {
                wo = new NAudio.Wave.WaveOutEvent();
                wo.DeviceNumber = deviceid;
                wo.DesiredLatency = 300;
                this.WavesOut.Add(wo);
            }
            catch (Exception ex)
            {
                logger.Error("WaveOut Initalization  {0}", ex);
            }
            
            return wo;

        }

        /// <summary>
        /// Stops before disposing. A null argument is ignored.
        /// </summary>
        private void CloseWaveOut(NAudio.Wave.WaveOutEvent wo)
        {
            if (wo != null)
            {
                wo.Stop();
            }
            if (wo != null)
            {
                wo.Dispose();
                wo = null;
            }
        }

        #endregion
    }
}
