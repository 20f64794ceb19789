/*
 * Handles a sound request given app key, sound key and wave file, returning a bool.
 */
namespace SyriFen.Library.Advisory
{
    public interface ISoundScheme
    {
        bool HandlePlaySound(string appkey, string sndkey, string wavfile);
    }
}
