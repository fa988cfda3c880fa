/*
 * Implements the serializer contract with Newtonsoft.Json, writing indented JSON and making deep
 * copies by serializing and then deserializing.
 */
using Newtonsoft.Json;

public class JsonSerializer<T> : ISerializer<T> where T : class
{
    public JsonSerializer()
    {
    }

    public T DeserializeFromString(string objectData)
    {
        return JsonConvert.DeserializeObject<T>(objectData);
    }

    public string SerializeToString(T objectToSerialize)
    {
        return JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented);
    }

    public string Ext
    {
        get
        {
            return ".json";
        }
    }

    public T DeepCopy(T objectToCopy)
    {
        // The copy holds only what survives the JSON round trip; members Json.NET does not
        // serialize come back with default values.
        return DeserializeFromString(SerializeToString(objectToCopy));
    }

}
