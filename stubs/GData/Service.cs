// Stand-in for the Google contacts service behind the GData client: the OAuth 2.0 token
// endpoint and the users' contact and group feeds, kept in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Google.Contacts;

namespace Google.GData.Client
{
    internal static class ContactsService
    {
        private static readonly object sync = new object();
        private static readonly HashSet<string> usedCodes = new HashSet<string>();
        private static readonly Dictionary<string, Grant> refreshTokens = new Dictionary<string, Grant>();
        private static readonly Dictionary<string, Account> accessTokens = new Dictionary<string, Account>();

        private class Grant
        {
            public string ClientId;
            public Account Account;
        }

        /// <summary>A code the user approved: each one grants a new account's contacts once.</summary>
        internal static void ExchangeCode(OAuth2Parameters parameters)
        {
            lock (sync)
            {
                // The client secret and the redirect URI are never checked here. Google's token
                // endpoint rejects a wrong client secret, and OAuth 2.0 requires the redirect URI
                // to match the one used when the code was obtained.
                if (string.IsNullOrEmpty(parameters.AccessCode) || string.IsNullOrEmpty(parameters.ClientId) || !usedCodes.Add(parameters.ClientId + " " + parameters.AccessCode))
                    throw BadRequest();
                parameters.RefreshToken = NewToken();
                refreshTokens[parameters.RefreshToken] = new Grant { ClientId = parameters.ClientId, Account = new Account() };
                Issue(parameters);
            }
        }

        internal static void Refresh(OAuth2Parameters parameters)
        {
            lock (sync)
            {
                if (parameters.RefreshToken == null || !refreshTokens.TryGetValue(parameters.RefreshToken, out Grant grant) || grant.ClientId != parameters.ClientId)
                    throw BadRequest();
                Issue(parameters);
            }
        }

        /// <summary>The account the access token was issued for; requests without a valid token fail with 401.</summary>
        internal static Account Authorize(OAuth2Parameters parameters)
        {
            lock (sync)
            {
                if (parameters?.AccessToken != null && accessTokens.TryGetValue(parameters.AccessToken, out Account account))
                    return account;
            }
            throw GDataRequestException.Create(HttpStatusCode.Unauthorized, "Unauthorized");
        }

        private static void Issue(OAuth2Parameters parameters)
        {
            // Access tokens issued here never expire, so Authorize accepts them for the life of
            // the process. Google's access tokens expire after a limited lifetime and then need a
            // refresh.
            parameters.AccessToken = NewToken();
            accessTokens[parameters.AccessToken] = refreshTokens[parameters.RefreshToken].Account;
        }

        private static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static WebException BadRequest()
        {
            return new WebException("The remote server returned an error: (400) Bad Request.", null,
                WebExceptionStatus.ProtocolError, StatusResponse.Create(HttpStatusCode.BadRequest));
        }

        /// <summary>One user's contacts and groups. A new account holds the built-in system groups.</summary>
        internal class Account
        {
            private readonly string user = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "%40gmail.com";
            private readonly List<Contact> contacts = new List<Contact>();
            private readonly List<Group> groups = new List<Group>();

            public Account()
            {
                foreach (string system in new[] { "Contacts", "Friends", "Family", "Coworkers" })
                {
                    var group = new Group { Title = "System Group: " + (system == "Contacts" ? "My Contacts" : system), SystemGroup = system };
                    Insert(group);
                }
            }

            public List<Contact> Contacts()
            {
                lock (this)
                {
                    return contacts.ToList();
                }
            }

            public List<Group> Groups()
            {
                lock (this)
                {
                    return groups.ToList();
                }
            }

            public T Find<T>(string plainId) where T : Entry
            {
                lock (this)
                {
                    return contacts.Cast<Entry>().Concat(groups).OfType<T>().FirstOrDefault(e => e.Id.EndsWith("/" + plainId, StringComparison.Ordinal));
                }
            }

            public void Insert(Entry entry)
            {
                string id = Guid.NewGuid().ToString("N").Substring(0, 16);
                lock (this)
                {
                    if (entry is Contact contact)
                    {
                        contact.Id = "http://www.google.com/m8/feeds/contacts/" + user + "/base/" + id;
                        contacts.Add(contact);
                    }
                    else
                    {
                        entry.Id = "http://www.google.com/m8/feeds/groups/" + user + "/base/" + id;
                        groups.Add((Group)entry);
                    }
                    entry.Updated = DateTime.UtcNow;
                }
            }
        }
    }
}
