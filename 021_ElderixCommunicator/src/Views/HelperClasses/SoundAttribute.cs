namespace Elderix.Communicator.Views.HelperClasses
{
    using System;

    /// <summary>
    /// Marks a class that takes part in the application's sound scheme (ISoundScheme), and each
    /// of its events that plays a sound: SoundKey names the sound in the scheme, LabelKey the
    /// localized label shown for it in the sound settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event, AllowMultiple = false)]
    public sealed class SoundAttribute : Attribute
    {
        public SoundAttribute()
        {
        }

        public SoundAttribute(string soundKey, string labelKey)
        {
            this.SoundKey = soundKey;
            this.LabelKey = labelKey;
        }

        public string SoundKey { get; private set; }

        public string LabelKey { get; private set; }
    }
}
