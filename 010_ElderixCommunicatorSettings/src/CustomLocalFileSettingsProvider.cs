/*
 * Stores user-scoped application settings in a per-user XML user.config under the roaming
 * application data folder, acting as the SettingsProvider for the settings classes.
 * GetPropertyValues first picks a user subfolder from userFolderName.dat. It then loads the
 * document into SettingsDocument, restoring it from a backup or creating it if needed, and answers
 * each property from it. SetPropertyValues, Reset and Upgrade edit that same in-memory document
 * and write it out through SaveUserSettingsDocument, so a load through GetPropertyValues has to
 * come first. Each setting is a setting element keyed by its name attribute under a userSettings
 * root, with its serialized text or XML inside a value element.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml;
using System.Linq;
using System.Runtime.InteropServices;
using Common.Logging;
using System.Text;

namespace Elderix.Communicator.Settings
{
    public class CustomLocalFileSettingsProvider : SettingsProvider, IApplicationSettingsProvider
    {
        #region Constants

        /// <summary>
        /// CurrentCompanyName and CurrentApplicationName form the roaming and local folder names;
        /// PreviousApplicationName is only the fallback folder that GetPreviousVersionDirectory
        /// searches.
        /// </summary>
        public const string CurrentApplicationName = "UC";
        public const string CurrentCompanyName = "Elderix";
        public const string PreviousApplicationName = "Administration Console";

        /// <summary>
        /// These names define the document layout: &lt;userSettings&gt;&lt;setting
        /// name="X"&gt;&lt;value&gt;...&lt;/value&gt;&lt;/setting&gt;&lt;/userSettings&gt;.
        /// </summary>
        private const string RootNodeName = "userSettings";
        private const string SettingNodeName = "setting";
        private const string ValueNodeName = "value";
        private const string SettingNameAttribute = "name";
        
        #endregion

        #region Data
        private readonly ILog logger = LogManager.GetLogger<CustomLocalFileSettingsProvider>();

        private string applicationConfigUri;
        private string localConfigDirectory;
        private string currentConfigDirectory;
        private string localConfigPath;
        private string companyName;
        private string productName;
        private string productVersion;
        /// <summary>
        /// Set as a side effect of GetPreviousVersionDirectory to the version it chose, or to null
        /// when none was found.
        /// </summary>
        private Version previousVersion;

        private string roamingConfigDirectory;
        private string roamingConfigPath;
        private string machineConfigPath;
        private string userConfigFilename;
        #endregion

        #region Constructors
        public CustomLocalFileSettingsProvider()
        {
            AppDomainSetup ads = AppDomain.CurrentDomain.SetupInformation;
            this.applicationConfigUri = ads.ConfigurationFile;
            // Falls back to this assembly when GetEntryAssembly returns null, as it does when the
            // process was not started from a managed executable.
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            this.productVersion = assembly.GetName().Version.ToString();
            this.companyName = CurrentCompanyName;
            this.productName = CurrentApplicationName;
            this.userConfigFilename = "user.config";

            string dataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            this.roamingConfigDirectory = Path.Combine(dataDirectory, this.companyName);
            this.roamingConfigDirectory = Path.Combine(this.roamingConfigDirectory, this.productName);

            string applicationDataRoot = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            this.localConfigDirectory = Path.Combine(applicationDataRoot, this.companyName);
            this.localConfigDirectory = Path.Combine(this.localConfigDirectory, this.productName);
            this.currentConfigDirectory = Path.Combine(this.roamingConfigDirectory, this.productVersion);
            this.localConfigPath = Path.Combine(this.currentConfigDirectory, this.userConfigFilename);

            this.roamingConfigPath = Path.Combine(this.roamingConfigDirectory, this.userConfigFilename);

            // setup the machine config path
            this.machineConfigPath = Path.Combine(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "Config"), "machine.config");
        }
        #endregion

        #region SettingsProvider Members
        public override string ApplicationName
        {
            get
            {
                return this.productName;
            }

            // The name is fixed by the constants, so values assigned by the settings
            // infrastructure are discarded.
            set
            {
                // ignore
            }
        }

        public override string Name
        {
            get
            {
                return this.ApplicationName;
            }
        }

        internal string UserConfigFilePath
        {
            get
            {
                return Path.Combine(this.roamingConfigDirectory, ApplicationSettings.Default.UserPath, this.userConfigFilename);
            }
        }

        /// <summary>
        /// Holds the loaded document that all read and write methods share; it is null until
        /// GetPropertyValues runs.
        /// </summary>
        private XDocument SettingsDocument { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            // The provider is registered under ApplicationName ("UC") regardless of the name
            // passed in.
            base.Initialize(this.ApplicationName, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            //Read the user folder name from the encoded folder name data to be path safe

            string userFolderName = string.Empty;
            string userNameStoreFilePath = Path.Combine(this.roamingConfigDirectory, "userFolderName.dat");

            // A file whose text contains invalid path characters is deleted and treated as absent,
            // so such characters never reach the path built below.
            if (File.Exists(userNameStoreFilePath))
            {
                userFolderName = File.ReadAllText(userNameStoreFilePath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                if (!string.IsNullOrEmpty(userFolderName) && userFolderName.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                {
                    userFolderName = string.Empty;
                    File.Delete(userNameStoreFilePath);
                    logger.DebugFormat("Deleting the userFolderName.dat at path {0}", userNameStoreFilePath);
                }
            }

            if (string.IsNullOrEmpty(userFolderName))
            {
                logger.DebugFormat("CustomLocalFileSettingsProvider - User directory not found - userFolderName.dat is empty");
            }

            //We will always load the user config file first (if it does not exist the method will create it)
            SettingsDocument = LoadUserSettingsDocument(Path.Combine(this.roamingConfigDirectory, userFolderName, userConfigFilename));

            // Every requested property gets a value object, including ones not found in the
            // document; see GetPropertyValue.
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = GetPropertyValue(property, productVersion);
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            foreach(SettingsPropertyValue propval in collection)
            {
                // Only changed values with serialized data are written, and application-scoped
                // settings are never stored here. A property marked with neither scope, or with
                // both, makes HasSettingScope throw.
                if (propval.IsDirty && propval.SerializedValue != null && !IsApplicationScoped(propval.Property))
                {
                    // Every existing setting element must carry a name attribute, because the
                    // lookup reads it directly.
                    XElement settingElement = this.SettingsDocument.Descendants(SettingNodeName).Where(e => e.Attribute(SettingNameAttribute).Value == propval.Name).FirstOrDefault();
                    if (settingElement == null)
                    {
                        // A setting seen for the first time gets a new element appended under the
                        // userSettings root.
                        settingElement = new XElement(SettingNodeName, new XAttribute(SettingNameAttribute, propval.Name));
                        this.SettingsDocument.Element(RootNodeName).Add(settingElement);
                    }

                    XElement valueElement;
                    try
                    {
                        // Text starting with "<" is treated as an XML fragment and embedded as
                        // real elements, so a value like "<ArrayOfString>..." is stored as nested
                        // markup instead of escaped text; GetPropertyValue later reads it back
                        // with ReadInnerXml.
                        if (((string)propval.SerializedValue).StartsWith("<"))
                        {
                            // save the appropriate elements
                            XDocument doc = XDocument.Parse(propval.SerializedValue as string);
                            valueElement = new XElement(ValueNodeName, doc.Root);
                        }
                        else
                        {
                            valueElement = new XElement(ValueNodeName, propval.SerializedValue);
                        }
                    }
                    catch (Exception)
                    {
                        // Reached when the text only looks like XML and fails to parse, or when
                        // SerializedValue is not a string and the cast throws; the value is then
                        // stored as plain content.
                        valueElement = new XElement(ValueNodeName, propval.SerializedValue);
                    }
                    // ReplaceNodes keeps the name attribute and swaps any previous value element
                    // for the new one.
                    settingElement.ReplaceNodes(valueElement);
                }
            }
            // Saves once after the loop, even when no value was dirty.
            this.SaveUserSettingsDocument();
        }

        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            // not supported by this provider
            throw new NotSupportedException();
        }

        public void Reset(SettingsContext context)
        {
            logger.DebugFormat("Resetting the user settings, clear all");
            // RemoveAll drops the root's children and attributes, so the saved file holds only an
            // empty userSettings element and no setting remains.
            this.SettingsDocument.Root.RemoveAll();
            this.SaveUserSettingsDocument();
        }

        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
            string previousVersionPath = this.GetPreviousVersionDirectory();
            // Without an older version directory, the current settings are left untouched.
            if (string.IsNullOrEmpty(previousVersionPath))
            {
                return;
            }
            logger.DebugFormat("Upgrade Method called ...now going to reset settings ");
            // The current settings are cleared before copying; if the older folder has no
            // user.config, the cleared document is not saved here.
            this.SettingsDocument.Root.RemoveAll();

            // attempt to upgrade from a previous version

            string previousUserConfig = Path.Combine(previousVersionPath, userConfigFilename);
            if (File.Exists(previousUserConfig))
            {
                // Replaces the in-memory document with the older file and saves it to the current
                // user path, carrying every stored setting forward unchanged.
                this.SettingsDocument = LoadUserSettingsDocument(previousUserConfig);
                this.SaveUserSettingsDocument();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A missing file triggers a restore attempt from the backup; if no backup exists, a fresh
        /// empty document is used, and it stays off disk until a save. An existing or restored file
        /// is loaded. If parsing fails, the backup is copied over it again and reloaded, and if
        /// that fails too, an empty document is returned, so the result is never null.
        /// </summary>
        private XDocument LoadUserSettingsDocument(string path)
        {
            XDocument doc = null;

            if(!File.Exists(path))
            {
                logger.DebugFormat("File user.config does not exists at path {0}, attempting to restore ", path);
                if(!this.RestoreUserConfig(path) )
                {
                    doc = this.CreateUserSettingsDocument();
                }
                else
                {
                    try
                    {
                        doc = XDocument.Load(path);
                    }
                    catch (Exception e)
                    {
                        logger.ErrorFormat("Failed to load the restored file ", e);
                    }
                }
            }

            if (doc == null)
            {
                try
                {
                    logger.DebugFormat("Loading the file user.config at path {0}", path);
                    doc = XDocument.Load(path);
                }
                catch (Exception e)
                {
                    logger.ErrorFormat("Exception while reading the user.config : ", e);
                    try
                    {
                        if (!this.RestoreUserConfig(path))
                        {
                            doc = this.CreateUserSettingsDocument();
                        }
                        else
                        {
                            doc = XDocument.Load(path);
                        }
                    }
                    catch
                    {
                        doc = this.CreateUserSettingsDocument();
                    }
                }
            }

            return doc;
        }

        private bool RestoreUserConfig(string userconfigpath)
        {
            logger.DebugFormat("User.config not found at {0}, attempting to restore from userSettingsBeforeUpgrade.config", userconfigpath);
            // The backup sits beside user.config as userSettingsBeforeUpgrade.config; the whole
            // path is lower-cased before the file name is replaced.
            string backupSettingsPath = userconfigpath.ToLower().Replace("user.config", "userSettingsBeforeUpgrade.config");
            if (!File.Exists(backupSettingsPath))
            {
                return false;
            }

            try
            {
                // Overwrites any existing user.config, such as one that failed to parse, with the
                // backup.
                File.Copy(backupSettingsPath, userconfigpath, true);
            }
            catch(Exception e)
            {
                logger.ErrorFormat("Unable to restore the file, copy failed ", e);
                return false;
            }

            return true;
        }

        private XDocument CreateUserSettingsDocument()
        {
            logger.DebugFormat("Creating the new user.config file");
            // The new document holds only the empty root; nothing is written to disk here.
            return new XDocument(new XElement(RootNodeName));
        }

        private void SaveUserSettingsDocument()
        {
            if (!Directory.Exists(this.currentConfigDirectory))
            {
                Directory.CreateDirectory(this.currentConfigDirectory);
            }
            // When UserPath is empty nothing is written, so changes stay only in memory.
            if (!string.IsNullOrEmpty(ApplicationSettings.Default.UserPath))
            {
                string userConfigPath = Path.Combine(this.roamingConfigDirectory, ApplicationSettings.Default.UserPath, userConfigFilename);
                this.SettingsDocument.Save(userConfigPath);
            }
            else
            {
                logger.DebugFormat("Skipped user.config file save as userpath not available");
            }
        }

        
        /// <summary>
        /// Only user-scoped settings are read from the document; for other settings, or when no
        /// matching setting or value element exists, SerializedValue is left unset.
        /// </summary>
        private SettingsPropertyValue GetPropertyValue(SettingsProperty prop, string version)
        {
            SettingsPropertyValue value = new SettingsPropertyValue(prop);

            if (IsUserScoped(prop))
            {
                XElement settingElement = this.SettingsDocument.Descendants(SettingNodeName).Where(e => e.Attribute(SettingNameAttribute).Value == prop.Name).FirstOrDefault();
                if (settingElement != null)
                {
                    XElement valueElement = settingElement.Element(ValueNodeName);
                    if (valueElement != null)
                    {                        
                        XmlReader xReader = valueElement.CreateReader();
                        // read past the wrapping node
                        xReader.MoveToContent();
                        // the content may be XML, so we will need to read it as
                        // the entire contents rather than as an element. 
                        string unwrappedContent = xReader.ReadInnerXml();
                        
                        // The inner XML is the value element's content as markup, for example
                        // "<ArrayOfString>...</ArrayOfString>" for embedded XML or the text itself
                        // for a plain value.
                        value.SerializedValue = unwrappedContent;
                    }
                }
            }
            // Marking the freshly read value as clean keeps SetPropertyValues from writing it back
            // unless it is changed.
            value.IsDirty = false;
            return value;
        }

        private bool IsApplicationScoped(SettingsProperty prop)
        {
            return this.HasSettingScope(prop, typeof(ApplicationScopedSettingAttribute));
        }

        private bool IsUserScoped(SettingsProperty prop)
        {
            return this.HasSettingScope(prop, typeof(UserScopedSettingAttribute));
        }

        /// <summary>
        /// Checks both scope attributes on every call and throws if a property has both or neither.
        /// Otherwise it reports whether attributeType is the scope present: a property with only
        /// UserScopedSettingAttribute gives true for the user type and false for the application
        /// type, and any other type gives false.
        /// </summary>
        private bool HasSettingScope(SettingsProperty prop, Type attributeType)
        {
            bool appScoped = (prop.Attributes[typeof(ApplicationScopedSettingAttribute)] != null);
            bool userScoped = (prop.Attributes[typeof(UserScopedSettingAttribute)] != null);

            if (userScoped)
            {
                if (appScoped)
                    throw new Exception("Can't mark a setting as User and Application-scoped: " + prop.Name);
            }
            if (!userScoped && !appScoped)
            {
                throw new Exception("Must mark a setting as User or Application-scoped: " + prop.Name);
            }

            if (attributeType == typeof(ApplicationScopedSettingAttribute))
                return appScoped;
            if (attributeType == typeof(UserScopedSettingAttribute))
                return userScoped;
            return false;
        }
        #endregion

        #region Local Private Methods

        private string GetPreviousVersionDirectory()
        {
            Version version = new Version(this.productVersion);
            Version previousVersion = null;
            string previousVersionDirectory = null;

            string parentPath;
            if (Directory.Exists(this.localConfigDirectory))
            {
                parentPath = this.localConfigDirectory;
            }
            else
            {
                parentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), this.companyName);
                parentPath = Path.Combine(parentPath, PreviousApplicationName);

                if (!Directory.Exists(parentPath))
                {
                    return null;
                }
            }

            // scan the folder for possible versions
            string[] directories = Directory.GetDirectories(parentPath);
            foreach (string directory in directories)
            {
                Version directoryVersion = null;
                try
                {
                    DirectoryInfo info = new DirectoryInfo(directory);
                    directoryVersion = new Version(info.Name);
                }
                catch (Exception e)
                {
                    logger.ErrorFormat(e.ToString());
                }

                // A folder name that failed to parse leaves directoryVersion null and is skipped.
                if (directoryVersion != null && directoryVersion < version)
                {
                    if (previousVersion == null || directoryVersion > previousVersion)
                    {
                        previousVersion = directoryVersion;
                        previousVersionDirectory = directory;
                    }
                }
            }
            this.previousVersion = previousVersion;
            return previousVersionDirectory;
        }
        #endregion
    }
}
