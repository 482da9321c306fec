/*
 * Adds an extension that returns the element after a given item in a list, wrapping from the last
 * element back to the first.
 */
using System.Collections.Generic;

public static class Library
{
    public static T NextOf<T>(this IList<T> list, T item)
    {
        // IndexOf returns -1 for an item that is not in the list, so the index becomes 0 and the
        // first element is returned.
        return list[(list.IndexOf(item) + 1 != list.Count)
            ? list.IndexOf(item) + 1
            : 0];
    }
}
