/*
 * Checks the registry for the communicator install and sends text commands to a mailslot named
 * after the current user. Each command becomes a "Command:" line plus an optional "Token:" line.
 * SendCommand reports success as a bool and never throws.
 */
using System;
using System.Collections.Generic;
using SyriFen.Library;
using Microsoft.Win32;
using System.Security.Principal;
using System.Diagnostics;

namespace SyriFen.YA3.Services.MailslotClientService {
    static public class MailslotClientTool {
        /// <summary>
        /// The numeric values index dialCmd, so the enum order must match the list order.
        /// </summary>
        public enum Command {
            Dial = 0,
            Hangup
        }
        static private readonly List<string> dialCmd = new List<string>{
           "Command: dial\r\n"         ,
           "Command: hangup\r\n"        
        };
        static private readonly string tokenCmd = "Token: "; 
        static private readonly string endCmd = "\r\n";

        static private string MailslotName {
            get {
                string un = string.Empty;
                var identity = WindowsIdentity.GetCurrent();
                if (identity != null)
                    un = identity.Name;
                un = un.Substring(un.LastIndexOf("\\") + 1);
                // The verbatim literal keeps both backslashes in each "\\" pair.
                return @"SyriFen\\ThirdPartyDialHandler\\" + un + @"\\Local";

            }
        }
        static private string BuildCommand(Command command, string token) {
            if (string.IsNullOrEmpty(token))
                return dialCmd[(int)command];
            // Dial with token "1234" builds "Command: dial\r\nToken: 1234\r\n"; an empty token
            // leaves only the command line.
            return dialCmd[(int)command] + tokenCmd + token + endCmd;
        }
        /// <summary>
        /// Checks the registry to determine if Unified Communicator Advanced is installed on
        /// the system
        /// </summary>
		static public bool IsYAInstalled() {
			
			try {
				// The app counts as installed only if its App Paths entry has a Path value
				// containing the product folder name. A missing key, a missing value or any
				// exception returns false.
				using(RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\uca.exe")) {
					if (key == null) return false;

					string path = key.GetValue("Path") as string;
					if (path == null) return false;

					int loc = path.IndexOf("Unified Communicator Advanced");
					return loc > -1;
				}
			}
			catch (Exception)
			{

			}
			return false;
        }
        /// <summary>
        /// Sends a command to the mailslot
        /// </summary>
        static public bool SendCommand(Command command, string phonename) {
			try {
				// The constructor throws when the mailslot cannot be opened. That exception is
				// caught below, so the method returns false instead of propagating it.
				using(MailslotStreamClient client = new MailslotStreamClient(MailslotName)) {
					if (client.IsCreated) {
						client.Send(BuildCommand(command, phonename));
						client.Close();
						return true;
					}
				}
			}
			catch (Exception e) {
				Debug.WriteLine(e.ToString());
			}
            return false;
        }

    }
}
