/*
 * Labels for a position in JSON: array, object, property or value.
 */
namespace LitJson {
    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
