/*
 * Reads and writes objects as JSON with Newtonsoft.Json. The file methods share one settings
 * object that omits nulls and default values and embeds .NET type names, so a file written here
 * can be read back with its concrete types. The string methods build fresh settings on every call
 * that keep nulls and add no type names, so their JSON carries no $type entries.
 */
using System;
using System.IO;
using Common.Logging;
using Newtonsoft.Json;

namespace Elderix.Communicator.Gateways
{
    public class JsonSerializationGateway : IJsonSerializationGateway
    {
        private readonly ILog logger = LogManager.GetLogger<JsonSerializationGateway>();

        /// <summary>
        /// Built once in the constructor and used only by the file methods; the string methods
        /// declare a local of the same name that hides it.
        /// </summary>
        private JsonSerializerSettings serializerSettings;

        public JsonSerializationGateway()
        {
            serializerSettings = new JsonSerializerSettings();
            serializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            serializerSettings.NullValueHandling = NullValueHandling.Ignore;
            serializerSettings.MissingMemberHandling = MissingMemberHandling.Ignore;
            serializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            // Objects writes a $type entry for each serialized object and uses it on read, so the
            // named types must be loadable when a file is read back.
            serializerSettings.TypeNameHandling = TypeNameHandling.Objects;
        }

        public T DeserializeObjectFromFile<T> ( String filePath )
        {
            T data = default (T);

            // A missing file yields default(T), which is null for reference types, instead of
            // throwing.
            if ( File.Exists ( filePath ) )
            {
                // Deserialize config
                using ( StreamReader streamReader = new StreamReader ( filePath, false ) )
                {
                    data = JsonConvert.DeserializeObject<T> ( streamReader.ReadToEnd(), serializerSettings );
                    streamReader.Close();
                }
            }

            return data;
        }

        public T DeserializeObjectFromString<T>(String value)
        {
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings();
            serializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            // Include applies explicit JSON nulls, so a null in the text overwrites a value set by
            // the type's constructor.
            serializerSettings.NullValueHandling = NullValueHandling.Include;
            serializerSettings.MissingMemberHandling = MissingMemberHandling.Ignore;
            serializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            serializerSettings.TypeNameHandling = TypeNameHandling.None;

            return JsonConvert.DeserializeObject<T>(value, serializerSettings);
        }

        public void SerializeObjectToFile ( String filePath, object value )
        {
            // Serialize config
            using ( StreamWriter streamWriter = new StreamWriter ( filePath, false ) )
            using ( JsonWriter jsonWriter = new JsonTextWriter ( streamWriter ) )
            {
                // The file is opened with append false, so earlier content is replaced. The output
                // is indented, and properties equal to their type's default, such as 0 or false,
                // are left out.
                string data = JsonConvert.SerializeObject ( value, Formatting.Indented, serializerSettings );
                streamWriter.Write (data);
                jsonWriter.Close();
                streamWriter.Close();
            }
        }

        public string SerializeObjectToString(object value)
        {
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings();
            serializerSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            serializerSettings.NullValueHandling = NullValueHandling.Include;
            serializerSettings.MissingMemberHandling = MissingMemberHandling.Ignore;
            serializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            serializerSettings.TypeNameHandling = TypeNameHandling.None;

            // Compact output: properties at default values are still omitted, while null
            // properties appear as null.
            return JsonConvert.SerializeObject(value, Formatting.None, serializerSettings);
        }
    }
}
