using System;
using System.Text;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;


namespace PluginProxy
{
    /// <summary>
    /// COM interface for starting calls and collaboration invites in the client.
    /// </summary>
    [Guid("D7D7FC67-4104-4cbc-9129-70742CB1A246")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICommunicationInitiator
    {
        [ComVisible(true)]
        void Dial(string number);

        [ComVisible(true)]
        void InviteToWebCollab(string email);

        [ComVisible(true)]
        void InviteToVideoCollab(string email);

        [ComVisible(true)]
        void InviteToCustomCollab(string email);

        [ComVisible(true)]
        void LaunchYA();

        [ComVisible(true)]
        bool IsYARunning();
    }

    [ProgId("PluginProxy.CommunicationInitiator")]
    [ComVisible(true)]
    [Guid("9DD7B998-9FF4-4629-BC43-53DFBF901E66")]
    public class CommunicationInitiator : ICommunicationInitiator
    {
        /// <summary>
        /// Message IDs carried in COPYDATASTRUCT.dwData. The receiving window tells requests apart
        /// by these values alone.
        /// </summary>
        const int DIALNUMBER = 0;
        const int WEBCOLLAB = 100;
        const int VIDEOCOLLAB = 101;
        const int CUSTOMCOLLAB = 102;

        /// <summary>
        /// Title of the receiving window, which FindWindow looks up on each send.
        /// </summary>
        const string DESTINATION = "8629f55f-a454-443d-b4aa-b9e61dc31a8f";

        private readonly WMCOPYDATA channel;
        
        //The class constructor creates a WMCOPYDATA channel
        public CommunicationInitiator()
        {
            // The title is this instance's own: a window already titled "YA Invisible Window"
            // (029's Listener) or another instance no longer makes Initialize fail, which left
            // every send returning -1.
            channel = new WMCOPYDATA("YA Invisible Window " + Guid.NewGuid().ToString("N"));
            channel.Initialize();
        }

        // Once a released instance is collected, its hidden window is closed and the window
        // thread ends.
        ~CommunicationInitiator()
        {
            channel.Close();
        }

        #region ICommunicationInitiator Members

        [DispId(1)]
        public void Dial(string number)
        {
            // ASCII turns characters outside 0-127 into '?'. A null argument throws
            // ArgumentNullException here, before the channel's null checks are reached.
            byte[] data = Encoding.ASCII.GetBytes(number);
            // The send result is discarded, so a caller cannot tell whether the destination window
            // existed.
            channel.SendMessage(DIALNUMBER, ref data, DESTINATION);
        }

        [DispId(2)]
        public void InviteToWebCollab(string email)
        {
            byte[] data = Encoding.ASCII.GetBytes(email);
            channel.SendMessage(WEBCOLLAB, ref data, DESTINATION);
        }

        [DispId(3)]
        public void InviteToVideoCollab(string email)
        {
            byte[] data = Encoding.ASCII.GetBytes(email);
            channel.SendMessage(VIDEOCOLLAB, ref data, DESTINATION);
        }

        [DispId(4)]
        public void InviteToCustomCollab(string email)
        {
            byte[] data = Encoding.ASCII.GetBytes(email);
            channel.SendMessage(CUSTOMCOLLAB, ref data, DESTINATION);
        }

        [DispId(5)]
        public void LaunchYA()
        {
            string UCAPath;
            // The executable path comes from the App Paths default value. A missing key or empty
            // value means nothing is launched.
            using (RegistryKey ucaKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\uca.exe"))
            {
                if (ucaKey == null)
                {
                    return;
                }

                UCAPath = ucaKey.GetValue("") as string;
            }

            if (!string.IsNullOrEmpty(UCAPath))
            {
                Process.Start(UCAPath);
            }
        }

        [DispId(6)]
        public bool IsYARunning()
        {
            //Check for YA process
            var processes = Process.GetProcessesByName("UCA");
            return processes.Length > 0;
        }

        #endregion
    }
}
