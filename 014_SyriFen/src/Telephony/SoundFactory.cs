/*
 * Holds the single process-wide sound module and swaps it on request. Configure, under a lock on
 * the SoundFactory type object, creates an instance of a given ISound type by reflection, shuts
 * the old one down, raises SoundInstanceChanged, reapplies device settings through ResetConfig and
 * posts the new device name lists to the UI dispatcher. When nothing is configured, SoundInstance
 * returns NullSoundDevice.Instance instead of null. A static constructor subscribes to application
 * settings changes so later device choices reach whichever module is current.
 */
using System;
using System.Threading;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using SyriFen.BrataLio.Messaging;

namespace SyriFen.Telephony
{
    public static class SoundFactory
    {
        /// <summary>
        /// Ten seconds; if the lock is not obtained by then, Configure logs an error and returns
        /// the current instance unchanged.
        /// </summary>
        private const int LockTimeoutMilliseconds = 10000;

        /// <summary>
        /// Null means no module is configured.
        /// </summary>
        private static ISound instance = null;

        /// <summary>
        /// Runs once before the class is first used, so the settings subscription exists before any
        /// module is configured.
        /// </summary>
        static SoundFactory()
        {
            ApplicationSettings.Default.PropertyChanged += HandleApplicationSettingsPropertyChanged;
        }

        public static event EventHandler SoundInstanceChanged;

        public static ISound SoundInstance
        {
            get
            {
                if (instance == null)
                {
                    return NullSoundDevice.Instance;
                }

                return instance;
            }
        }

        /// <summary>
        /// Cases in order: a null type shuts down and clears any module; unconfigure clears only a
        /// module of exactly that type; the same type already configured is a no-op; a type not
        /// implementing ISound throws InvalidOperationException; otherwise a new module replaces
        /// the old one.
        /// </summary>
        public static ISound Configure(Type softphone, bool unconfigure = false)
        {
            var lockAcquired = false;

            try
            {
                // TryEnter sets lockAcquired only when the lock is taken, so the finally block
                // exits only a lock this call holds.
                Monitor.TryEnter(typeof(SoundFactory), LockTimeoutMilliseconds, ref lockAcquired);

                if (!lockAcquired)
                {
                    LogManager.GetLogger("SoundFactory").Error("Failed to acquire SoundFactory lock. Bad things are likely to happen with the softphone.");
                    return SoundInstance;
                }

                if (softphone == null)
                {
                    if (instance != null)
                    {
                        instance.Shutdown();
                        instance = null;
                    }
                    return SoundInstance;
                }

                if (unconfigure)
                {
                    // Exact type match, so an instance of a derived type is not cleared.
                    if (instance != null && instance.GetType().Equals(softphone))
                    {
                        instance.Shutdown();
                        instance = null;
                    }
                    return SoundInstance;
                }

                if (instance != null && instance.GetType().Equals(softphone))
                {
                    return SoundInstance;
                }

                // Looks the interface up by its full type name string.
                if (softphone.GetInterface(typeof(ISound).ToString()) == null)
                {
                    throw new System.InvalidOperationException("Must configure SoundFactory with an ISound object.");
                }

                // Needs a public parameterless constructor; if the cast yields null, nothing
                // changes and the current instance is returned.
                var newInstance = Activator.CreateInstance(softphone) as ISound;

                if (newInstance != null)
                {
                    // The old module is shut down only after the new one exists, so a failed
                    // creation leaves the old one in place.
                    if (instance != null)
                    {
                        instance.Shutdown();
                    }

                    instance = newInstance;

                    // Handlers run synchronously while the lock is still held.
                    if (SoundInstanceChanged != null)
                    {
                        SoundInstanceChanged(typeof(SoundFactory), EventArgs.Empty);
                    }

                    // ResetConfig reads SoundInstance, which now returns the new module.
                    ResetConfig();
                    
                    // Device names are read on the calling thread; the message is sent later on
                    // the UI thread, so Configure does not wait for it.
                    var msg = new NewSoundDevicesMessage(
                        instance.GetDeviceNames(SoundDevice.Speaker),
                        instance.GetDeviceNames(SoundDevice.Microphone),
                        instance.GetDeviceNames(SoundDevice.Alert));
                    DispatcherHelper.UIDispatcher.BeginInvoke(
                        new Action(() => Messenger.Default.ThreadSafeSend(msg)));
                }

                return SoundInstance;
            }
            finally
            {
                if (lockAcquired)
                {
                    Monitor.Exit(typeof(SoundFactory));
                }
            }
        }

        public static void Restart()
        {
            // Reads through SoundInstance, so with no module configured this restarts
            // NullSoundDevice.Instance.
            var instance = SoundInstance;
            if (instance != null)
            {
                LogManager.GetLogger("SoundFactory").Info("Restarting sound module");
                instance.Restart();
            }
        }

        /// <summary>
        /// Applies the sound configuration to the sound manager.
        /// This method will automatically be called when the sound instance changes.
        /// </summary>
        public static void ResetConfig()
        {
            var settings = ApplicationSettings.Default;
            var wm = SoundInstance;
            if (wm == null || settings == null)
            {
                return;
            }
            // Devices are applied in the order microphone, speaker, alert, camera, each from the
            // current ApplicationSettings.Default value.
            wm.SetWaveDevice(SoundDevice.Microphone, ApplicationSettings.Default.SoundMicrophone);
            wm.SetWaveDevice(SoundDevice.Speaker, ApplicationSettings.Default.SoundSpeaker);
            wm.SetWaveDevice(SoundDevice.Alert, ApplicationSettings.Default.SoundAlert);
            wm.SetWaveDevice(SoundDevice.Camera, ApplicationSettings.Default.SoundCamera);
        }
        
        /// <summary>
        /// Ignores senders that are not IApplicationSettings and any property other than the four
        /// device names, and uses the sender's values rather than ApplicationSettings.Default.
        /// </summary>
        internal static void HandleApplicationSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var settings = sender as IApplicationSettings;
            if (settings == null)
            {
                return;
            }

            // Read once, so the change goes to whichever module is current when the event fires.
            var sound = SoundInstance;
            switch(e.PropertyName)
            {
                case "SoundMicrophone":
                    sound.SetWaveDevice(SoundDevice.Microphone, settings.SoundMicrophone);
                    break;
                case "SoundSpeaker":
                    sound.SetWaveDevice(SoundDevice.Speaker, settings.SoundSpeaker);
                    break;
                case "SoundAlert":
                    sound.SetWaveDevice(SoundDevice.Alert, settings.SoundAlert);
                    break;
                case "SoundCamera":
                    sound.SetWaveDevice(SoundDevice.Camera, settings.SoundCamera);
                    break;
            }
        }
    }
}
