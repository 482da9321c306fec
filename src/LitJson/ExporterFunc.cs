#region Header
/**
 * ExporterFunc.cs
 *   Wrapper delegate for a value serializer function and pointers for
 *   internal methods to write values.
 **/

#endregion

namespace LitJson
{
    /// <summary>
    /// The untyped form is internal, and the public generic form gives typed custom exporters.
    /// </summary>
    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
