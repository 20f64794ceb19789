using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Settings;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Search.KMSearch;

namespace SyriFen.KMCore
{
    /// <summary>
    /// Knowledge management: the document index (over the user's KM settings and the PIM index)
    /// and the document-contact associations.
    /// </summary>
    public class KMService : IKMService
    {
        public KMService(IApplicationSettings applicationSettings, IPIMService pimService, IContactsProvider contactsProvider)
        {
            this.KMIndex = new KMIndex(applicationSettings.KMSettings, pimService.PIMIndex, contactsProvider);
            this.AssociationManager = new KMAssociationManager(applicationSettings.KmAssociationsDataFilePath);
        }

        public KMIndex KMIndex { get; private set; }

        public KMAssociationManager AssociationManager { get; private set; }
    }
}
