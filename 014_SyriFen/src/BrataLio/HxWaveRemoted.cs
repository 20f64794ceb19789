/*
 * Exposes a wave-module COM object through remoting by implementing IHxWaveX over an IHxWave that
 * ClassFactory creates. Creation, release and every interface call are handed to SoftphoneManager
 * invoke helpers. These call a private Impl method that talks to the COM object, and the values
 * come back as object and are cast to the interface's return types. The wave field is set only by
 * CreateModule during construction, and every Impl method relies on it. If creation fails, the
 * constructor throws. After Dispose, any later call reaches a released COM object.
 */
using System;
using System.Runtime.InteropServices;
using Interop.WAVEAndSoftphoneLib;

namespace SyriFen.BrataLio
{
    class HxWaveRemoted : MarshalByRefObject, IHxWaveX, IDisposable
    {
        #region IHxWaveX Members
        /// <summary>
        /// Returning null gives the remoted object an infinite lease, so the lifetime service does
        /// not disconnect it while clients hold proxies.
        /// </summary>
        override public object InitializeLifetimeService()
        {
            return null;
        }
        readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<HxWaveRemoted>();
        #region "Creation/Delete of a Wave module remotely"
        /// <summary>
        /// This old style COM object needs to be created on the proper thread
        /// </summary>
        /// <param name="type"></param>
        void CreateModule(Type type)
        {
            try
            {
                // Creates the object without a licence key, and the cast requires the created
                // class to implement IHxWave.
                wave = (Interop.WAVEAndSoftphoneLib.IHxWave)ClassFactory.GetObject(type);
                logger.InfoFormat("CreateModule ({0}) successful", type);
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown, so the constructor and its caller still
                // see the failure.
                logger.ErrorFormat("CreateModule ({0} failed: {1}!", type, e);
                throw e;
            }
        }

        public HxWaveRemoted(Type type)
        {
            // Creation takes the same SoftphoneManager route as the later calls and the release.
            SoftphoneManager.InvokeOneParamFunctionRet<Type>(CreateModule, type);
        }

        public void ReleaseModule()
        {
            // Lowers the wrapper's reference count by one; wave itself is not cleared.
            Marshal.ReleaseComObject(wave);        
        }

        public void Dispose()
        {
            SoftphoneManager.InvokeNoParamFunction(ReleaseModule);
        }
        #endregion

        /// <summary>
        /// Set once by CreateModule and dereferenced by every Impl method below.
        /// </summary>
        IHxWave wave;

        #region IHxWaveX Members

        /// <summary>
        /// Each Impl method forwards one call to the COM object unchanged. They are reached only
        /// through the public wrappers further down, which pass them to SoftphoneManager.
        /// </summary>
        int getBufferDiscardsImpl(int deviceType)
        {
            return wave.getBufferDiscards(deviceType);
        }

        string getDeviceNameImpl(int deviceType)
        {
            return wave.getDeviceName(deviceType);
        }

        string[] getDeviceNamesImpl(int deviceType)
        {
            object objects = wave.getDeviceNames(deviceType);
            // A null result from the COM side becomes an empty array, so callers get an array in
            // either case.
            if (objects == null)
            {
                return new string[0];
            }
            string[] names = CollectionToStringArray(objects as IHxVARIANTCollection);
            // The collection is released as soon as its strings have been copied out, instead of
            // waiting for garbage collection.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(objects);
            return names;
        }

        static string[] CollectionToStringArray(IHxVARIANTCollection collection)
        {
            string[] names = new string[collection.Count];
            // The COM collection is indexed from one: with Count 3, items 1, 2 and 3 fill slots 0,
            // 1 and 2.
            for (int i = 0; i < collection.Count; ++i)
            {
                names[i] = ((string)collection[i + 1]).Clone() as string;
            }
            return names;
        }

        int getDeviceVolumeImpl(int deviceType)
        {
            return wave.getDeviceVolume(deviceType);
        }

        int getMuteInputStateImpl()
        {
            return wave.getMuteInputState();
        }

        void initializeImpl(int mode)
        {
            wave.initialize(mode);
        }

        bool isDefaultDeviceImpl(int deviceType)
        {
            return wave.isDefaultDevice(deviceType);
        }

        void muteInputImpl()
        {
            wave.muteInput();
        }

        void pausePlayingToDeviceImpl(int deviceType)
        {
            wave.pausePlayingToDevice(deviceType);
        }

        void pauseRecordingImpl(string filename)
        {
            wave.pauseRecording(filename);
        }

        void playFileToDeviceImpl(int deviceType, string filename, int looping)
        {
            wave.playFileToDevice(deviceType, filename, looping);
        }

        void resumePlayingToDeviceImpl(int deviceType)
        {
            wave.resumePlayingToDevice(deviceType);
        }

