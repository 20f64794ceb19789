namespace Elderix.Communicator.Views.HelperClasses
{
    using System;
    using System.IO;
    using System.Media;
    using System.Reflection;

    using Common.Logging;
    using Microsoft.Win32;

    using SyriFen.Library.Advisory;

    /// <summary>
    /// Plays the sounds of the application's sound scheme: every event of a monitored object that
    /// carries a SoundAttribute plays, when raised, the wave file the user chose for its sound
    /// key in the Windows sound settings (HKCU\AppEvents\Schemes\Apps\UCA\key\.Current). An
    /// object that is an ISoundScheme may play the sound itself.
    /// </summary>
    public static class AudibleAlerts
    {
        private const string AppKey = "UCA";

        private static readonly ILog Logger = LogManager.GetLogger(typeof(AudibleAlerts));

        public static void Monitor(object source)
        {
            foreach (var eventInfo in source.GetType().GetEvents(BindingFlags.Instance | BindingFlags.Public))
            {
                var attribute = (SoundAttribute)Attribute.GetCustomAttribute(eventInfo, typeof(SoundAttribute));
                if (attribute == null || eventInfo.EventHandlerType != typeof(EventHandler))
                {
                    continue;
                }

                var soundKey = attribute.SoundKey;
                eventInfo.AddEventHandler(source, new EventHandler((sender, e) => Play(source as ISoundScheme, soundKey)));
            }
        }

        private static void Play(ISoundScheme scheme, string soundKey)
        {
            try
            {
                string waveFile;
                using (var key = Registry.CurrentUser.OpenSubKey(@"AppEvents\Schemes\Apps\" + AppKey + @"\" + soundKey + @"\.Current"))
                {
                    waveFile = key == null ? null : key.GetValue(string.Empty) as string;
                }

                if (scheme != null && scheme.HandlePlaySound(AppKey, soundKey, waveFile))
                {
                    return;
                }

                if (!string.IsNullOrEmpty(waveFile) && File.Exists(waveFile))
                {
                    new SoundPlayer(waveFile).Play();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Playing the sound " + soundKey + " failed.", ex);
            }
        }
    }
}
