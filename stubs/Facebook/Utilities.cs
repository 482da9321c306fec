// Stand-in for the Facebook SDK for Unity (Facebook.Unity): Utilities.TryGetValue.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class Utilities
    {
        // True and the value when the key is there and holds a T; else false and default(T).
        public static bool TryGetValue<T>(this IDictionary<string, object> dictionary, string key, out T value)
        {
            object found;
            if (dictionary != null && dictionary.TryGetValue(key, out found) && found is T)
            {
                value = (T)found;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
