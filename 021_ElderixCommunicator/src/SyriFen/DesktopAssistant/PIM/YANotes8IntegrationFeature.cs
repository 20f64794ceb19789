/*
 * Loads an XML file with external resolution disabled, finds one feature element, exposes its id
 * and version attributes, and can overwrite that feature with another instance's values. The
 * one-argument constructor takes the feature child of the root. The two-argument constructor takes
 * the feature with a given id under a site element matching one of two url values. UpdateFeature
 * copies id, version and url from a source instance into this one and saves the document back to
 * this instance's file. Load and query errors are logged and rethrown.
 */
namespace SyriFen.DesktopAssistant.PIM
{
    using System;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// YANotes8IntegrationFeature implementation.  Manages access to the YANotes 
    /// platform.xml and feature.xml files.
    /// </summary>
    internal class YANotes8IntegrationFeature
    {
        #region Attribute names
        /// <summary>
        /// These strings serve both as XPath names for lookups and as names for newly created
        /// nodes.
        /// </summary>
        private const string ID = "id";
        private const string URL = "url";
        private const string VERSION = "version";
        private const string FEATURE = "feature";
        #endregion

        #region Instance variables
        private readonly XmlDocument doc;
        /// <summary>
        /// This field is not readonly because UpdateFeature creates the element when no match was
        /// found. Until then it may be null.
        /// </summary>
        private XmlNode feature;
        private readonly string filename;
        /// <summary>
        /// Only the two-argument constructor sets this. When the feature is absent, UpdateFeature
        /// needs a site to insert the new element under.
        /// </summary>
        private readonly XmlNode site;
        #endregion

        #region YANotes8IntegrationFeature constructors

        /// <summary>
        /// Initializes a new instance of the YANotes8IntegrationFeature class.
        /// 
        /// Gets the top level feature XML node from the specified file.
        /// </summary>
        /// <param name="file">The file, either platform.xml or feature.xml.</param>
        public YANotes8IntegrationFeature(string file)
        {
            // A missing file throws before any parsing starts.
            if (!File.Exists(file))
            {
                throw new Exception(file + " does not exist.");
            }

            this.filename = file;
            // A null resolver stops Load from fetching external DTDs or entities.
            this.doc = new XmlDocument { XmlResolver = null };
            try
            {
                this.doc.Load(file);
                if (this.doc.DocumentElement != null)
                {
                    // The name "feature" matches only a direct child of the root element. If there
                    // is no such child, the field stays null.
                    this.feature = this.doc.DocumentElement.SelectSingleNode(FEATURE);
                }
            }
            catch (Exception ex)
            {
                // Using a bare throw keeps the original stack trace after logging.
                NotesIntegrator.LogError("The xml is in an unexpected format.", ex);
                throw;
            }
        }
        #endregion

        #region YANotes8IntegrationFeature constructors

        /// <summary>
        /// Initializes a new instance of the YANotes8IntegrationFeature class.
        /// 
        /// Gets the child feature XML node from the specified file.
        /// </summary>
        /// <param name="file">The file, either platform.xml or feature.xml.</param>
        /// <param name="id">The feature id.</param>
        public YANotes8IntegrationFeature(string file, string id)
        {
            if (!File.Exists(file))
            {
                throw new Exception(file + " does not exist.");
            }

            this.filename = file;

            this.doc = new XmlDocument { XmlResolver = null };
            try
            {
                this.doc.Load(file);
                if (this.doc.DocumentElement != null)
                {
                    // The one-level relative path is tried first, and the two-level path is used
                    // only if that lookup finds nothing.
                    this.site = this.doc.DocumentElement.SelectSingleNode("site[@url='file:../shared/eclipse/']");
                    if (this.site == null)
                    {
                        this.site = this.doc.DocumentElement.SelectSingleNode("site[@url='file:../../shared/eclipse/']");
                    }

                    if (this.site != null)
                    {
                        // This matches the first feature child of the site whose id attribute
                        // equals the given id exactly.
                        string xpath = "feature[@id='" + id + "']";
                        this.feature = this.site.SelectSingleNode(xpath);
                    }
                }
            }
            catch (Exception ex)
            {
                NotesIntegrator.LogError("The xml is in an unexpected format.", ex);
                throw;
            }
        }
        #endregion

        #region YANotes8IntegrationFeature Methods

        /// <summary>
        /// Updates the current feature with the provided one.
        /// </summary>
        /// <param name="newYANotes8IntegrationFeature">The new feature information.</param>
        public void UpdateFeature(YANotes8IntegrationFeature newYANotes8IntegrationFeature)
        {
            NotesIntegrator.LogInfo("Updating platform.xml...");

            // The source instance must have a feature with id, version and url attributes.
            // Otherwise these reads throw.
            var id = newYANotes8IntegrationFeature.feature.Attributes[ID].Value;
            var version = newYANotes8IntegrationFeature.feature.Attributes[VERSION].Value;
            var url = newYANotes8IntegrationFeature.feature.Attributes[URL].Value;
            // A jar url becomes a folder url: for example, "features/abc.jar" loses its last four
            // characters and gains a slash, giving "features/abc/".
            if (url.EndsWith(".jar"))
            {
                url = url.Substring(0, url.Length - 4) + "/";
            }

            // When no matching feature exists, a new element is created with empty id, version and
            // url attributes. InsertAfter with a null reference node places it first among the
            // site's children.
            if (this.feature == null)
            {
                this.feature = this.doc.CreateElement(FEATURE);
                this.feature.Attributes.Append(this.doc.CreateAttribute(ID));
                this.feature.Attributes.Append(this.doc.CreateAttribute(VERSION));
                this.feature.Attributes.Append(this.doc.CreateAttribute(URL));

                this.site.InsertAfter(this.feature, null);
            }

            NotesIntegrator.LogInfo(string.Format("Writing url: {0} id: {1} version: {2}", url, id, version));

            this.feature.Attributes[ID].Value = id;
            this.feature.Attributes[URL].Value = url;
            this.feature.Attributes[VERSION].Value = version;

            // The whole document is written back to the file it was loaded from, replacing that
            // file's contents.
            this.doc.Save(this.filename);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the feature id.
        /// </summary>
        public string Id
        {
            get
            {
                // The result is an empty string, never null, when there is no feature or no id
                // attribute.
                if (this.feature != null)
                {
                    XmlAttribute att = (XmlAttribute)this.feature.Attributes[ID];
                    if (att == null)
                    {
                        return string.Empty;
                    }

                    return att.Value;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the feature version.
        /// </summary>
        public string Version
        {
            get
            {
                // This follows the same rule as Id: an empty string when the feature or its
                // version attribute is missing.
                if (this.feature != null)
                {
                    XmlAttribute att = (XmlAttribute)this.feature.Attributes[VERSION];
                    if (att == null)
                    {
                        return string.Empty;
                    }

                    return att.Value;
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
