/*
 * Connects the application to Google Contacts through OAuth 2 and exposes them as a PIM source
 * with a single root folder. Open reads credentials from Configuration and exchanges a refresh
 * token, or else an access code, for tokens. It stores the refresh token back for later use,
 * builds the ContactsRequest, and replaces the root folder's children with one address book folder
 * named after the account's system Contacts group. GetObject depends on that request: it throws
 * AuthorizationException until Open has succeeded, then fetches a contact by id over HTTP before
 * searching the folder tree. A 401 during lookup or a 400 during Open becomes
 * AuthorizationException, and other failures in Open become GeneralFailureException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Contacts;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;
using SyriFen.PIM.Framework;
using Common.Logging;


namespace Elderix.Communicator.PIM.Sources.Google
{
    using GdataContact = global::Google.Contacts.Contact;

    public class PIMSource : IPIMSource, IPIMApplication
    {
        private readonly ILog logger = LogManager.GetLogger<PIMSource>();

        /// <summary>
        /// Set only by Open and stays null until then; GetObject refuses to run while it is null.
        /// </summary>
        private ContactsRequest contactsRequest;
        /// <summary>
        /// Created once in the constructor and kept for the object's life. Open clears and refills
        /// its children, so the reference returned for WellKnownObject.RootFolder stays the same
        /// object across repeated opens.
        /// </summary>
        private SimpleFolder rootFolder;
        /// <summary>
        /// Looked up from Google on the first successful Open and reused afterwards, so later opens
        /// skip the group query.
        /// </summary>
        private string myContactsName;

        public PIMSource()
        {
            rootFolder = new SimpleFolder();
            rootFolder.Name = DisplayName;
            Configuration = new PIMConfig();
        }

        public string Name
        {
            get { return "google"; }
        }

        public string DisplayName
        {
            get { return "Google"; }
        }

        /// <summary>
        /// Close only clears this flag; contactsRequest and the folders built by Open are kept.
        /// </summary>
        public bool IsOpen { get; private set; }

        public bool IsConfigured
        {
            get
            {
                // Requires a refresh token as well as the client id and secret. A configuration
                // that holds only a fresh access code and redirect URI therefore reports false
                // here, although Open can still use it.
                return Configuration != null && !string.IsNullOrEmpty(Configuration["ClientId"].Data as string) &&
                    !string.IsNullOrEmpty(Configuration["ClientSecret"].Data as string) && !string.IsNullOrEmpty(Configuration["RefreshToken"].Data as string);
            }
        }

        public PIMConfig Configuration { get; set; }

        public IPIMApplication Application
        {
            get { return this; }
        }

        public IFolder TodaysEvents
        {
            get { return null; }
        }

        public PIMType PIMType
        {
            get { return PIMType.Google; }
        }

        public ApplicationCategory Category
        {
            get { return ApplicationCategory.PersonalInformationManager; }
        }

        public bool IsInstalled
        {
            get { return true; }
        }

        public bool IsDefaultContactList
        {
            get { return false; }
        }

        public bool IsDefaultMailer
        {
            get { return false; }
        }

        public bool HasFolders
        {
            get { return true; }
        }

        /// <summary>
        /// Claims every id whose source part, as parsed by PIMID.ParseID, is "google", without
        /// checking that the object exists; GetObject may still return null for such an id.
        /// </summary>
        public bool HasObject(string id)
        {
            string source;
            string objectId;
            PIMID.ParseID(id, out source, out objectId);
            return source == Name;
        }

        /// <summary>
        /// Gets the contact or folder with the given id
        /// </summary>
        /// <param name="id">id of the object</param>
        /// <returns>the contact or folder, or null when none was found</returns>
        public object GetObject(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("'id' is null or empty.", "id");
            }

            // Open must have completed first, because all lookups go through the ContactsRequest
            // it creates.
            if (contactsRequest == null)
            {
                throw new AuthorizationException("Not authorized to access Google Contacts, ContactsRequest is null.");
            }
            
            try 
            {
                //Look for a matching contact, then for a matching folder
                var contact = GetContact(id);
                if (contact != null)
                {
                    return contact;
                }

                // Ids that do not resolve to a contact are matched against folder IDs, starting at
                // the root and searching depth-first.
                var folder = RecursiveFindFolder(rootFolder, id);
                if (folder != null)
                {
                    return folder;
                }
            }
            catch (GDataRequestException ex)
            {
                // The GData library wraps the HTTP failure. Only a 401 response becomes
                // AuthorizationException; any other status, or a failure without an HTTP response,
                // is rethrown unchanged.
                var webException = ex.InnerException as WebException;
                if (webException != null)
                {
                    var httpResponse = webException.Response as HttpWebResponse;
                    if (httpResponse != null)
                    {
                        switch (httpResponse.StatusCode)
                        {
                            case HttpStatusCode.Unauthorized:
                                throw new AuthorizationException("Not authorized to access Google Contacts.", ex);
                        }
                    }
                }

                throw;
            }

            // Reached when neither a contact nor a folder matches the id.
            return null;
        }

        public bool HasObject(WellKnownObject obj)
        {
            // The root folder is the only well-known object this source knows.
            if (obj == WellKnownObject.RootFolder)
            {
                return true;
            }

            return false;
        }

        public object GetObject(WellKnownObject obj)
        {
            if (obj == WellKnownObject.RootFolder)
            {
                return rootFolder;
            }

            // Any other well-known object throws instead of returning null.
            throw new ObjectNotFoundException();
        }

        public bool HasObject(IDataObject obj)
        {
            return false;
        }

        public object GetObject(IDataObject obj)
        {
            return null;
        }

        // Opens the connection with the configured credentials, this is useful once
        // the user has entered login info
        public void Open()
        {
            try
            {
                // All values are read before the one-time entries are removed, so this call can
                // still use them.
                var clientId = Configuration["ClientId"].Data as string;
                var clientSecret = Configuration["ClientSecret"].Data as string;
                var accessCode = Configuration["AccessCode"].Data as string;
                var redirectUri = Configuration["RedirectUri"].Data as string;
                var refreshToken = Configuration["RefreshToken"].Data as string;

                // The access code and redirect URI are removed before any check runs. If a later
                // step throws, they are gone anyway, so an access code is used for one attempt
                // only.
                Configuration.Remove("AccessCode");
                Configuration.Remove("RedirectUri");

                if (String.IsNullOrEmpty(clientId))
                {
                    var message = string.Format("Configuration[{0}]", "ClientId");
                    throw new ArgumentException("Argument is 'null' or 'empty'", message);
                }
                if (String.IsNullOrEmpty(clientSecret))
                {
                    var message = string.Format("Configuration[{0}]", "ClientSecret");
                    throw new ArgumentException("Argument is 'null' or 'empty'", message);
                }

                // Open needs either a refresh token or both an access code and a redirect URI. For
                // example, an access code with an empty redirect URI and a stored refresh token
                // passes; with the refresh token also empty, it fails on RedirectUri.
                if ((String.IsNullOrEmpty(accessCode) || String.IsNullOrEmpty(redirectUri)) && (String.IsNullOrEmpty(refreshToken)))
                {
                    if (String.IsNullOrEmpty(accessCode))
                    {
                        var message = string.Format("Configuration[{0}]", "AccessCode");
                        throw new ArgumentException("Argument is 'null' or 'empty'", message);
                    }
                    if (String.IsNullOrEmpty(redirectUri))
                    {
                        var message = string.Format("Configuration[{0}]", "RedirectUri");
                        throw new ArgumentException("Argument is 'null' or 'empty'", message);
                    }
                    if (String.IsNullOrEmpty(refreshToken))
                    {
                        var message = string.Format("Configuration[{0}]", "RefreshToken");
                        throw new ArgumentException("Argument is 'null' or 'empty'", message);
                    }
                }

                var parameters = new OAuth2Parameters
                {
                    ClientId = clientId,
                    ClientSecret = clientSecret,
                };

                // A stored refresh token takes priority over an access code, so an existing
                // authorization is renewed instead of a new code being exchanged.
                if (!string.IsNullOrEmpty(refreshToken))
                {
                    parameters.RefreshToken = refreshToken;
                    OAuthUtil.RefreshAccessToken(parameters);
                }
                else
                {
                    parameters.AccessCode = accessCode;
                    parameters.RedirectUri = redirectUri;
                    OAuthUtil.GetAccessToken(parameters);
                }

                //Save the refresh token for future use.
                Configuration["RefreshToken"].Data = parameters.RefreshToken;
                // Flags the credential entries as encrypted on the configuration object; ClientId
                // and ClientSecret get the flag even though they were already stored.
                Configuration["RefreshToken"].Encrypt = true;
                Configuration["ClientId"].Encrypt = true;
                Configuration["ClientSecret"].Encrypt = true;

                // With AutoPaging the GData feeds fetch every page of results instead of only the
                // first.
                var settings = new RequestSettings("UCA", parameters)
                {
                    AutoPaging = true,
                };
                contactsRequest = new ContactsRequest(settings);

                if (myContactsName == null)
                {
                    myContactsName = GetContactsGroupName();
                }

                // Clearing first makes repeated Open calls leave exactly one address book folder
                // under the root.
                rootFolder.Folders.Clear();
                var addressBookRoot = new AddressBookRootFolder(contactsRequest, rootFolder);
                addressBookRoot.Name = myContactsName;
                rootFolder.Folders.Add(addressBookRoot);

                // Set only after every step above has succeeded; an exception leaves IsOpen as it
                // was.
                IsOpen = true;

                // Tells listeners on the default messenger that the Google source is ready to use.
                Messenger.Default.ThreadSafeSend(new PimReadyMessage(PIMType.Google));
            }
            catch (WebException wex) 
            {
                // A 400 response is reported as an authorization failure; any other web error is
                // wrapped in GeneralFailureException.
                var httpResponse = wex.Response as HttpWebResponse;
                if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.BadRequest) 
                {
                    throw new AuthorizationException("Not authorized to access Google Contacts.", wex);
                }

                throw new GeneralFailureException("Failed to open google pim source.", wex);
            }
            catch (Exception e)
            {
                // This also catches the ArgumentException from missing settings, so callers
                // receive those wrapped in GeneralFailureException.
                throw new GeneralFailureException("Failed to open google pim source.", e);
            }
        }

        public void Close()
        {
            IsOpen = false;
        }

        /// <summary>
        /// Depth-first search. It checks the folder's own ID, then recurses into each child in
        /// order, and returns the first match, or null when none matches. For example, with root →
        /// address book, an id equal to the address book's ID is found one level down.
        /// </summary>
        private static IFolder RecursiveFindFolder(IFolder folder, string id)
        {
            if (folder == null)
            {
                throw new ArgumentNullException("folder");
            }

            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("'id' is null or empty.", "id");
            }

            if (id == folder.ID)
            {
                return folder;
            }

            foreach (var subFolder in folder.Folders)
            {
                IFolder found = RecursiveFindFolder(subFolder, id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the account's groups for the system group "Contacts" and returns its title text
        /// after the first colon, trimmed. For example, "System Group: Contacts" gives "Contacts".
        /// A title without a colon is returned whole, because IndexOf gives -1 and start becomes 0.
        /// Falls back to "Address Book" when no such group exists.
        /// </summary>
        private string GetContactsGroupName()
        {
            var groupFeed = contactsRequest.GetGroups();
            foreach (var group in groupFeed.Entries)
            {
                if (group.SystemGroup != null && group.SystemGroup == "Contacts")
                {
                    //Extract name from title, title is usually in the form "System Group: Contacts"
                    var start = group.Title.IndexOf(':') + 1;
                    return group.Title.Substring(start).Trim();
                }
            }
            return "Address Book";
        }

        /// <summary>
        /// Builds the full-feed URL from the object part of the id and retrieves that single
        /// contact. A 404 yields null so GetObject can go on to the folder search; any other
        /// failure is rethrown to GetObject.
        /// </summary>
        private IAddressBookItem GetContact(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("'id' is null or empty.", "id");
            }

            try
            {
                string source, sourceId;
                PIMID.ParseID(id, out source, out sourceId);
                var url = string.Format("https://www.google.com/m8/feeds/contacts/default/full/{0}", sourceId);
                var gdataContact = contactsRequest.Retrieve<GdataContact>(new Uri(url));
                return new AddressBookItem(contactsRequest, gdataContact);
            }
            catch (GDataRequestException ex)
            {
                var webException = ex.InnerException as WebException;
                if (webException != null)
                {
                    var httpResponse = webException.Response as HttpWebResponse;
                    if (httpResponse != null)
                    {
                        switch (httpResponse.StatusCode)
                        {
                            case HttpStatusCode.NotFound:
                                return null;
                        }
                    }
                }

                throw;
            }
        }
    }
}
