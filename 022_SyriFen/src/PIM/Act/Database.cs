/*
 * Represents one Act database. The constructor stores the file, user and password details and at
 * once asks the service provider for a framework object keyed by the name. Logon and LogOff go
 * through the provider and check IsLoggedOn first, so repeated calls do no extra work. Logon
 * catches any exception, logs it and returns false. Setting a host switches Logon to the
 * provider's longer LogOn call.
 */
using System;

namespace SyriFen.PIM.Act
{
    using Common.Logging;

    internal sealed class Database : IDatabase, IDatabaseAdmin
    {
        private string name;
        private string fileName;
        private string userName;
        private string password;
        private readonly string host;
        private readonly object framework;
        private readonly IActServiceProvider service;
        private readonly ILog logger = LogManager.GetLogger<Database>();

        public Database(IActServiceProvider svc, string name, string filepath, string username, string password)
        {
            this.service = svc;
            this.name = name;
            this.fileName = filepath;
            this.userName = username;
            this.password = password;
            // The framework is created from the name given here; the Name setter later leaves it
            // unchanged.
            this.framework = this.service.CreateFramework(this.name);
        }

        /// <summary>
        /// Chains to the first constructor, so the framework already exists before host is
        /// assigned.
        /// </summary>
        public Database(IActServiceProvider svc, string name, string filepath, string username, string password, string host)
            : this(svc, name, filepath, username, password)
        {
            this.host = host;
        }

        #region Properties

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }
        #endregion

        #region IDatabaseAdmin Members

        public bool Logon()
        {
            try
            {
                // LogOn is skipped when the framework is already logged on, so a second Logon call
                // still returns true without reconnecting.
                if (!service.IsLoggedOn(framework))
                {
                    // Without a host the file path comes first in the call; with a host the
                    // argument order changes to user, password, file, host.
                    if (String.IsNullOrEmpty(host))
                    {
                        service.LogOn(framework, fileName, userName, password);
                    }
                    else
                    {
                        service.LogOn(framework, userName, password, fileName, host);
                    }
                }
                return true;
            }
            catch(Exception x)
            {
                // Callers see only false; PIMSource.Startup turns that result into a
                // GeneralFailureException.
                this.logger.Error("Could not log in to Act!", x);
                return false;
            }
        }

        public void LogOff()
        {
            if (service.IsLoggedOn(framework))
                service.LogOff(framework);
        }
        #endregion

        #region IDatabase Members

        public object Framework => this.framework;
        #endregion

        #region IDatabase Members


        /// <summary>
        /// The null check short-circuits, so the provider is not asked about a missing framework.
        /// </summary>
        public bool IsLoggedOn => this.framework != null && this.service.IsLoggedOn(this.framework);

        #endregion

    }//class
}//namespace
