/*
 * Builds new Uri values from an existing one through UriBuilder, forcing the https scheme or
 * swapping host and port. The input Uri itself is left unchanged.
 */
using System;

namespace Elderix.Communicator.ExtensionMethods
{
    public static class UriExtensionMethods
    {
        public static Uri EnsureHttpsScheme(this Uri uri)
        {
            if (uri.Scheme != Uri.UriSchemeHttps)
            {
                var uriBuilder = new UriBuilder(uri);
                uriBuilder.Scheme = Uri.UriSchemeHttps;
                if (uri.IsDefaultPort)
                    uriBuilder.Port = -1;
                return uriBuilder.Uri;
            }
            
            return uri;
        }

        public static Uri ReplaceHost(this Uri uri, string host)
        {
            var uriBuilder = new UriBuilder(uri);
            uriBuilder.Host = host;
            return uriBuilder.Uri;
        }

        public static Uri ReplaceHostAndPort(this Uri uri, string host, int port)
        {
            var uriBuilder = new UriBuilder(uri);
            uriBuilder.Host = host;
            // Host and port are replaced together while the path, query and scheme are kept.
            uriBuilder.Port = port;
            return uriBuilder.Uri;
        }

        public static Uri ReplacePort(this Uri uri, int port)
        {
            var uriBuilder = new UriBuilder(uri);
            uriBuilder.Port = port;
            return uriBuilder.Uri;
        }
    }
}
