using System;

namespace Elderix.Communicator.Gateways
{
    /// <summary>
    /// JSON to and from files and strings (implemented by JsonSerializationGateway).
    /// </summary>
    public interface IJsonSerializationGateway
    {
        T DeserializeObjectFromFile<T>(String filePath);

        T DeserializeObjectFromString<T>(String value);

        void SerializeObjectToFile(String filePath, object value);

        string SerializeObjectToString(object value);
    }
}
