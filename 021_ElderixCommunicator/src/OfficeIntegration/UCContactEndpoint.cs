/*
 * Answers the UC endpoint interface with constants only. Every instance reports a work-phone type,
 * an empty display name and an empty URI, and CanStart returns true for every modality, so no
 * per-contact data is held.
 */
using Microsoft.Office.Uc;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComSourceInterfaces(typeof(ContactEndpoint))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCContactEndpoint : ContactEndpoint, IContactEndpoint
    {
        public bool CanStart(ModalityTypes _modalityTypes)
        {
            return true;
        }

        public string DisplayName
        {
            get { return string.Empty; }
        }

        public ContactEndpointType Type
        {
            get { return ContactEndpointType.ucContactEndpointTypeWorkPhone; }
        }

        public string Uri
        {
            get { return string.Empty; }
        }
    }
}
