using System;
using System.IO;
using System.Xml.Linq;
using Common.Logging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Settings;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Search.Engine;
using SyriFen.Search.KMSearch;

namespace SyriFen.KMCore
{
    /// <summary>
    /// Knowledge management: the document index (over the user's KM settings and the PIM index)
    /// and the document-contact associations.
    /// </summary>
    public class KMService : IKMService
    {
        private readonly ILog logger = LogManager.GetLogger<KMService>();

        public KMService(IApplicationSettings applicationSettings, IPIMService pimService, IContactsProvider contactsProvider)
        {
            this.KMIndex = new KMIndex(applicationSettings.KMSettings, pimService.PIMIndex, contactsProvider);
            this.AssociationManager = new KMAssociationManager(applicationSettings.KmAssociationsDataFilePath);
            this.AddLegacyAssociations(Path.Combine(applicationSettings.UserDataDirectory, "legacyassociations.xml"));
        }

        public KMIndex KMIndex { get; private set; }

        public KMAssociationManager AssociationManager { get; private set; }

        /// <summary>
        /// Adds the associations the settings upgrader wrote from the legacy database, once: the
        /// file is deleted when it has been read.
        /// </summary>
        private void AddLegacyAssociations(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                foreach (XElement item in XDocument.Load(filePath).Descendants("association"))
                {
                    this.AssociationManager.AsyncAddAssociation(new Association
                    {
                        DocumentId = (string)item.Element("id"),
                        DocumentType = (DocumentType)Enum.Parse(typeof(DocumentType), (string)item.Element("type")),
                        DocumentPath = (string)item.Element("path"),
                        ContactID = (string)item.Element("contactid")
                    });
                }

                File.Delete(filePath);
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to add the legacy associations.", e);
            }
        }
    }
}
