/*
 * Registers a per-user browser context-menu entry whose default value points at resource 201
 * inside DialIE.dll beside the executable, then keeps the process alive with a formless message
 * loop and removes the entry when it ends. A WmCloseListener first claims a hidden window with a
 * fixed title; if such a window already exists, Main returns before touching the registry, so a
 * second instance does nothing. Removal is tied to three triggers: WM_CLOSE sent to that hidden
 * window, session ending and application exit.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace DialIEHelper
{
    static class Program
    {
        static WmCloseListener closeListener;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            closeListener = new WmCloseListener("DialIEHelper");
            // Fails when a window titled "DialIEHelper" already exists, which stops a second
            // instance here.
            if (!closeListener.Initialize())
                return;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (RegistryKey ieMenuExtRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\MenuExt"))
            {
                if (ieMenuExtRegistryKey != null)
                {
                    RegistryKey dialWithRegistryKey = ieMenuExtRegistryKey.CreateSubKey("Dial with MiCollab Client");
                    if (dialWithRegistryKey != null)
                    {
                        dialWithRegistryKey.SetValue("Contexts", 16, RegistryValueKind.DWord);
                        string defaultFileName = CreateDefaultValue();
                        // An empty value name writes the key's default value.
                        dialWithRegistryKey.SetValue(string.Empty, defaultFileName);
                    }
                }
            }
            // These handlers are attached only after the key exists; CloseApplication is raised on
            // the listener's own thread.
            closeListener.CloseApplication += (object sender, EventArgs args) => DeleteKey(@"Software\Microsoft\Internet Explorer\MenuExt");                        
            Microsoft.Win32.SystemEvents.SessionEnding += (object sender, Microsoft.Win32.SessionEndingEventArgs args) => DeleteKey(@"Software\Microsoft\Internet Explorer\MenuExt");
            Application.ApplicationExit += (object sender, EventArgs args) => DeleteKey(@"Software\Microsoft\Internet Explorer\MenuExt");            
            // Runs without a form until Application.Exit, which the listener calls on WM_CLOSE and
            // which also raises ApplicationExit.
            Application.Run();
        }

        private static void DeleteKey(string MenuExt)
        {
            // DeleteSubKey throws when the subkey is already gone, so when several triggers fire,
            // the later calls fail here and are ignored.
            try
            {
                using (RegistryKey ieMenuExtRegistryKey = Registry.CurrentUser.OpenSubKey(MenuExt, true))
                {
                    if (ieMenuExtRegistryKey != null)
                    {
                        ieMenuExtRegistryKey.DeleteSubKey("Dial with MiCollab Client");
                    }
                }
            }
            catch { }
        }

        private static string CreateDefaultValue()
        {
            string defaultFileName = Path.Combine(Application.StartupPath, "DialIE.dll");
            defaultFileName = string.Format(@"res://{0}/201", defaultFileName);
            return defaultFileName;
        }
    }
}
