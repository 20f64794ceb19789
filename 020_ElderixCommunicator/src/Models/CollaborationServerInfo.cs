/*
 * Holds connection and capability details for a collaboration server and reports each change
 * through PropertyChanged so bound views can follow. Plain setters store a value and raise an
 * event only when it differs. The ServerVersion setter also runs ParseVersionString, which derives
 * the name-free version string and a parsed Version from it. IsPersonalIDSupported reads that
 * parsed Version, so it means something only after ServerVersion has been assigned.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Communicator.Models
{
    public class CollaborationServerInfo : System.ComponentModel.INotifyPropertyChanged
    {
        #region Members

        private Version clientVersion;
        private IList<string> departmentCodes;
        private string externalHostName;
        private int externalPort;
        private string hostName;
        private bool isDepartmentCodeRequired;
        private bool isProjectCodeRequired;
        private IList<string> projectCodes;
        private int port;
        private string serverVersion;
        private string serverVersionNoName;
        /// <summary>
        /// Filled by ParseVersionString from the text after the last space and before the first
        /// '-'; null when that text is not a valid Version.
        /// </summary>
        private Version serverVersionNumber;

        #endregion

        #region Constructors

        public CollaborationServerInfo()
        {
        }

        #endregion

        #region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public Version ClientVersion
        {
            get
            {
                return this.clientVersion;
            }

            set
            {
                // Version overloads !=, so assigning an equal but distinct Version instance raises
                // no event.
                if (this.clientVersion != value)
                {
                    this.clientVersion = value;
                    this.RaisePropertyChanged("ClientVersion");
                }
            }
        }

        public IList<string> DepartmentCodes
        {
            get
            {
                return this.departmentCodes;
            }

            set
            {
                // Compares list references, so adding to or removing from the current list raises
                // nothing; only assigning a different list instance does.
                if (this.departmentCodes != value)
                {
                    this.departmentCodes = value;
                    this.RaisePropertyChanged("DepartmentCodes");
                }
            }
        }

        public string ExternalHostName
        {
            get
            {
                return this.externalHostName;
            }

            set
            {
                if (this.externalHostName != value)
                {
                    this.externalHostName = value;
                    this.RaisePropertyChanged("ExternalHostName");
                }
            }
        }

        public int ExternalPort
        {
            get
            {
                return this.externalPort;
            }

            set
            {
                if (this.externalPort != value)
                {
                    this.externalPort = value;
                    this.RaisePropertyChanged("ExternalPort");
                }
            }
        }

        public string HostName
        {
            get
            {
                return this.hostName;
            }

            set
            {
                if (this.hostName != value)
                {
                    this.hostName = value;
                    this.RaisePropertyChanged("HostName");
                }
            }
        }

        public bool IsDepartmentCodeRequired
        {
            get
            {
                return this.isDepartmentCodeRequired;
            }

            set
            {
                if (this.isDepartmentCodeRequired != value)
                {
                    this.isDepartmentCodeRequired = value;
                    this.RaisePropertyChanged("IsDepartmentCodeRequired");
                }
            }
        }

        /// <summary>
        /// Gets whether the server supports the use of Personal ID
        /// </summary>
        public bool IsPersonalIDSupported
        {
            get
            {
                // Example: "5.0" parses to Major 5 and gives true, "4.9" gives false, and an
                // unparsable or never-set version leaves serverVersionNumber null and also gives
                // false. No PropertyChanged is raised for this property when ServerVersion
                // changes.
                return this.serverVersionNumber != null && this.serverVersionNumber.Major >= 5;
            }
        }

        public bool IsProjectCodeRequired
        {
            get
            {
                return this.isProjectCodeRequired;
            }

            set
            {
                if (this.isProjectCodeRequired != value)
                {
                    this.isProjectCodeRequired = value;
                    this.RaisePropertyChanged("IsProjectCodeRequired");
                }
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }

            set
            {
                if (this.port != value)
                {
                    this.port = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        public IList<string> ProjectCodes
        {
            get
            {
                return this.projectCodes;
            }

            set
            {
                if (this.projectCodes != value)
                {
                    this.projectCodes = value;
                    this.RaisePropertyChanged("ProjectCodes");
                }
            }
        }

        public string ServerVersion
        {
            get
            {
                return this.serverVersion;
            }

            set
            {
                if (this.serverVersion != value)
                {
                    this.serverVersion = value;

                    // Runs before the event so handlers that read ServerVersionNoName or
                    // IsPersonalIDSupported see values derived from the new string.
                    this.ParseVersionString();

                    this.RaisePropertyChanged("ServerVersion");
                }
            }
        }

        /// <summary>
        /// Gets the server version string with the name of the server stripped off
        /// </summary>
        public string ServerVersionNoName
        {
            get
            {
                return this.serverVersionNoName;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises a property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot leave a null to invoke.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Parses the server version string to determine what information is valid
        /// </summary>
        protected void ParseVersionString()
        {
            // A null, empty or whitespace version skips all parsing, so serverVersionNoName and
            // serverVersionNumber keep whatever the previous string produced.
            if (!string.IsNullOrWhiteSpace(this.serverVersion))
            {
                // Strip off the server name if we have one
                if (this.serverVersion.Contains(" ") && (this.serverVersion.Length > (this.serverVersion.LastIndexOf(" ") + 1)))
                {
                    // Example: "Server 5.2.1-1234" has its last space at index 6, giving
                    // "5.2.1-1234". A string that ends in a space fails the length check above and
                    // is kept whole.
                    this.serverVersionNoName = this.serverVersion.Substring(this.serverVersion.LastIndexOf(" ") + 1);
                }
                else
                {
                    this.serverVersionNoName = this.serverVersion;
                }

                // Strip off the build number, if we have one
                string versionString = this.serverVersionNoName;
                if (this.serverVersionNoName.Contains("-"))
                {
                    // Cuts at the first '-', so "5.2.1-1234" becomes "5.2.1". A string starting
                    // with '-' leaves an empty versionString, which the check below treats as
                    // unparsable.
                    versionString = this.serverVersionNoName.Substring(0, this.serverVersionNoName.IndexOf("-"));
                }

                this.serverVersionNumber = null;
                // Version.TryParse needs two to four dot-separated numbers, so a lone "5" fails
                // and the number stays null.
                if (string.IsNullOrWhiteSpace(versionString) || !Version.TryParse(versionString, out this.serverVersionNumber))
                {
                    this.serverVersionNumber = null;
                }
            }
        }

        #endregion
    }
}
