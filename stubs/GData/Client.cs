// Stand-in for the Google GData .NET client (Google.GData.Client): OAuth 2.0 parameters and the
// token exchange, request settings, feeds, entries and request errors. The authorization server
// and the accounts live in memory for the life of the process (see Service.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Runtime.Serialization;

namespace Google.GData.Client
{
    public class OAuth2Parameters
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string RedirectUri { get; set; }

        public string Scope { get; set; }

        public string AccessCode { get; set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }
    }

    public static class OAuthUtil
    {
        /// <summary>
        /// Exchanges the access code for an access and a refresh token. A code can be exchanged
        /// once; a second exchange is rejected with 400 Bad Request, as the service does.
        /// </summary>
        public static void GetAccessToken(OAuth2Parameters parameters)
        {
            ContactsService.ExchangeCode(parameters);
        }

        /// <summary>
        /// Gets a new access token for the refresh token; an unknown refresh token or another
        /// client's is rejected with 400 Bad Request.
        /// </summary>
        public static void RefreshAccessToken(OAuth2Parameters parameters)
        {
            ContactsService.Refresh(parameters);
        }
    }

    public class RequestSettings
    {
        public RequestSettings(string applicationName, OAuth2Parameters parameters)
        {
            Application = applicationName;
            OAuth2Parameters = parameters;
        }

        public string Application { get; }

        public OAuth2Parameters OAuth2Parameters { get; }

        /// <summary>When true a feed returns all its entries, not only the first page of 25.</summary>
        public bool AutoPaging { get; set; }
    }

    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>A failed request: the inner WebException carries the HTTP response and its status.</summary>
        internal static GDataRequestException Create(HttpStatusCode status, string message)
        {
            var web = new WebException("The remote server returned an error: (" + (int)status + ") " + message + ".", null,
                WebExceptionStatus.ProtocolError, StatusResponse.Create(status));
            return new GDataRequestException("Execution of request failed: " + message, web);
        }
    }

    /// <summary>The HTTP response of a failed request; only its status code is known.</summary>
    internal class StatusResponse : HttpWebResponse
    {
        private HttpStatusCode status;

#pragma warning disable 618
        private StatusResponse(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
#pragma warning restore 618

        public override HttpStatusCode StatusCode => status;

        internal static StatusResponse Create(HttpStatusCode status)
        {
            // HttpWebResponse has no public constructor; this response never went over a wire.
            var response = (StatusResponse)FormatterServices.GetUninitializedObject(typeof(StatusResponse));
            response.status = status;
            GC.SuppressFinalize(response);
            return response;
        }
    }

    public class Entry
    {
        public string Id { get; internal set; }

        public string Title { get; set; }

        public DateTime Updated { get; internal set; }

        public bool Deleted { get; internal set; }
    }

    public class ExtensionCollection<T> : Collection<T>
    {
    }

    public class Feed<T> where T : Entry
    {
        private readonly List<T> entries;
        private readonly bool autoPaging;

        internal Feed(IEnumerable<T> entries, RequestSettings settings)
        {
            this.entries = new List<T>(entries);
            autoPaging = settings.AutoPaging;
        }

        public IEnumerable<T> Entries
        {
            get
            {
                int count = 0;
                foreach (T entry in entries)
                {
                    if (!autoPaging && count++ == 25)
                        yield break;
                    yield return entry;
                }
            }
        }
    }

    public abstract class FeedQuery
    {
        protected FeedQuery(string baseUri)
        {
            Uri = new Uri(baseUri);
        }

        public Uri Uri { get; }
    }
}
