/*
 * Declares an audio device module contract: list, select and query devices by an integer device
 * type, set volume, mute input, play files to a device, record to named files, and start or stop a
 * voice path, with initialize and shutdown around use.
 */
namespace SyriFen.BrataLio
{
    public interface IHxWaveX
    {
        int getBufferDiscards(int deviceType);
        string getDeviceName(int deviceType);
        /// <summary>
        /// Returns object rather than a typed list, so callers must cast to whatever the
        /// implementation supplies.
        /// </summary>
        object getDeviceNames(int deviceType);
        int getDeviceVolume(int deviceType);
        int getMuteInputState();
        void initialize(int mode);
        bool isDefaultDevice(int deviceType);
        void muteInput();
        void pausePlayingToDevice(int deviceType);
        void pauseRecording(string filename);
        void playFileToDevice(int deviceType, string filename, int looping);
        void resumePlayingToDevice(int deviceType);
        void setDeviceByName(int deviceType, string name);
        void setDeviceVolume(int deviceType, int percentOfMax);
        void shutdown();
        void startRecording(string filename);
        void startVoicePath();
        void stopPlayingToDevice(int deviceType);
        void stopRecording(string filename);
        void stopVoicePath();
        void unmuteInput();
    }
}
