/*
 * Declares a minimal sound player that plays a named file with repeat and pause values, and stops
 * it.
 */
namespace SyriFen.BrataLio
{
    public interface ISoundPlayerX
    {
        void play(string filename, int repeat, int pause);
        void stop();
    }    
}