        void setDeviceByNameImpl(int deviceType, string name)
        {
            wave.setDeviceByName(deviceType, name);
        }

        void setDeviceVolumeImpl( int deviceType, int percentOfMax)
        {
             wave.setDeviceVolume(deviceType, percentOfMax);
        }

        void shutdownImpl()
        {
             wave.shutdown();
        }

        void startRecordingImpl(string filename)
        {
             wave.startRecording(filename);
        }

        void startVoicePathImpl()
        {
            wave.startVoicePath();
        }

        void stopPlayingToDeviceImpl(int deviceType)
        {
             wave.stopPlayingToDevice(deviceType);
        }

        void stopRecordingImpl(string filename)
        {
             wave.stopRecording(filename);
        }

        void stopVoicePathImpl()
        {
             wave.stopVoicePath();
        }

        void unmuteInputImpl()
        {
             wave.unmuteInput();
        }

        #region IHxWaveX Members

        /// <summary>
        /// Each public member passes its Impl method and arguments to the matching SoftphoneManager
        /// helper and casts the object result. A cast to int or bool needs the helper to return the
        /// boxed value that the Impl method produced.
        /// </summary>
        public int getBufferDiscards(int deviceType)
        {
            return (int)SoftphoneManager.InvokeOneParamFunctionRet<int>(getBufferDiscardsImpl, deviceType);
        }

        public string getDeviceName(int deviceType)
        {
            return (string)SoftphoneManager.InvokeOneParamFunctionRet<int>(getDeviceNameImpl, deviceType);
        }

        public object getDeviceNames(int deviceType)
        {
            // Returns the string array from getDeviceNamesImpl as object, without a cast.
            return SoftphoneManager.InvokeOneParamFunctionRet<int>(getDeviceNamesImpl, deviceType);
        }

        public int getDeviceVolume(int deviceType)
        {
            return (int)SoftphoneManager.InvokeOneParamFunctionRet<int>(getDeviceVolumeImpl, deviceType);
        }

        public int getMuteInputState()
        {
            return (int)SoftphoneManager.InvokeNoParamFunctionRet(getMuteInputStateImpl);
        }

        public void initialize(int mode)
        {
            SoftphoneManager.InvokeOneParamFunction<int>(initializeImpl, mode);
        }

        public bool isDefaultDevice(int deviceType)
        {
            return (bool)SoftphoneManager.InvokeOneParamFunctionRet<int>(isDefaultDeviceImpl, deviceType);
        }

        public void muteInput()
        {
             SoftphoneManager.InvokeNoParamFunction(muteInputImpl);
        }

        public void pausePlayingToDevice(int deviceType)
        {
            SoftphoneManager.InvokeOneParamFunction<int>(pausePlayingToDeviceImpl, deviceType);     
        }

        public void pauseRecording(string filename)
        {
            SoftphoneManager.InvokeOneParamFunction<string>(pauseRecordingImpl, filename);
        }

        public void playFileToDevice(int deviceType, string filename, int looping)
        {
            SoftphoneManager.InvokeThreeParamFunction<int, string, int>(playFileToDeviceImpl, deviceType, filename, looping);
        }

        public void resumePlayingToDevice(int deviceType)
        {
            SoftphoneManager.InvokeOneParamFunction<int>(resumePlayingToDeviceImpl, deviceType);
        }

        public void setDeviceByName(int deviceType, string name)
        {
            SoftphoneManager.InvokeTwoParamFunction<int, string>(setDeviceByNameImpl, deviceType, name);
        }

        public void setDeviceVolume(int deviceType, int percentOfMax)
        {
            SoftphoneManager.InvokeTwoParamFunction<int, int>(setDeviceVolumeImpl, deviceType, percentOfMax);
        }

        public void shutdown()
        {
            SoftphoneManager.InvokeNoParamFunction(shutdownImpl);
        }

        public void startRecording(string filename)
        {
            SoftphoneManager.InvokeOneParamFunction<string>(startRecordingImpl, filename);
        }

        public void startVoicePath()
        {
             SoftphoneManager.InvokeNoParamFunction(startVoicePathImpl);
        }

        public void stopPlayingToDevice(int deviceType)
        {
            SoftphoneManager.InvokeOneParamFunction<int>(stopPlayingToDeviceImpl, deviceType);     
        }

        public void stopRecording(string filename)
        {
            SoftphoneManager.InvokeOneParamFunction<string>(stopRecordingImpl, filename);
        }

        public void stopVoicePath()
        {
            SoftphoneManager.InvokeNoParamFunction(stopVoicePathImpl);
        }

        public void unmuteInput()
        {
            SoftphoneManager.InvokeNoParamFunction(unmuteInputImpl);
        }
        #endregion

        #endregion

        #endregion
    }
}
