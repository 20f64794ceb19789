/*
 * Keeps a wave module's input and output device lists, with each entry built from a device name
 * and linked back to this module. The getters and SetDeviceList return the live list objects, so a
 * refill is seen through every earlier reference, and name sequences are read lazily from the
 * list's contents at iteration time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Elderix.Communicator.Models;

using Elderix;
using DeviceID = System.String;
using Media = Interop.WAVEAndSoftphoneLib;
using Common.Logging;

namespace SyriFen.BrataLio
{
#region WAVEMOD Objects
    public class HxWaveMod
    {
        readonly ILog logger = LogManager.GetLogger<HxWaveMod>();

        public IHxWaveX wave;
        public string name;
        protected List<WaveModDevice> _inputDevs = new List<WaveModDevice>();
        protected List<WaveModDevice> _outputDevs = new List<WaveModDevice>();
        public string defaultOutputDevName;

        public List<WaveModDevice> InputDevList { get { return _inputDevs; } }
        public List<WaveModDevice> OutputDevList { get { return _outputDevs; } }
        /// <summary>
        /// An unsupported type only logs a warning, and the returned empty list is new on each
        /// call, so anything added to it is not kept.
        /// </summary>
        public List<WaveModDevice> GetDeviceList(SoundDevice devType)
        {
            switch (devType)
            {
            case SoundDevice.Input:
                return _inputDevs;
            case SoundDevice.Output:
                return _outputDevs;
            default:
                this.logger.WarnFormat("GetDeviceList: Invalid wave device type: {0}", devType);
                return new List<WaveModDevice>();
            }
        }
        public List<WaveModDevice> SetDeviceList(SoundDevice devType, IEnumerable<string> names)
        {
            List<WaveModDevice> devs;

            switch (devType)
            {
            case SoundDevice.Input:
                devs = _inputDevs;
                break;
            case SoundDevice.Output:
                devs = _outputDevs;
                break;
            default:
                // Thrown before Clear, so an unsupported type leaves both lists unchanged.
                throw new ArgumentException("Attempt to set an unsupported Wave device type.");
            }

            // The list is cleared in place rather than replaced, so existing references see the
            // new devices; a null names argument throws only after this clearing.
            devs.Clear();
            foreach (string n in names)
            {
                devs.Add(new WaveModDevice(this, n));
            }
            return devs;
        }

        public IEnumerable<string> InputDeviceNames { get { return GetDeviceNames(_inputDevs); } }
        public IEnumerable<string> OutputDeviceNames { get { return GetDeviceNames(_outputDevs); } }
        private IEnumerable<string> GetDeviceNames(List<WaveModDevice> devs)
        {
            foreach (WaveModDevice w in devs)
            {
                // Changing the list while this sequence is being iterated makes the List
                // enumerator throw.
                yield return w.ToString();
            }
        }
        #endregion
    }
}
