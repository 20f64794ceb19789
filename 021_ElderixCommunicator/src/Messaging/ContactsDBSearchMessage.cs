/*
 * Wraps a list of web-service contacts in a messenger message. The parameterless constructor
 * leaves SearchResult null, and the other constructor stores the caller's own list reference.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using UCSContact = Elderix.Communicator.WebServices.UCSWebService.Contact;
namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// ContactDBSearchMessages Class
    /// </summary>
    public class ContactsDBSearchMessage : MessageBase
    {
        public ContactsDBSearchMessage()
        {
        }

        public ContactsDBSearchMessage(List<UCSContact> lobjContacts)
        {
            SearchResult = lobjContacts;
        }

        public List<UCSContact> SearchResult { get; set; }
    }
}
