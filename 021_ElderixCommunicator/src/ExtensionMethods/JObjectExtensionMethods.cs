/*
 * Typed readers over a Newtonsoft.Json JObject. Each method resolves a JSON path with SelectToken
 * and parses the token's text. When the path is absent or the text is not in the expected format,
 * it falls back to an empty string, zero or false.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.ExtensionMethods
{
    public static class JObjectExtensionMethods
    {
        public static string GetStringValue(this JObject jobject, string path)
        {
            string value = string.Empty;
            JToken node = jobject.SelectToken(path);

            if (node != null)
            {
                // A JSON null gives an empty string, and an object or array node gives its
                // indented JSON text rather than a scalar.
                value = node.ToString();
            }
            
            return value;
        }

        public static int GetIntValue(this JObject jobject, string path)
        {
            int value = 0;
            JToken node = jobject.SelectToken(path);

            if (node != null)
            {
                try
                {
                    // A JSON null or "1.5" raises FormatException and becomes 0. Only
                    // FormatException is caught, so "3000000000" throws OverflowException out of
                    // this method.
                    value = int.Parse(node.ToString());
                }
                catch (FormatException)
                {
                    value = 0;
                }
            }

            return value;
        }

        public static long GetLongValue(this JObject jobject, string path)
        {
            long value = 0;
            JToken node = jobject.SelectToken(path);

            if (node != null)
            {
                try
                {
                    // Same fallback as GetIntValue, but the long range accepts values such as
                    // 3000000000.
                    value = long.Parse(node.ToString());
                }
                catch (FormatException)
                {
                    value = 0;
                }
            }

            return value;
        }

        public static bool GetBooleanValue(this JObject jobject, string path)
        {
            bool value = false;
            JToken node = jobject.SelectToken(path);

            if (node != null)
            {
                try
                {
                    // A JSON true prints as "True", which bool.Parse accepts regardless of case;
                    // text such as "yes" or "1" falls back to false.
                    value = bool.Parse(node.ToString());
                }
                catch (FormatException)
                {
                    value = false;
                }
            }

            return value;
        }

        public static bool HasKey(this JObject jobject, string path)
        {
            // A key present with an explicit JSON null still resolves to a token, so it counts as
            // present here.
            JToken node = jobject.SelectToken(path);

            if (node == null)
            {
                return false;
            }

            return true;
        }
    }
}
