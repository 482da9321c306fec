#region Header
/**
 * WrapperFactory.cs
 *   Generic type for a wrapper class factory method.
 **/
#endregion


namespace LitJson
{
    /// <summary>
    /// Creates an empty wrapper for the reader to fill.
    /// </summary>
    public delegate IJsonWrapper WrapperFactory();
}
