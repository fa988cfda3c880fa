/// <summary>
/// Converts objects to and from strings, deep-copies them and names a file extension.
/// </summary>
public interface ISerializer<T> where T : class
{
    T DeserializeFromString(string objectData);
    string SerializeToString(T objectToSerialize);

    T DeepCopy(T objectToCopy);

    string Ext { get; }
}
