#region Header
/**
 * ImporterFunc.cs
 *   Wrapper delegate for a JSON value importer function.
 **/
#endregion

namespace LitJson
{
    /// <summary>
    /// Converts a parsed JSON value of type TJson into TValue.
    /// </summary>
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
    internal delegate object ImporterFunc(object input);
}
