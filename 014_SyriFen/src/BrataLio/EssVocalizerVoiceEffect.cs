namespace SyriFen.BrataLio
{
    /// <summary>
    /// Voice effect modes passed to the wave module's initialize. The configured
    /// TelephonyServiceSettings "VoiceEffect" value is passed as a number.
    /// </summary>
    public enum EssVocalizerVoiceEffect
    {
        EVVE_EFFECT_NONE = 0
    }
}
