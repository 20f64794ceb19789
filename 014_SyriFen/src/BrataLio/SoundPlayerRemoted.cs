using System.Runtime.InteropServices;

using Interop.WAVEAndSoftphoneLib;

namespace SyriFen.BrataLio
{
    /// <summary>
    /// This is a .Net class to expose the sound player module.
    /// It is necessary for the playing the sound module to run on the STA thread.
    /// </summary>
    public class SoundPlayerRemoted : System.MarshalByRefObject, ISoundPlayerX, System.IDisposable
    {
        #region Private Variables

        /// <summary>
        /// COM sound player. It is created, called and released only through SoftphoneManager's
        /// invoke helpers, so every COM call runs on the thread those helpers use.
        /// </summary>
        private ISoundPlayer playSound;

        #endregion
       
        #region Unmanaged object should implement IDispose pattern

        /// <summary>
        /// Overriding the InitializeLifetimeService method, otherwise the Marshalling interface method is available only 5 minutes as default. After 5 minutes the object will be deleted if it is not used.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // Dispose releases only the COM module. This remoting object stays reachable for the
            // life of its AppDomain.
            return null;
        }

        private void CreateModule()
        {
            playSound = (ISoundPlayer)ClassFactory.GetObject(typeof(SoundPlayer2Class));
        }

        /// <summary>
        /// Creates the sound player module on the STA thread.
        /// </summary>
        public SoundPlayerRemoted()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(this.CreateModule));
        }

        private void ReleaseModule()
        {
            // Skipped when creation produced null, so Dispose before a successful create does
            // nothing.
            if (playSound != null)
            {
                Marshal.ReleaseComObject(playSound);
            }
        }

        /// <summary>
        /// Releases the sound player module on the STA thread. Can be called to release early.
        /// </summary>
        public void Dispose()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(this.ReleaseModule));
        }

        #endregion

        #region Elderix WiaveXX

        /// <summary>
        /// Worker run on the dispatch thread. repeat and pause go to the COM player unchanged.
        /// </summary>
        private void Play(string filename, int repeat, int pause)
        {
            playSound.play(filename, repeat, pause);
        }

        public void play(string filename, int repeat, int pause)
        {
            // Arguments are handed to the helper separately, so the worker receives them on the
            // dispatch thread.
            SoftphoneManager.InvokeThreeParamFunction(new SoftphoneManager.ThreeParamDelegate<string, int, int>(this.Play), filename, repeat, pause);
        }

        private void Stop()
        {
            playSound.stop();
        }

        public void stop()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(this.Stop));
        }        
        #endregion
    }   
}
